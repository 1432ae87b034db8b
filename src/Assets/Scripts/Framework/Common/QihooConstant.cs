/// <summary>
/// 360（奇虎）支付渠道常量
/// </summary>
public class QihooConstant
{
    // 360 开放平台分配给本游戏的应用ID，计费点代码为 APPID_计费点编号；渠道包出包时填写
    public const string APPID = "";
}
