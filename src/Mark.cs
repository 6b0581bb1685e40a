/*
 * Draws aTexture in a fixed 80-pixel square at 840, 700 on every GUI pass, or logs an error if
 * unassigned.
 */
using System;
using UnityEngine;

[Serializable]
public class Mark : MonoBehaviour
{
    public virtual void OnGUI()
    {
        if( !this.aTexture )
        {
            Debug.LogError( "Assign a Texture in the inspector." );
            return;
        }
        
        GUI.DrawTexture( new Rect( 840f, 700f, 80f, 80f ), this.aTexture ); 
    }

    
    public Texture aTexture;
}
