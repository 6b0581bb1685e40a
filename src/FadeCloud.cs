/*
 * Repeatedly fades a CS_Cloud on the same object out and back in by setting its Fading value every
 * frame, pausing waitDuration after each fade. OnEnable looks up the cloud and starts the loop
 * only if one is found.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class FadeCloud : MonoBehaviour {
public float duration = 10f;
public float waitDuration = 3f;
private float m_PassedTime;
private CS_Cloud m_Cloud;
public virtual void OnEnable(){m_Cloud=GetComponent<CS_Cloud>();if(m_Cloud!=null)StartCoroutine(Fading());else Debug.LogError("FadeCloud script is not in a GameObject that contains a CS_Cloud!");}
public virtual IEnumerator Fading() {
		yield return null;
		while(true)
		{
			// Hide the cloud
			m_PassedTime = 0;
			while(m_PassedTime < duration)
			{
				// The ramp is linear: with duration 10, after 2.5 seconds Fading is 1 - 0.25 =
				// 0.75.
				m_Cloud.Fading = 1-m_PassedTime/duration;
				m_PassedTime += Time.deltaTime;
				yield return null;
			}
			m_Cloud.Fading = 0;
			// Show the cloud
			yield return new WaitForSeconds(waitDuration);
			m_PassedTime = 0;
			while(m_PassedTime < duration)
			{
				m_Cloud.Fading = m_PassedTime/duration;
				m_PassedTime += Time.deltaTime;
				yield return null;
			}
			m_Cloud.Fading = 1;
			yield return new WaitForSeconds(waitDuration);
		}
	}
}
