/*
 * Keeps this component's GameObject alive across scene loads.
 */
using UnityEngine;

public class NotDestory : MonoBehaviour
{

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
