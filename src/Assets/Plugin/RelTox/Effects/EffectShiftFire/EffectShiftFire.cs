/*
 * Plays a short burst each time the object is enabled. Scale grows from zero toward (1.5, 1.5, 3)
 * during the first 0.1 s and shrinks back until 0.2 s. After that the object deactivates itself,
 * so enabling it again restarts the burst.
 */
using UnityEngine;

public class EffectShiftFire : MonoBehaviour {
	
	const float ANIMATION_TIME = 0.1f;
	const float ANIMATION_TIME2 = 0.2f;
    private Transform cachedTransform;
    private GameObject cachedGameObject;
    private float currentTime;
    Vector3 targetScale = new Vector3(1.5f,1.5f,3);
	// Use this for initialization
	void Start () {
        cachedTransform = transform;
        cachedGameObject = gameObject;
	}	
    void OnEnable()
    {
        currentTime = 0;
        transform.localScale = Vector3.zero;
    }
	// Update is called once per frame
	void Update () {
        float deltaTime = Time.deltaTime;
        // Each frame counts for at most 0.1 s, so one long hitch cannot skip the grow phase.
        if (deltaTime > ANIMATION_TIME)
            deltaTime = ANIMATION_TIME;
        currentTime += deltaTime;
        if (currentTime < ANIMATION_TIME)
        {    /* 一つ目の画像を表示 */
            // With the factor 14, full scale is reached at about 0.071 s; Lerp clamps after that,
            // so the scale holds until 0.1 s.
            cachedTransform.localScale = Vector3.Lerp(Vector3.zero, targetScale, currentTime * 14);
        }
        else if (currentTime > ANIMATION_TIME2)
        {    /* アニメーション終了 */
            cachedGameObject.SetActive(false);
        }
        else
        {                /* フェードアウト */
            // The scale reaches zero at about 0.171 s and stays there until deactivation after 0.2
            // s.
            cachedTransform.localScale = Vector3.Lerp(targetScale, Vector3.zero, (currentTime-ANIMATION_TIME) * 14 );
        }
	}
}
