/*
 * Builds award rows stacked 30 units apart downward, so index 2 sits at y = -60. ShowInfo trims
 * each row according to how many medals were earned. Create passes real counts. Create4Break
 * passes -1 for medals and treasure and null for the condition, which sends ShowInfo into its
 * no-medal branch. The overload taking LevelInfo has an empty body.
 */
using System.Collections.Generic;

using UnityEngine;

public class ItemAwardWidget : AbstractWidget {
	/// <summary>
    /// 存放奖牌的列表
    /// </summary>
    public List<GameObject> medalList;

    public GameObject imgRecord;

	public UILabel labelCondition;

    public UISprite imgAward;
    public UILabel labelAward;

    public GameObject imgTreasure;
	public UILabel labelTreasure;

    public override void Start()
    {
        base.Start();        
    }

    /// <summary>
    /// 用于修改奖杯下方的条件等信息
    /// </summary>
    /// <param name="countMedal">奖杯数量</param>
    /// <param name="conditionShow">条件是什么</param>
    /// <param name="award">奖励数量</param>
    /// <param name="countTreasure">宝藏数量</param>
    public void ShowInfo(int countMedal, string conditionShow, int award, int countTreasure)
    {
        // A positive count removes the record image and keeps some medals. Otherwise every medal,
        // the treasure icon and its label are destroyed, and the condition label keeps its
        // existing text but turns red. The award label is filled in both cases.
        if (countMedal > 0)
        {
            Destroy(imgRecord);
            // Medals are removed from the front so that countMedal remain. With 3 medals and
            // countMedal 1, indexes 0 and 1 are destroyed and index 2 stays. If countMedal is 3 or
            // more, nothing is removed.
            for (int i = 0; i < medalList.Count-countMedal; i++)
            {
                Destroy(medalList[i]);
            }

            labelCondition.text = conditionShow;
            labelTreasure.text = "" + countTreasure;
        }
        else
        {
            foreach (GameObject gameObj in medalList)
            {
                Destroy(gameObj);
            }
            labelCondition.color = new Color(1, 0, 0);
            Destroy(imgTreasure);
            Destroy(labelTreasure.gameObject);
        }
        labelAward.text = "" + award;

    }

	/// <summary>
	/// 新建单个奖牌对象
	/// </summary>
    /// <param name="parent">奖牌的生成父节点</param>
    /// <param name="index">奖牌的索引值</param>
    /// <param name="countMedal">奖杯数量</param>
    /// <param name="conditionShow">条件是什么</param>
    /// <param name="award">奖励数量</param>
    /// <param name="countTreasure">宝藏数量</param>
    public static void Create(GameObject parent, int index, int countMedal, string conditionShow, int award, int countTreasure)
	{
		GameObject item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ItemAward"));
		item.transform.parent = parent.transform;
		item.transform.localPosition = new Vector3(0, -30 * index, 0);
		item.transform.localScale = parent.transform.localScale;
		item.transform.localEulerAngles = parent.transform.localEulerAngles;
		item.GetComponent<ItemAwardWidget>().ShowInfo(countMedal, conditionShow, award, countTreasure);
	}

    /// <summary>
    /// 主要用于闯关界面
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="index"></param>
    /// <param name="award"></param>
    public static void Create4Break(GameObject parent, int index, int award) {
        GameObject item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ItemAward"));
        item.transform.parent = parent.transform;
        item.transform.localPosition = new Vector3(0, -30 * index, 0);
        item.transform.localScale = parent.transform.localScale;
        item.transform.localEulerAngles = parent.transform.localEulerAngles;
        item.GetComponent<ItemAwardWidget>().ShowInfo(-1, null, award, -1);
    }

	public static void Create(GameObject parent, LevelInfo info) {

	}
}
