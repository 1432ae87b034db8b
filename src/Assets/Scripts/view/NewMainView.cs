using UnityEngine;

/// <summary>
/// 车库主界面的入口按钮：驾照考试
/// </summary>
public class NewMainView : MonoBehaviour
{
    public LabelButtonWidget btnExam;

    /// <summary>
    /// 进入驾照考试界面
    /// </summary>
    /// <param name="button"></param>
    public void ShowExamMode(GameObject button)
    {
        AudioManager.instance.PlayButtonOnClick();
        // A CarController must be on this same GameObject, or null is passed.
        SceneConstant.ReplaceScene(this.GetComponent<CarController>(), 1, 2);
    }
}
