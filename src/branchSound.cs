/*
 * Plays the assigned AudioSource whenever the left or right arrow key is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class branchSound : MonoBehaviour
{
    public AudioSource ad;
    
    public virtual void Update()
    {
        
        if (Input.GetKeyDown (KeyCode.LeftArrow) || Input.GetKeyDown (KeyCode.RightArrow))
         ad.Play();
    }
}
