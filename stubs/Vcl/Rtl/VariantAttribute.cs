// Stand-in for the `Elrevia.Vcl` runtime's Variant marker attribute (Elrevia.Vcl.Variant): marks an object value that is a runtime Variant.
using System;

namespace Elrevia.Vcl
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class VariantAttribute : Attribute
	{
	}
}
