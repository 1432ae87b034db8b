/*
 * Holds the position and rotation of one starting grid slot.
 */
using UnityEngine;

/// <summary>
/// 发车位。
/// </summary>
public class WMSpawnPointInfo
{
    public Vector3 position;

    public Quaternion rotation;

    public WMSpawnPointInfo(Vector3 position, Quaternion rotation)
    {
        this.position = position;
        this.rotation = rotation;
    }
}
