/*
 * Static help content: each HelpInfo pairs an id with the i18n string ids of one question and its
 * answer. HelpInfoData lists ten such entries for HelpView to print.
 */
using UnityEngine;

public class HelpInfo
{
	private int id;
	private int txtQuestionId;
	private int txtAnswerId;

	public HelpInfo ()
	{	
	}

	public HelpInfo (int id, int txtQuestionId, int txtAnswerId)
	{
		this.id = id;
		this.txtQuestionId = txtQuestionId;
		this.txtAnswerId = txtAnswerId;
	}

	public int Id {
		get {
			return id;
		}
		set {
			id = value;
		}
	}

	public int TxtQuestionId {
		get {
			return txtQuestionId;
		}
		set {
			txtQuestionId = value;
		}
	}

	public int TxtAnswerId {
		get {
			return txtAnswerId;
		}
		set {
			txtAnswerId = value;
		}
	}
}

public class HelpInfoData
{
	public const int HELP_1 = 0;
	public const int HELP_2 = 1;
	public const int HELP_3 = 2;
	public const int HELP_4 = 3;
	public const int HELP_5 = 4;
	public const int HELP_6 = 5;
	public const int HELP_7 = 6;
	public const int HELP_8 = 7;
	public const int HELP_9 = 8;
	public const int HELP_10 = 9;
	public const int _ID_MAX = 10;

	/// <summary>
	/// Each entry sits at the index equal to its id, with question ids 329 to 338 and answer ids
	/// 339 to 348; _ID_MAX equals the entry count.
	/// </summary>
	public static readonly HelpInfo[] datas = {
		new HelpInfo (HELP_1, 329, 339),
		new HelpInfo (HELP_2, 330, 340),
		new HelpInfo (HELP_3, 331, 341),
		new HelpInfo (HELP_4, 332, 342),
		new HelpInfo (HELP_5, 333, 343),
		new HelpInfo (HELP_6, 334, 344),
		new HelpInfo (HELP_7, 335, 345),
		new HelpInfo (HELP_8, 336, 346),
		new HelpInfo (HELP_9, 337, 347),
		new HelpInfo (HELP_10, 338, 348),
	};
}
