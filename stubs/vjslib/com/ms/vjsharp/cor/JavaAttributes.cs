// Stand-in for the J# runtime's com.ms.vjsharp.cor metadata attributes (vjslib).
using System;

namespace com.ms.vjsharp.cor
{
	/// <summary>The Java access and modifier flags of a member.</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false)]
	public sealed class JavaFlagsAttribute : Attribute
	{
		public JavaFlagsAttribute(int flags) { Flags = flags; }
		public int Flags { get; }
	}

	/// <summary>The checked exceptions a member declares, as "count;name;name;".</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false)]
	public sealed class JavaThrownExceptionsAttribute : Attribute
	{
		public JavaThrownExceptionsAttribute(string exceptions) { Exceptions = exceptions; }
		public string Exceptions { get; }
	}

	/// <summary>The Java interfaces a type implements, as "count;name;name;".</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false)]
	public sealed class JavaInterfacesAttribute : Attribute
	{
		public JavaInterfacesAttribute(string interfaces) { Interfaces = interfaces; }
		public string Interfaces { get; }
	}
}
