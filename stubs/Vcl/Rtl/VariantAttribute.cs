// Stand-in for the VCL.NET runtime's Variant marker attribute (Elrevia.Vcl.Variant): marks an object value that is a Delphi Variant.
using System;

namespace Elrevia.Vcl
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class VariantAttribute : Attribute
	{
	}
}
