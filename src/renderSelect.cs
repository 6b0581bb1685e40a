/*
 * Shows one mesh renderer from meshRendererList at a time, cycling through them with the arrow
 * keys and wrapping at both ends.
 */
using System;
using UnityEngine;

[Serializable]
public class renderSelect : MonoBehaviour
{
    public MeshRenderer[] meshRendererList;
    
	private int currentMesh = 0;
    
	
	public virtual void Start()
	{
		ShowCurrentMeshOnly();
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown (KeyCode.LeftArrow))
		{
			currentMesh--;
			// Wraps backward: with 3 renderers, stepping left from 0 lands on 2.
			if (currentMesh < 0) currentMesh = meshRendererList.Length - 1;
			ShowCurrentMeshOnly();
		}
		if (Input.GetKeyDown (KeyCode.RightArrow))
		{
			currentMesh++;
			if (currentMesh > meshRendererList.Length - 1) currentMesh = 0;
			ShowCurrentMeshOnly();
		}
	}
	
	public virtual void ShowCurrentMeshOnly()
	{
		// Every other renderer is disabled, so only the current one stays visible.
		for (int i = 0; i < meshRendererList.Length; i++)
		{
			if (i == currentMesh) {
				meshRendererList[i].enabled = true;
			}
			else {
				meshRendererList[i].enabled = false;
			}
		}
	}
}
