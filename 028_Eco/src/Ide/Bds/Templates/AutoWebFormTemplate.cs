namespace $NameSpace$
{
	/// <summary>
	/// $NameSpace$ and $ClassName$ are filled by the item wizard. The class name equals the unit
	/// name, such as AutoForm1.
	/// </summary>
	public class $ClassName$ : System.Web.UI.Page
	{
	}
}
