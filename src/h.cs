using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class h : MonoBehaviour
{
    private float timer;
    public float amount = 1.5f;
    private Color originalColor;
    
    public virtual void  Start (){
	    // The starting colour is kept so OnMouseExit can restore it.
	    this.originalColor = ((Renderer)this.GetComponent(typeof (Renderer))).material.color;
    }
    
    public virtual void  OnMouseOver (){
	    // can never tell if we can both gameplay and play in the editor
	    if (!Application.isPlaying)
		    return;
 
	    this.timer += Time.deltaTime;
	    if (this.timer >= 0) {
		    Color color = ((Renderer)this.GetComponent(typeof (Renderer))).material.color;
		    // Red, blue and green are each set to amount, 1.5 by default, one channel at a time.
		    // Alpha is left as it was.
		    color.r = this.amount;
		    ((Renderer)this.GetComponent(typeof (Renderer))).material.color = color;
		    color = ((Renderer)this.GetComponent(typeof (Renderer))).material.color;
		    color.b = this.amount;
		    ((Renderer)this.GetComponent(typeof (Renderer))).material.color = color;
		    color = ((Renderer)this.GetComponent(typeof (Renderer))).material.color;
		    color.g = this.amount;
		    ((Renderer)this.GetComponent(typeof (Renderer))).material.color = color;
	    }
 
    }
    
    public virtual void  OnMouseDown (){
	    // can never tell if we can both gameplay and play in the editor
	    if (!Application.isPlaying)
		    return;
	
	    Debug.Log("Clicked Object =", this.gameObject);
    }
    
    /// <summary>
    /// Returning IEnumerator makes Unity run this as a coroutine, so the colour comes back 0.1
    /// seconds after the pointer leaves.
    /// </summary>
    public virtual IEnumerator OnMouseExit (){
 
	    // can never tell if we can both gameplay and play in the editor
	    if (!Application.isPlaying)
		    yield break;
 
	    // The next hover counts from zero again.
	    this.timer = 0;
	    yield return new WaitForSeconds(0.1f);
	    ((Renderer)this.GetComponent(typeof (Renderer))).material.color = this.originalColor;
    }
    
}
