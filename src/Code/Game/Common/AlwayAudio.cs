/*
 * Keeps its GameObject alive across scene loads from Start onward.
 */
using UnityEngine;

public class AlwayAudio : MonoBehaviour
{
    public AlwayAudio()
    {
    }

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
