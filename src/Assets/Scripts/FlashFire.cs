/*
 * Animates a material's texture offset every frame and lets callers tint it through the shader's
 * _TintColor property. Awake caches the material and transforms, taking the camera from
 * RaceGhostManager's camera manager.
 */
using UnityEngine;

public class FlashFire : MonoBehaviour
{
    private const string COLOR_NAME = "_TintColor";

    private Material material;

    private Transform cameraTransform;
    private Transform cachedTransform;
    private Transform parentTransform;

    // Use this for initialization
    void Awake()
    {
        material = gameObject.renderer.material;

        cameraTransform = RaceGhostManager.envCameraManager.GetCurrentCamera().transform;
        cachedTransform = transform;
        parentTransform = cachedTransform.parent;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 newOffset = material.mainTextureOffset;

        // Stepping by half: x goes 0, then 0.5, then reaches 1 and wraps to 0, so the offset
        // alternates between two positions.
        newOffset.x += 0.5f;

        if (newOffset.x >= 1f)
        {
            newOffset.x = 0f;
            newOffset.y += 0.5f;

            if (newOffset.y >= 1f)
            {
                newOffset.y = 0f;
            }
        }
        newOffset.y = 0f;

        material.mainTextureOffset = newOffset;
        
    }

    public void SetColor(Color color)
    {
        material.SetColor(COLOR_NAME, color);
    }
}
