/*
 * Plays a timed sequence of horizontal slide steps and then deactivates itself, and fills labels
 * describing a race's mode and rewards. OnEnable resets the clock and steps and moves the first
 * half of the steps to their start x. Update advances a clock, limited to 0.1 s per frame, and
 * handles one step at a time: it enters the step once its startTime is reached, interpolates until
 * startTime + duration, snaps to xTo and moves on. SetContent chooses the texts for award matches,
 * exam chapters or regular race types.
 */
using System;
using UnityEngine;

public class AwardHintWidget : AbstractWidget {
	/// <summary>
	/// One slide of target's local x from xFrom to xTo, starting at startTime on the widget's clock
	/// and lasting duration, with an optional sound played on entry.
	/// </summary>
	[Serializable]
	public class AnimationStep {
		public Transform target;
		public float xFrom;
		public float xTo;
		public float startTime;
		public float duration;
		public AudioClip sound;
		
		public bool isWorking {
			get{return working;}
		}
		
		private bool working;
		public void Reset() {
			working = false;
		}
		
		private void MoveTarget2(float x) {
			Vector3 pos = target.localPosition;
			pos.x = x;
			target.localPosition = pos;
		}
		public void Move2xFrom() {
			MoveTarget2(xFrom);
		}
		
		public void Enter() {
			working = true;
			if (sound != null) {
				NGUITools.PlaySound(sound);
			}
		}
		
		public void Update(float currentTime) {
			if (working) {
				float time = currentTime - startTime;
				// Lerp clamps its factor to 0..1; for example, startTime 1, duration 0.5 and
				// currentTime 1.25 give 0.5, the midpoint.
				float x = Mathf.Lerp(xFrom, xTo, time / duration);
				MoveTarget2(x);
			}
		}
		
		public void Leave() {
			MoveTarget2(xTo);
		}
	}
	
	public AnimationStep[] animationSteps;

	public UISprite spriteMode;
	public UISprite spriteSkill;
    public UISprite spriteAward;
	public UILabel labelMode;
	public UILabel labelItem1;
	public UILabel labelItem2;
    public GameObject widgetCoins;
	public GameObject widgetSkill;

	private float currentTime;
	private int currentStep;
	void OnEnable() {
		currentTime = 0;
		currentStep = 0;
		foreach (AnimationStep item in animationSteps) {
			item.Reset();
		}
		// Integer division, so with 5 steps only the first 2 are placed at xFrom; the others keep
		// their position until they are entered and updated.
		int count = animationSteps.Length / 2;
		for (int i = 0; i < count; ++i) {
			animationSteps[i].Move2xFrom();
		}
	}

	void Update () {
		// With an empty step array the widget deactivates on its first Update.
		if (currentStep >= animationSteps.Length) {
			gameObject.SetActive(false);
			return;
		}

		float delta;
		delta = RealTime.deltaTime;
		// A stall of, for example, 0.5 s advances the clock by only 0.1 s, so steps are not
		// skipped.
		if (delta > 0.1f) {
			delta = 0.1f;
		}
		currentTime += delta;
		// Steps run strictly in order and entering takes its own frame, so a step whose startTime
		// falls before the previous step's end starts late.
		if (animationSteps[currentStep].isWorking) {
			if (currentTime >= animationSteps[currentStep].startTime + animationSteps[currentStep].duration) {
				animationSteps[currentStep].Leave();
				++currentStep;
			} else {
				animationSteps[currentStep].Update(currentTime);
			}
		} else {
			if (currentTime >= animationSteps[currentStep].startTime) {
				animationSteps[currentStep].Enter();
			}
		}
	}
	
	public void SetContent(LevelInfo info){
		// Award-match mode ignores info: it hides the skill widget, shows the entity's highest
		// award in the coin label and moves the coin widget into the skill widget's place.
		if(SceneConstant.isAwardRank)
		{
			labelMode.text = "[FFFF00]" + i18n.GetString(374) + "[-]  " + i18n.GetString(217);  
			widgetSkill.SetActive(false);
			labelItem2.text = AwardRankManager.CurrentEntity.GetHightestAward();
			widgetCoins.SetActive(true);
            widgetCoins.transform.localPosition = widgetSkill.transform.localPosition;
			return;
		}
        if (info.ChapterId == ChapterInfoData.CPT_EXAM)
        {	
            // Index of the level within the exam chapter, starting at 1; for example, with a first
            // exam level id of 200, level 201 gives 2.
            int archiveIndex = info.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
            SetModeDescription(383, 384);
            SetAwardSkillPoint(info.CurrentMostSkillPoint, 116, ArchiveInfoData.datas[archiveIndex].Icon);
            SetAwardCoin(info.CurrentMostCoin);
            return;
        }
		
        SetAwardSkillPoint(info.CurrentMostSkillPoint);
        SetAwardCoin(info.CurrentMostCoin);
		
        // Race types not listed leave labelMode unchanged.
        switch (info.RaceType.Id)
		{
		case RaceTypeData.RACE_OUT:
			SetModeDescription(376, 379);
			break;
		case RaceTypeData.RACE_RANK:
			SetModeDescription(374, 377);
			break;
		case RaceTypeData.RACE_TIME_ATTACK:
			SetModeDescription(375, 378);
			break;
		}
	}
	
	private void SetModeDescription(int mode, int desc){
		labelMode.text = "[FFFF00]" + i18n.GetString(mode) + "[-]  " + i18n.GetString(desc);
	}
	
	private void SetAwardCoin(int coins){
		// Zero or negative coins hide the coin widget.
		if(coins > 0){
			labelItem2.text = string.Format(i18n.GetString(115), coins);
			widgetCoins.SetActive(true);
		} else {
			widgetCoins.SetActive(false);
		}
	}
	
	private void SetAwardSkillPoint(int skill)
	{
		SetAwardSkillPoint(skill,115,ArchiveInfoManager.GetCurrentArchivement().Icon);
	}
	
	private void SetAwardSkillPoint(int skill,int strDesc,string icon)
	{
		if(skill > 0){
			labelItem1.text = string.Format(i18n.GetString(strDesc), skill);
			spriteSkill.spriteName = icon;
			widgetSkill.SetActive(true);
		} else {
			widgetSkill.SetActive(false);
		}
	}
}
