/// <summary>
/// Nullable status plus a bool support flag, which is false unless set.
/// </summary>
public class ResponseSmsSupport
{
	public int? status
	{
		get;
		set;
	}

	public bool support
	{
		get;
		set;
	}
}
