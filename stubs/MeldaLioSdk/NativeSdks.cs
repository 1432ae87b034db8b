// Stand-in for the phone side of MeldaLio's SDKs: registers the billing SDK (UnityPayNovAcademic) and the
// ad/analytics SDK (UnityApiNovAcademic) under their Java class names, so that the engine's AndroidJavaClass
// hands the game's calls to them. The Player and the tests call Install() before the game starts.
using UnityEngine;

namespace MeldaLioSdk
{
    public static class NativeSdks
    {
        // Registers both stand-ins and clears what they kept (answers, purchases, events, handle names).
        public static void Install()
        {
            UnityPayNovAcademic.Reset();
            UnityApiNovAcademic.Reset();
            AndroidJavaClass.Register(UnityPayNovAcademic.JavaClassName, typeof(UnityPayNovAcademic));
            AndroidJavaClass.Register(UnityApiNovAcademic.JavaClassName, typeof(UnityApiNovAcademic));
        }
    }
}
