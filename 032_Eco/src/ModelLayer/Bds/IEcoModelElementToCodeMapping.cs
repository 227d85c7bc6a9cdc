/*
 * Exposes a CodeDom attribute collection and an array of implicit tagged values.
 */
using System.CodeDom;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
	public interface IEcoModelElementToCodeMapping
	{
		CodeAttributeDeclarationCollection CustomAttributes { get; }
		ITaggedValue[] ImplicitTaggedValues { get; }
	}
}
