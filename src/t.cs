/*
 * Scrolls the renderer's main texture sideways at scrollSpeed UV units per second of game time.
 */
using UnityEngine;

public class t : MonoBehaviour
{
    public float scrollSpeed = 0.5f;

    public void Update () {
        var offset = Time.time * scrollSpeed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (offset, 0);
    }
}
