using UnityEngine;

/// <summary>
/// 车库展台的镜面反射，低画质时由 RotateWithMouse 关闭
/// </summary>
public class Mirror : MonoBehaviour
{
}
