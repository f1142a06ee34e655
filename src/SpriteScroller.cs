/*
 * Scrolls the renderer's main texture sideways, with no reset or wrap-around. Example: the default
 * speed of 0.5 adds 0.05 to the offset each second.
 */
using UnityEngine;

public class SpriteScroller : MonoBehaviour
{
    Renderer spriteRenderer;
    public float scrollSpeed = .5f;
    public float offset = 4f;
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<Renderer>();
    }
    void Update()
    {
        offset += Time.deltaTime * scrollSpeed / 10;
        spriteRenderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
