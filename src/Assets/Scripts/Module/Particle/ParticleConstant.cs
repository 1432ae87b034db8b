/*
 * Static helpers that spawn UI particle effects. Each one loads a prefab by a Resources path from
 * the constants, instantiates it, hangs it under the caller's parent and resets its local
 * transform. It then hands the caller's UIWidget to each SZUIRenderQueueToWidget in the copy and,
 * where a second Transform is taken, sets it as the parent of each ParticleWidget. ParticleWidget
 * reads that parent in Start and rescales particles from its x scale every frame, so the
 * assignment has to happen in this same call. Methods that return the instance leave it to the
 * caller; the void ones give back no reference.
 */
using UnityEngine;

/// <summary>
/// 特效播放常量
/// </summary>
public class ParticleConstant : MonoBehaviour
{
	/// <summary>
	/// Each path is relative to a Resources folder and goes straight to Resources.Load, so moving
	/// or renaming a prefab means changing the string here.
	/// </summary>
	public const string RES_EFFECT_WIN = "Prefab/Particle/EffectWin"; 
	public const string RES_EFFECT_BOX = "Prefab/Particle/EffectBox"; 
	public const string RES_EFFECT_OPEN_BOX = "Prefab/Particle/EffectOpenBox"; 
	// 道具背景
	public const string RES_EFFECT_PROP_BG_01 = "Prefab/Particle/EffectProp01"; 
	public const string RES_EFFECT_PROP_BG_02 = "Prefab/Particle/EffectProp02"; 
	public const string RES_EFFECT_PROP_BG_03 = "Prefab/Particle/EffectProp03"; 
	// 扫描按钮
	public const string RES_EFFECT_BTN_SCAN = "Prefab/Particle/EffectBtnScan"; 
	// 出现方形边框
	public const string RES_EFFECT_HALO_NEW = "Prefab/Particle/EffectHaloNew"; 
	// 播放升级动画
	public const string RES_EFFECT_UPGRADE_ASSISTANT = "Prefab/Particle/EffectUpgradeAssistant"; 
	// 聚焦小光点
	public const string RES_EFFECT_FOCUS = "Prefab/Particle/EffectFocus"; 
	// 系统光效
	public const string RES_EFFECT_LINE = "Prefab/Particle/EffectLine"; 
	public const string RES_EFFECT_UPGRADE_PERFORMANCE01 = "Prefab/Particle/EffectUpgradePerformance01"; 
	public const string RES_EFFECT_UPGRADE_PERFORMANCE02 = "Prefab/Particle/EffectUpgradePerformance02"; 
	
	public const string RES_EFFECT_ITEM_LIGHT = "Prefab/Particle/EffectItemLight"; 
	public const string RES_EFFECT_ITEM_LIGHT_MOVE = "Prefab/Particle/EffectItemLightMove"; 
	public const string RES_EFFECT_ITEM_LIGHT_BIG = "Prefab/Particle/EffectItemLightBig"; 
	public const string RES_EFFECT_ITEM_LIGHT_MIDDLE = "Prefab/Particle/EffectItemLightMIDDLE"; 
	
	/// <summary>
	/// Puts the win effect at the parent's origin and returns a new array of five fixed ascending
	/// values that do not depend on the arguments; the spawned object itself is not returned.
	/// </summary>
	public static float[] ShowEffectWin(GameObject parent, GameObject objRef)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_WIN)) as GameObject;
		// Setting transform.parent keeps the world position, rotation and scale, so the three
		// local assignments after it are what pin the effect to the parent's origin with no
		// rotation and unit scale; putting them before this line would let the reparenting change
		// them again.
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(0f, 0f, 0f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		return new float[]{1f, 1.5f, 1.8f, 2.3f, 3};	
	}

	/// <summary>
	/// Same placement as the win effect but at -1 on local z; every SZUIRenderQueueToWidget in the
	/// copy, root included, receives the widget, and the instance is returned.
	/// </summary>
	public static GameObject ShowEffectBox(GameObject parent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_BOX)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(0f, 0f, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
		return effect;
	}

	/// <summary>
	/// Same setup as ShowEffectBox with the open-box prefab, but nothing is returned.
	/// </summary>
	public static void ShowEffectOpenBox(GameObject parent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_OPEN_BOX)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(0f, 0f, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
	}

	/// <summary>
	/// Takes objRef's local x and y with z fixed at -1; the numbers are copied into parent's space,
	/// so they match objRef only when both share coordinates. adaptParent becomes the scaling
	/// reference of each ParticleWidget; if it is null, each falls back to its own transform.parent
	/// in Start.
	/// </summary>
	public static GameObject ShowEffectPropBG01(GameObject parent, Transform adaptParent, GameObject objRef, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_PROP_BG_01)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(objRef.transform.localPosition.x, objRef.transform.localPosition.y, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}

		ParticleWidget[] pWidget = effect.GetComponentsInChildren<ParticleWidget>();
		foreach (ParticleWidget p in pWidget)
		{
			p.parent = adaptParent;
		}

		return effect;
	}
	/// <summary>
	/// Unlike ShowEffectPropBG01, this looks up SZUIRenderQueueToWidget and ParticleWidget on the
	/// root object only, so the prefab must carry both on its root or the assignment fails;
	/// ShowEffectPropBG03 and ShowEffectHaloNew share this rule.
	/// </summary>
	public static void ShowEffectPropBG02(GameObject parent, Transform adaptParent, GameObject objRef, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_PROP_BG_02)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(objRef.transform.localPosition.x, objRef.transform.localPosition.y, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.GetComponent<SZUIRenderQueueToWidget>().widget = widget;

		effect.GetComponent<ParticleWidget>().parent = adaptParent;
	}

	public static void ShowEffectPropBG03(GameObject parent, Transform adaptParent, GameObject objRef, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_PROP_BG_03)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(objRef.transform.localPosition.x, objRef.transform.localPosition.y, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.GetComponent<SZUIRenderQueueToWidget>().widget = widget;

		effect.GetComponent<ParticleWidget>().parent = adaptParent;
	}

	/// <summary>
	/// Fixed local offset of -115 on x and -1 on z; no local rotation is set, so the rotation left
	/// by the reparenting stays.
	/// </summary>
	public static void ShowEffectBtnScan(GameObject parent, GameObject objRef, UIWidget widget, float startSize, float startSpeed, float startLifetime, Vector3 offset)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_BTN_SCAN)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(-115f, 0f, -1f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
	}

	public static void ShowEffectHaloNew(GameObject parent, Transform adaptParent, GameObject objRef, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_HALO_NEW)) as GameObject;
		effect.transform.parent = parent.transform;
		// A null objRef centres the halo at (0, 0, -1); otherwise it takes objRef's local x and y
		// with z forced to -1.
		effect.transform.localPosition = null == objRef ? new Vector3(0f, 0f, -1f) : new Vector3(objRef.transform.localPosition.x, objRef.transform.localPosition.y, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		effect.GetComponent<SZUIRenderQueueToWidget>().widget = widget;

		effect.GetComponent<ParticleWidget>().parent = adaptParent;
	}

	/// <summary>
	/// Centred at (0, 0, -1) and wired like ShowEffectPropBG01, with the widget and adaptParent
	/// reaching every matching component in the copy.
	/// </summary>
	public static GameObject ShowEffectUpgradeAssistant(GameObject parent, Transform adaptParent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_UPGRADE_ASSISTANT)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(0f, 0f, -1f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}

		ParticleWidget[] pWidget = effect.GetComponentsInChildren<ParticleWidget>();
		foreach (ParticleWidget p in pWidget)
		{
			p.parent = adaptParent;
		}

		return effect;
	}
	/// <summary>
	/// Same wiring as ShowEffectUpgradeAssistant, placed at the fixed local point (320, 20, 0).
	/// </summary>
	public static GameObject ShowEffectUpgradePerformance01(GameObject parent, Transform adaptParent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_UPGRADE_PERFORMANCE01)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(320f, 20f, 0f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}

		ParticleWidget[] pWidget = effect.GetComponentsInChildren<ParticleWidget>();
		foreach (ParticleWidget p in pWidget)
		{
			p.parent = adaptParent;
		}

		return effect;
	}
	/// <summary>
	/// Same wiring again, at the parent's origin with z 0.
	/// </summary>
	public static GameObject ShowEffectUpgradePerformance02(GameObject parent, Transform adaptParent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_UPGRADE_PERFORMANCE02)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = new Vector3(0f, 0f, 0f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}

		ParticleWidget[] pWidget = effect.GetComponentsInChildren<ParticleWidget>();
		foreach (ParticleWidget p in pWidget)
		{
			p.parent = adaptParent;
		}

		return effect;
	}
	/// <summary>
	/// A given pos is used whole, z included; null puts the effect at (0, 0, 0).
	/// </summary>
	public static GameObject ShowEffectFocus(GameObject parent, Transform adaptParent, UIWidget widget, Vector3? pos)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_FOCUS)) as GameObject;
		effect.transform.parent = parent.transform;
		effect.transform.localPosition = (pos != null) ? (Vector3)pos : new Vector3(0f, 0f, 0f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}

		ParticleWidget[] pWidget = effect.GetComponentsInChildren<ParticleWidget>();
		foreach (ParticleWidget p in pWidget)
		{
			p.parent = adaptParent;
		}

		return effect;
	}
	/// <summary>
	/// Placement goes through ResetEffectLine so the same rule can be reapplied later to the
	/// returned instance; after wiring, emit is switched on for every legacy ParticleEmitter in the
	/// copy, whatever the prefab stored.
	/// </summary>
	public static GameObject ShowEffectLine(GameObject parent, Transform adaptParent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_LINE)) as GameObject;
		ResetEffectLine(parent, effect);

		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}

		ParticleWidget[] pWidget = effect.GetComponentsInChildren<ParticleWidget>();
		foreach (ParticleWidget p in pWidget)
		{
			p.parent = adaptParent;
		}

		ParticleEmitter[] particleEmitter = effect.GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter p in particleEmitter)
		{
			p.emit = true;
		}
		return effect;
	}


	/// <summary>
	/// Above a Constant.ratioWidth of 0.9, x becomes posTag's local x times (1 − ratioWidth), else
	/// 0; y and z are always 0. With x = 200 and ratio 0.95 that is 200 × 0.05 = 10.
	/// GetComponentInChildren checks the object itself first, so on an active effect posTag is its
	/// own transform, and its x is read after the reparenting below. A null posTag leaves the
	/// position as it was.
	/// </summary>
	public static void ResetEffectLine(GameObject parent, GameObject effect)
	{
		Transform posTag = effect.GetComponentInChildren<Transform>();
		effect.transform.parent = parent.transform;
		if (posTag != null) effect.transform.localPosition = new Vector3(Constant.ratioWidth > 0.9f ? (posTag.localPosition.x * (1f - Constant.ratioWidth)) : 0f, 0f, 0f);
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
	}



	/// <summary>
	/// The widget's local position is copied as this effect's local position under parent, so it
	/// sits over the widget only when both parents share coordinates. No ParticleWidget is wired
	/// here.
	/// </summary>
	public static GameObject ShowEffectItemLight(GameObject parent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_ITEM_LIGHT)) as GameObject;
		effect.transform.parent = parent.transform;
		
		effect.transform.localPosition = widget.transform.localPosition;
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		
		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
		return effect;
	}

	/// <summary>
	/// Same as ShowEffectItemLight with the moving-light prefab.
	/// </summary>
	public static GameObject ShowEffectItemLightMove(GameObject parent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_ITEM_LIGHT_MOVE)) as GameObject;
		effect.transform.parent = parent.transform;
		
		effect.transform.localPosition = widget.transform.localPosition;
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		
		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
		return effect;
	}

	/// <summary>
	/// Same placement and widget wiring with the middle-size prefab.
	/// </summary>
	public static GameObject ShowEffectItemLightMiddle(GameObject parent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_ITEM_LIGHT_MIDDLE)) as GameObject;
		effect.transform.parent = parent.transform;
		
		effect.transform.localPosition = widget.transform.localPosition;
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		
		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
		return effect;
	}
	
	/// <summary>
	/// Same placement and widget wiring with the large prefab.
	/// </summary>
	public static GameObject ShowEffectItemLightBig(GameObject parent, UIWidget widget)
	{
		GameObject effect = Instantiate(Resources.Load(RES_EFFECT_ITEM_LIGHT_BIG)) as GameObject;
		effect.transform.parent = parent.transform;
		
		effect.transform.localPosition = widget.transform.localPosition;
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
		
		SZUIRenderQueueToWidget[] panels = effect.GetComponentsInChildren<SZUIRenderQueueToWidget>();
		foreach (SZUIRenderQueueToWidget panel in panels)
		{
			panel.widget = widget;
		}
		return effect;
	}

}
