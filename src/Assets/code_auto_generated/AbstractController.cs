/*
 * Base for UI controllers that keeps a stack of child views. On Escape, when no object tagged
 * ViewGuide exists, it calls Back on the topmost non-null view and drops that view unless it is
 * the bottom one or has been retained. Helpers toggle the level-list panel (the LevelView on the
 * UIRoot-tagged object) and the shared 3D car view reached through SceneConstant.CommonController.
 * Remove destroys the controller's own object.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbstractController : MonoBehaviour
{
    /// <summary>
    /// Set by Retain; a retained view stays on its parent's stack after PopView calls its Back.
    /// </summary>
    private bool isRetain         = false;
    private List<AbstractController> viewList = new List<AbstractController>();

    private void Awake()
    {

    }

    private void Start()
    {

    }

    public virtual void Back(GameObject button)
    {

    }

    public void Remove()
    {
        Remove(false);
    }

    /// <summary>
    /// With isClean the object is destroyed at once and unused assets and memory are reclaimed;
    /// otherwise Destroy removes it later in the frame.
    /// </summary>
    public void Remove(bool isClean)
    {
        if (isClean)
        {
            DestroyImmediate(gameObject);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Retain()
    {
        this.isRetain = true;
    }

    public bool IsRetain()
    {
        return this.isRetain;
    }

    public void PushView(AbstractController view)
    {
        this.viewList.Add(view);
    }

    public void PopView()
    {
        int count = this.viewList.Count;
        // 删除已经为空的视图
        if (count > 0)
        {
            // Trims entries that Unity reports as null because their objects were destroyed, so
            // Back only reaches a live view; e.g. [A, B, destroyed] becomes [A, B], and then B
            // gets Back.
            while (count > 0 && null == this.viewList[count - 1])
            {
                this.viewList.RemoveAt(count - 1);
                --count;
            }
        }
        if (count == 0) return;
        this.viewList[count - 1].Back(null);
        // The first view (count 1) is never removed, so repeated Escape keeps calling Back on it.
        if (count > 1 && !this.viewList[count-1].IsRetain())
        {
            this.viewList.RemoveAt(count - 1);
        }
    }
    
    public virtual void Update(){
        if (Input.GetKeyUp(KeyCode.Escape) && this.viewList.Count > 0)
        {
			// While a ViewGuide-tagged object exists, Escape does nothing here.
			GameObject go = GameObject.FindGameObjectWithTag("ViewGuide");
            if (null == go)
            {
                this.PopView();
            }
        }
    }

    void LateUpdate()
    {
		
    }

    //是否需要切换车辆控制器
    public bool IsNeedSwitchCarView()
    {
        GameObject viewObj = GameObject.FindGameObjectWithTag("UIRoot");
        return false;
    }
    //隐藏地图滚动列表
    public void HideLevelView()
    {
        // Acts only when no ViewLevelDetail-tagged object is present; ShowLevelView uses the same
        // guard.
        if(null == GameObject.FindGameObjectWithTag("ViewLevelDetail")){
            GameObject viewObj = GameObject.FindGameObjectWithTag("UIRoot");
            if (null != viewObj
                && null != viewObj.GetComponent<LevelView>())
            {
                viewObj.GetComponent<LevelView>().HidePanMain();
            }
        }
    }
    //显示地图滚动列表
    public void ShowLevelView()
    {
        if(null == GameObject.FindGameObjectWithTag("ViewLevelDetail")){
            GameObject viewObj = GameObject.FindGameObjectWithTag("UIRoot");
            if (null != viewObj
                && null != viewObj.GetComponent<LevelView>())
            {
                viewObj.GetComponent<LevelView>().ShowPanMain();
            }
        }
    }
    //禁用3d车辆展示界面
    public void DisableCarView()
    {
        CommonController commonController = SceneConstant.CommonController;
        if (null != commonController)
        {
            commonController.DisableView();
        }
    }
    //启用3d车辆展示界面
    public void EnableCarView()
    {
        CommonController commonController = SceneConstant.CommonController;
        if (null != commonController)
        {
            commonController.EnableView();
        }
    }
    //禁用地图控制界面
    public void DisableLevelView()
    {
        GameObject viewObj = GameObject.FindGameObjectWithTag("UIRoot");
        if (null != viewObj
            && null != viewObj.GetComponent<LevelView>())
        {
            // Unlike Hide/ShowLevelView, this toggles movability without checking for
            // ViewLevelDetail.
            viewObj.GetComponent<LevelView>().IsMoveable = false;
        }
    }
    //启用地图控制界面
    public void EnableLevelView()
    {
        GameObject viewObj = GameObject.FindGameObjectWithTag("UIRoot");
        if (null != viewObj
            && null != viewObj.GetComponent<LevelView>())
        {
            viewObj.GetComponent<LevelView>().IsMoveable = true;
        }
    }
}
