/*
 * Builds one achievement tile from a prefab, places it in a two-row layout, and fills its labels
 * and icons from the achievement table. Create positions the instance and then calls Init. Init
 * reads the table entry at index + 1, so tile slots count from 0 while table entries count from 1.
 * The entry matching the current achievement has its title and skill points wrapped in an NGUI
 * color tag.
 */
using UnityEngine;

public class ItemArchivementWidget : AbstractWidget {

	public UILabel labelTitle;
    public UILabel labelSkillPoint;
	public UISprite iconAchive;
	public UISprite iconAchiveForeground;

	// Use this for initialization
	private void Init (int index) {
		if (index + 1 == ArchiveInfoManager.GetCurrentArchivement().Id) {
			labelTitle.text = "[FFE400]" + ArchiveInfoData.datas[index + 1].ArchiveName + "[-]";
            labelSkillPoint.text = "[FFE400]" + ArchiveInfoData.datas[index + 1].SkillPoint + "[-]";
        }
		else {
            labelTitle.text = ArchiveInfoData.datas[index + 1].ArchiveName;//成就名称
            labelSkillPoint.text = ArchiveInfoData.datas[index + 1].SkillPoint.ToString();//成就奖励技术点数
        }
		iconAchive.spriteName = ArchiveInfoData.datas[index + 1].IconLarge;

		iconAchiveForeground.spriteName = ArchiveInfoData.datas[index + 1].IconForeground;
	}

	/// <summary>
	/// 新建成就块
	/// </summary>
	/// <param name="parent"></param>
	/// <param name="index"></param>
	/// <returns></returns>
	public static ItemArchivementWidget Create(GameObject parent, int index) {
        GameObject item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ItemArchivement"));
        item.transform.parent = parent.transform;
        // Slots 0 to 3 form the top row at x = -420, -140, 140 and 420 with y = 65. From slot 4
        // on, tiles go to the bottom row, which starts 140 units further left at y = -65. For
        // example, index 5 gives x = -560 + 280 = -280.
        if (index < 4)
        {
            item.transform.localPosition = new Vector3(-420 + index * 280, 65, 0);
        }
        else
        {
            item.transform.localPosition = new Vector3(-560 + (index - 4) * 280, -65, 0);
        }
        item.transform.localScale = new Vector3(1, 1, 1);
        item.transform.localEulerAngles = parent.transform.localEulerAngles;
        item.GetComponent<ItemArchivementWidget>().Init(index);

        return item.GetComponent<ItemArchivementWidget>();
    }
}
