/*
 * Forces the attached camera's aspect ratio to 16:9 at Start.
 */
using UnityEngine;

public class AdapterScript : MonoBehaviour
{
    public AdapterScript()
    {
    }

    private void Start()
    {
        camera.aspect = 1.7777778f;
    }

    private void Update()
    {
    }
}
