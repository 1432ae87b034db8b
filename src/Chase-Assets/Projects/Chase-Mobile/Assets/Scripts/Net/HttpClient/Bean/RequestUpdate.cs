/*
 * Serializable request pairing one RequestUserUpdate with an array of EntityRecord entries.
 */
using System;

[Serializable]
public class RequestUpdate
{
    public RequestUserUpdate user { get; set; }

    public EntityRecord[] records { get; set; }
}
