/*
 * Serializable query extending RequestQueryBase with a nullable userId and queryType.
 */
using System;

[Serializable]
public class RequestUserQuery : RequestQueryBase
{
    public Nullable<int> userId
    {
        get;
        set;
    }

    public Nullable<int> queryType
    {
        get;
        set;
    }
}
