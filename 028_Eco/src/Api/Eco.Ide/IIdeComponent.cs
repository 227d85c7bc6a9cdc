namespace Eco.Ide
{
	/// <summary>A component on a form open in the IDE, as the IDE integration sees it: its type name,
	/// its name, its properties by name and the components it owns.</summary>
	public interface IIdeComponent
	{
		int ComponentCount { get; }
		IIdeComponent GetComponent(int index);
		object GetPropValueByName(string name);
		string Typename { get; }
		string Name { get; }
	}
}
