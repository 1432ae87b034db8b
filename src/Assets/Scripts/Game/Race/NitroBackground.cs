/*
 * Shifts this renderer's main texture offset by 0.2 vertically every frame, wrapping back to zero
 * once it reaches 1.
 */
using UnityEngine;

public class NitroBackground : MonoBehaviour
{
    Material material;

    void Start()
    {
        material = transform.gameObject.renderer.material;   
    }

    void Update()
    {
        Vector2 offset = material.mainTextureOffset;
        offset.y += 0.2f;
        if (offset.y >= 1f)
            offset.y = 0f;
        material.mainTextureOffset = offset;
    }
}
