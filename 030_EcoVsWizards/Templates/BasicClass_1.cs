using Eco.UmlCodeAttributes;

namespace $rootnamespace$
{
	/// <summary>The model's first class.</summary>
	[UmlElement]
	public class $safeitemname$
	{
		[UmlElement]
		public string Attribute_1 { get; set; }
	}
}
