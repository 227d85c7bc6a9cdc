namespace $NameSpace$
{
	/// <summary>
	/// The item wizard fills $ClassName$ with the unit name, such as WebService1.
	/// </summary>
	public class $ClassName$ : System.Web.Services.WebService
	{
	}
}
