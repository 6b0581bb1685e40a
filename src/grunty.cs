/*
 * Grows an object through scale stages in grunties and swaps its material texture. Awake and
 * ageChange step localScale toward a stage in 0.01 increments inside one loop, so each change
 * finishes within a single frame. feed adds to currentChangeValue; when the total matches a
 * changeValues entry, stages below 4 advance by one and later stages change texture.
 */
using System;
using UnityEngine;

[Serializable]
public class grunty : MonoBehaviour
{
	public Vector3[] grunties = new Vector3[3];
	public int gruntyNum;
	public Vector3 currentlyActive;
	public Texture[] gruntyTypes;
	public int textureNum;
	public Material gruntyMat;
	public int[] changeValues;
	public int currentChangeValue = 0;
	
public virtual void Awake (){
		for (int i =0; i < grunties.Length; i++) {
			if (i == gruntyNum){	
				while (transform.localScale != grunties[i]) {
					transform.localScale = Vector3.MoveTowards(transform.localScale, grunties[i], 0.01f);
				}
				currentlyActive = grunties[i];
			}
		}
}
	
	public virtual void Update (){
		// If currentlyActive no longer equals the stage at gruntyNum, gruntyNum is reset to the
		// last index whose vector matches it.
		if (grunties[gruntyNum] != currentlyActive) {
			for (int i =0; i < grunties.Length; i++) {
				if (grunties[i] == currentlyActive){
					gruntyNum = i;
				}
			}
		}
	}
	
	public virtual void feed ( int amount  ){
		this.currentChangeValue = this.currentChangeValue + amount;
		int i = 0;
		if (gruntyNum >= 4) {
		for (i = 0; i < changeValues.Length; i++) {
			if (this.currentChangeValue == changeValues[i]) {
				// The accumulated total itself becomes the texture index: a total of 2 selects
				// gruntyTypes[2].
				typeChange(currentChangeValue);
				return;
			}
		}
		}
		else if (gruntyNum < 4) {
			for (int j = 0; j < grunties.Length; j++) {
				if (this.currentChangeValue == changeValues[j]) {
					ageChange (gruntyNum + 1);
					break;
				}
			}
		}
	}
	
	public virtual void ageChange ( int numChange  ){
		currentlyActive = grunties[numChange];
		gruntyNum = numChange;
		if (numChange >= 0)	{	
			while (transform.localScale != grunties[numChange]) {
					transform.localScale = Vector3.MoveTowards(transform.localScale, grunties[numChange], 0.01f);
				}
		} else if (numChange < 0){
			while (transform.localScale != grunties[numChange]) {
				transform.localScale = Vector3.MoveTowards(transform.localScale, grunties[numChange], 0.01f);
			}
	}
	}
	
	public virtual void typeChange ( int numChange  ){
		gruntyMat.mainTexture = gruntyTypes[numChange];
		textureNum = numChange;
	}
}
