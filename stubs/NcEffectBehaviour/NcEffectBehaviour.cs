// Stand-in for the FXMaker plug-in's NcEffectBehaviour: the base class of its effect scripts, a plain MonoBehaviour here.
using UnityEngine;

public class NcEffectBehaviour : MonoBehaviour
{
}
