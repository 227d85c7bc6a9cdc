// Stand-in for the `vjslib` runtime's com.ms.vjsharp.cor metadata attributes.
using System;

namespace com.ms.vjsharp.cor
{
	/// <summary>The Java access and modifier flags of a member, and the values the compiler writes into it: the Java modifiers and its own marks.</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	public sealed class JavaFlags : Attribute
	{
		public JavaFlags(int flags) { Flags = flags; }
		public int Flags { get; }

		public const int PUBLIC = 0x1;
		public const int PRIVATEMASK = 0x2;
		public const int PROTECTED = 0x4;
		/// <summary>A member that Java gave package or protected access.</summary>
		public const int PACKAGEORPROTECTED = 0x4;
		public const int STATIC = 0x8;
		/// <summary>A class declared inside another.</summary>
		public const int INNERCLASS = 0x20;
		/// <summary>A member the compiler made up (field initialisers, outer-instance access).</summary>
		public const int SYNTHETIC = 0x8000;
		/// <summary>A member whose .NET name differs from its Java name.</summary>
		public const int MANGLED = 0x10000;
	}

	/// <summary>The checked exceptions a member declares, as "count;name;name;".</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	public sealed class JavaThrownExceptions : Attribute
	{
		public JavaThrownExceptions(string exceptions) { Exceptions = exceptions; }
		public JavaThrownExceptions(params string[] exceptions) { Exceptions = string.Concat(exceptions); }
		public string Exceptions { get; }
	}

	/// <summary>The Java interfaces a type implements, as "count;name;name;".</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	public sealed class JavaInterfaces : Attribute
	{
		public JavaInterfaces(string interfaces) { Interfaces = interfaces; }
		public JavaInterfaces(params string[] interfaces) { Interfaces = string.Concat(interfaces); }
		public string Interfaces { get; }
	}

	/// <summary>Marks a type that was a Java interface.</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	public sealed class JavaInterface : Attribute
	{
	}

	/// <summary>Marks a class that was declared inside another Java class.</summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	public sealed class InnerAttribute : Attribute
	{
	}

	/// <summary>The holder of class-level constants the compiler refers to; the code only names it.</summary>
	public sealed class ClassConstants
	{
		private ClassConstants() { }
	}
}
