using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
	/// <summary>A tag and its value taken from a model element, as the code mappings compare them with the tagged values in code.</summary>
	internal class XTaggedValueImpl : ITaggedValue
	{
		private readonly string tag;
		private readonly string value;

		public XTaggedValueImpl(string tag, string value)
		{
			this.tag = tag;
			this.value = value == null ? string.Empty : value;
		}

		public string Tag { get { return tag; } }
		public string Value { get { return value; } }
	}
}
