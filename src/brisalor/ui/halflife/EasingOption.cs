/// <summary>
/// EasingDemo 可选的缓动方式，对应 Easing 中的同名函数
/// </summary>
public enum EasingOption
{
    /// <summary>
    /// Unity stores enum fields as ints, so append new options.
    /// </summary>
    Linear,
    OutCubic,
    Bounce,
    Elastic,
    OutBackCubic,
    ExpoEaseIn
}
