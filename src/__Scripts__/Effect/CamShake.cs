using UnityEngine;

/// <summary> 
/// description 萤石发光球颤动
/// </summary>
public class CamShake : MonoBehaviour
{
    public Vector3 addPos = new Vector3(0, 0, 0);  //额外xyz轴移动值
    public float amplitude = 0.007f;  
    public float frequency = 50f;

    private Transform camTransform;

    public Vector3 originalPos;   //原始xyz轴初值
    private float currentTime;  //经历的时间

    /// <summary>
    /// 初始化设置
    /// </summary>
    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    /// <summary>
    /// 开启时的设置
    /// </summary>
    void OnEnable()
    {
        currentTime = 0f;  //置0
        // Awake runs first, so camTransform is already set here.
        originalPos = camTransform.localPosition;
    }

    /// <summary>
    /// 关闭时的设置
    /// </summary>
    void OnDisable()
    {
        camTransform.localPosition = originalPos;  //位置回到原始状态
    }

    /// <summary>
    /// 持续更新
    /// </summary>
    void Update()
    {
        // Frequency is in radians per second, so 50 gives about 8 shakes per second.
        currentTime += Time.deltaTime * frequency;
        // Only y oscillates, within ±amplitude; addPos x and z stay as a fixed offset.
        addPos.y = Mathf.Sin(currentTime) * amplitude;
        camTransform.localPosition = originalPos + addPos;
    } 

} 
