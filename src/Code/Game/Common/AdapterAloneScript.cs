/*
 * Scales the object's local x and y once at Start by Constant's width and height ratios, leaving z
 * unchanged.
 */
using UnityEngine;

public class AdapterAloneScript : MonoBehaviour
{
    public AdapterAloneScript()
    {
    }

    private void Start()
    {
        Vector3 pos = this.transform.localPosition;
        this.transform.localPosition = new Vector3((pos.x * Constant.ratioWidth), pos.y * Constant.ratioHeight, pos.z);
    }

    private void Update()
    {
    }
}
