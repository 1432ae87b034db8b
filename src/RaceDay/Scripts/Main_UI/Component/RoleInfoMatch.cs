/// <summary>
/// Role whose Name is whatever SetName last stored, not a localized string.
/// </summary>
public class RoleInfoMatch : RoleInfo
{
	private string name;

	public override string Name
	{
		get
		{
			return this.name;
		}
	}

	public void SetName(string n)
	{
		this.name = n;
	}
}
