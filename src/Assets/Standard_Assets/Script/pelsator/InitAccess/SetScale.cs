/*
 * Each frame, copies the local x scale onto z whenever they differ; y is left alone.
 */
using UnityEngine;

public class SetScale : MonoBehaviour
{

    public SetScale()
    {
    }
    void Update()
    {
        if (gameObject.transform.localScale.x != gameObject.transform.localScale.z)
        {
            Vector3 tempP = gameObject.transform.localScale;
            tempP.z = tempP.x;
            gameObject.transform.localScale = tempP;
        }
    }
}
