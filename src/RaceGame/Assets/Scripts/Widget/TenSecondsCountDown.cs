/*
 * Shows a scaled label that either counts seconds down or pops up a "Time +Ns" bonus message, with
 * inAddTime choosing which animation Update runs. TenCountDown starts the countdown and its sound
 * only while the object is inactive, whereas AddTime interrupts either mode, stops the sound and
 * slides the label toward targetTransform. Deactivating the object by any path pauses the
 * countdown sound through OnDisable.
 */
using UnityEngine;

public class TenSecondsCountDown : MonoBehaviour
{
    public GameObject cacheGameObject;
    public Transform cacheTransform;
    public UILabel labelSec;
    public Transform targetTransform;
    float currentSec;
    int showSec;

    bool inAddTime;

    static readonly Vector3 moveFromPosition = new Vector3(0, 50, 0);
    /// <summary>
    /// Shared by every instance and filled in by AddTime.
    /// </summary>
    static Vector3 moveToPosition;

    Vector3 showScale = Vector3.one;

  

    void OnDisable()
    {
        // Runs on every deactivation, including Hide and the end of the countdown.
        if (RaceManager.instance != null) RaceManager.instance.sound.Pause10SCountDown();
  
    }

    void Update()
    {
        if (inAddTime)
        {
            currentSec += Time.deltaTime;

            // Bonus timeline: grow from scale 0.5 to about 0.98 over the first 0.2 s, hold until
            // 0.9 s, then shrink to 0.08 while sliding toward moveToPosition until 1.2 s, then
            // hide; the lerp factor reaches 1.05 at 1.2 s and Vector3.Lerp clamps it to 1.
            if (currentSec < 0.2f)
            {
                showScale.x = showScale.y = (currentSec + 0.5f) * (currentSec + 0.5f);
                cacheTransform.localScale = showScale * 2;
            }
            else if (currentSec >= 0.9f)
            {
                if (currentSec < 1.2f)
                {
                    showScale.x = showScale.y = (1.4f - currentSec) * (1.4f - currentSec);
                    cacheTransform.localScale = showScale * 2;
                    cacheTransform.localPosition = Vector3.Lerp(moveFromPosition, moveToPosition, (currentSec - 0.9f) * 3.5f);
                }
                else
                {
                    Hide();
                }
            }
        }
        else
        {
            currentSec -= Time.deltaTime;
            if (currentSec < 0)
            {
                cacheGameObject.SetActive(false);
            }
            else if (showSec != (int)currentSec)
            {
                showSec = (int)currentSec;
                labelSec.text = showSec.ToString();
                cacheTransform.localScale = Vector3.one * 2;
            }
            else
            {
                float fraction = currentSec - showSec;
                // During the first 0.3 s of each second the digit shrinks and fades; at fraction
                // 0.9 the scale is 1.62 and alpha 0.69.
                if (fraction > 0.7f)
                {
                    showScale.x = showScale.y = fraction * fraction;
                    cacheTransform.localScale = showScale * 2;
                    labelSec.alpha = 1.5f - showScale.x;
                }
            }
        }
    }

    public void TenCountDown(int sec)
    {
        // A countdown or bonus popup already on screen is left untouched.
        if (cacheGameObject.activeSelf)
        {
        }
        else
        {
            labelSec.text = null;
            cacheGameObject.SetActive(true);
            cacheTransform.localScale = Vector3.one * 2;
            cacheTransform.localPosition = moveFromPosition;

            currentSec = sec;
            showSec = 0;
            inAddTime = false;

            RaceManager.instance.sound.Play10SCountDown();
        }
    }

    public void AddTime(int s)
    {
        if (cacheGameObject.activeSelf == false)
        {
            cacheGameObject.SetActive(true);
        }

        currentSec = 0;
        inAddTime = true;
        cacheTransform.localScale = Vector3.zero;
        cacheTransform.localPosition = moveFromPosition;

        RaceManager.instance.sound.Stop10SCountDown();

        labelSec.text = "Time +" + s + "s";
        labelSec.alpha = 1;

        // fixed position
        if (moveToPosition.y < 1)
        {
            Transform tmp = targetTransform.parent;
            targetTransform.parent = cacheTransform.parent;
            moveToPosition = targetTransform.localPosition;
            targetTransform.parent = tmp;
        }
    }

    // call in time line
    public void Hide()
    {
        cacheGameObject.SetActive(false);
    }

}
