/// <summary>
/// Base for payment back ends: subclasses must implement Pay and HandleFailedCode. The defaults
/// accept every success code and pay point, show no confirm dialog, report USER_Editor as the pay
/// source, and leave missed-order and product-info handling empty.
/// </summary>
public abstract class AbstractPayPlugin
{
    protected AbstractPayPlugin()
    {
    }

    public abstract void Pay(int payPointNum);

    /// <summary>
    /// 处理支付是否成功
    /// </summary>
    /// <param name="code">支付点编号</param>
    /// <returns>当code非法时返回false</returns>
    public virtual bool HandleSuccessCode(string code)
    {
        return true;
    }

    /// <summary>
    /// 支付失败，调用此方法获得错误信息提示编号
    /// </summary>
    /// <param name="code">错误编号</param>
    /// <returns>返回错误信息提示编号</returns>
    public abstract int HandleFailedCode(string code);

    /// <summary>
    /// 是否显示确认购买对话框
    /// </summary>
    public virtual bool ShowConfirmDialog()
    {
        return false;
    }

    public virtual Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_Editor;
    }

    public virtual bool IsValidPayPoint(int payPointNum) {
        return true;
    }

    public virtual void DealWithMissOrder() {
        
    }

    public virtual void DealWithProductInfo() {

    }
}
