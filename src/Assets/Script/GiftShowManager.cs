/*
 * Holds the paid gift prefabs, the per-gift car data that GiftBuyManager reads, and the shared
 * giftBagObj slot, and places popups beside a panel root. ShowGiftPopup either shows a given gift
 * or asks GetGiftShowIndex, which picks a gift from the highest unlocked car and throttles it with
 * stored show counters. ShowVideoBag creates the video bag after two wins or two fails, or on
 * request, but never while giftBagObj is set. The first instance to wake becomes the static
 * instance.
 */
using UnityEngine;

public class GiftShowManager : MonoBehaviour {

    public GameObject gift1;
    public GameObject gift2;
    public GameObject gift3;
    public float showTimeInOver;

    [Header("每个数组三个值，分别是车的编号，补贴的金币，补贴的氮气")]
    public int[] gift_More_1;
    public int[] gift_More_2;
    public int[] gift_More_3;

    /// <summary>
    /// Set by ShowGiftById and cleared by GiftBuyManager.Btn_Cancel; while it is non-null,
    /// ShowVideoBag does nothing.
    /// </summary>
    public static GameObject giftBagObj;

    public static GiftShowManager instance = null;

    void Awake()
    {
        // Later copies do not replace the stored instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void ShowGiftPopup(int id,GameObject parentPanel)
    {
        int index;
        // An id of -1 means choose automatically; GetGiftShowIndex may return -1, in which case
        // nothing is shown.
        if (id != -1)
        {
            index = id;
        }
        else
        {
            index = GetGiftShowIndex();
        }

        if (index != -1)
        {
            ShowGiftById(index,parentPanel);
        }
    }

    public int GetGiftShowIndex()
    {
        // maxId ends as the highest unlocked car index among 0 to 15, or stays 0 if none is
        // unlocked.
        int maxId = 0;
        for (int i = 0; i < 16; i++)
        {
            if (!CarInfoManager.GetCarInfoById(i).IsLocked)
            {
                maxId = i;
            }

        }

        // The integer Random.Range excludes its upper bound. Below gift 1's car, the result is 1
        // to 3; below gift 2's car, 2 to 3; below gift 3's car, 3. Otherwise giftIndex stays 0 and
        // the method returns -1. For example, with gift_More_1[0] = 3 and maxId = 2, any of the
        // three can be picked.
        int giftIndex = 0;
        if (maxId < gift_More_1[0])
        {
            giftIndex = Random.Range(1, 4);
        }
        else if (maxId < gift_More_2[0])
        {
            giftIndex = Random.Range(2, 4);
        }
        else if(maxId < gift_More_3[0])
        {
            giftIndex = 3;

        }

        // The chosen gift's counter rises on every pick. The first three picks always show. From
        // the fourth on, only odd counts show, so counts 4, 5, 6, 7 give -1, 1, -1, 1.
        if (giftIndex == 1)
        {
            PlayerInfoData.ShowGiftTime_1++;
            if (PlayerInfoData.ShowGiftTime_1 <= 3)
            {  
                return 1;
            }
            else if (PlayerInfoData.ShowGiftTime_1 <= 9)
            {
                if (PlayerInfoData.ShowGiftTime_1 % 2 == 1)
                {
                    return 1;
                }
                return -1;
            }
            else
            {
                if (PlayerInfoData.ShowGiftTime_1 % 2 == 1)
                {
                    return 1;
                }
                return -1;
            }
            

        }
        else if (giftIndex == 2)
        {
            PlayerInfoData.ShowGiftTime_2++;
            if (PlayerInfoData.ShowGiftTime_2 <= 3)
            {
                return 2;
            }
            else if (PlayerInfoData.ShowGiftTime_2 <= 9)
            {
                if (PlayerInfoData.ShowGiftTime_2 % 2 == 1)
                {
                    return 2;
                }
                return -1;
            }
            else
            {
                if (PlayerInfoData.ShowGiftTime_2 % 2 == 1)
                {
                    return 2;
                }
                return -1;
            }
        }
        else if (giftIndex == 3)
        {
            PlayerInfoData.ShowGiftTime_3++;
            if (PlayerInfoData.ShowGiftTime_3 <= 3)
            {
                return 3;
            }
            else if (PlayerInfoData.ShowGiftTime_3 <= 9)
            {
                if (PlayerInfoData.ShowGiftTime_3 % 2 == 1)
                {
                    return 3;
                }
                return -1;
            }
            else
            {
                if (PlayerInfoData.ShowGiftTime_3 % 2 == 1)
                {
                    return 3;
                }
                return -1;
            }
        }
        return -1;
    }

    private void ShowGiftById(int id,GameObject parentPanel)
    {
        GameObject showGift;

        // Any id other than 1 to 3 returns without creating anything or touching giftBagObj.
        if (id == 1)
        {
            showGift = (GameObject)Instantiate(gift1);
        }
        else if (id == 2)
        {
            showGift = (GameObject)Instantiate(gift2);
        }
        else if (id == 3)
        {
            showGift = (GameObject)Instantiate(gift3);
        }
        else
        {
            return;
        }
        giftBagObj = showGift;
       
        // A null parent falls back to the object tagged "PanelRoot".
        if (null == parentPanel)
        {
            parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
        }
        // The popup becomes a sibling of the panel and copies its local position, scale and
        // rotation, so it sits over the panel.
        showGift.transform.parent = parentPanel.transform.parent;
        showGift.transform.localPosition = parentPanel.transform.localPosition;
        showGift.transform.localScale = parentPanel.transform.localScale;
        showGift.transform.localEulerAngles = parentPanel.transform.localEulerAngles;

        
    }

    public void ShowVideoBag(GameObject root,int id)
    {
        if (giftBagObj != null)
        {
            return;
        }

        // An explicit id forces a show; both counters are reset whenever a bag opens.
        if (PlayerInfoData.FailTimes == 2 || PlayerInfoData.WinTimes == 2||id!=-1)
        {
            PlayerInfoData.FailTimes = 0;
            PlayerInfoData.WinTimes = 0;

            GameObject showVideoBag = (GameObject)Instantiate(Resources.Load("Prefab/Component/giftVideo"));
            if (null == root)
            {
                root = GameObject.FindGameObjectWithTag("PanelRoot");
            }
            int index = 0;
            // The bag is chosen by selected level. Below 12 or 54/55 gives 0; below 24 or 56/57
            // gives 1; below 54 or 58/59 gives 2; anything else keeps 0. For example, level 30
            // gives 2 and level 60 gives 0.
            int levelId = LevelInfoManager.GetSelectedLevelInfo().Id;
            if (levelId < 12 || levelId == 54||levelId==55)
            {
                index = 0;
            }
            else if (levelId < 24||levelId==56||levelId==57)
            {
                index = 1;
            }
            else if (levelId < 54 || levelId == 58 || levelId == 59)
            {
                index = 2;
            }

            // An explicit id overrides the level-based choice.
            if (id != -1)
            {
                index = id;
            }
            showVideoBag.GetComponent<GiftBuyManager>().ShowVideoBagById(index);

            showVideoBag.transform.parent = root.transform.parent;
            showVideoBag.transform.localPosition = root.transform.localPosition;
            showVideoBag.transform.localScale = root.transform.localScale;
            showVideoBag.transform.localEulerAngles = root.transform.localEulerAngles;

        }

       
    }

}
