// Stand-in for the Thinksquirrel Camera Shake asset (ThinksquirrelSoftware.Utilities.CameraShake):
// Shake() jolts the main camera a few times, each jolt smaller, then puts it back where it was.
using System.Collections;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        public int numberOfShakes = 2;
        public float shakeAmount = 0.5f;
        public float decay = 0.5f;
        public float shakeTime = 0.05f;

        private bool shaking;

        /// <summary>Shakes the main camera, using the CameraShake on it (added there if it has none).</summary>
        public static void Shake()
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return;
            }
            CameraShake shake = camera.GetComponent<CameraShake>();
            if (shake == null)
            {
                shake = camera.gameObject.AddComponent<CameraShake>();
            }
            if (!shake.shaking)
            {
                shake.StartCoroutine(shake.DoShake());
            }
        }

        private IEnumerator DoShake()
        {
            shaking = true;
            Vector3 start = transform.localPosition;
            float amount = shakeAmount;
            for (int i = 0; i < numberOfShakes; i++)
            {
                transform.localPosition = start + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
                yield return new WaitForSeconds(shakeTime);
                transform.localPosition = start;
                yield return new WaitForSeconds(shakeTime);
                amount *= decay;
            }
            transform.localPosition = start;
            shaking = false;
        }
    }
}
