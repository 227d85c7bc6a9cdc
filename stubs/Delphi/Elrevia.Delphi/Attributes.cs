// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi attributes (unit names, method kinds, type aliases, resource keys).
using System;

namespace Elrevia.Delphi
{
	/// <summary>The Delphi unit a class was declared in (each part of a split class may carry it).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TUnitNameAttribute : Attribute
	{
		public TUnitNameAttribute(string unitName) { UnitName = unitName; }
		public string UnitName { get; }
	}

	/// <summary>The same unit-name mark under the shorter spelling some parts use.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class UnitNameAttribute : TUnitNameAttribute
	{
		public UnitNameAttribute(string unitName) : base(unitName) { }
	}

	/// <summary>Marks an assembly as a compiled Delphi package.</summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class TPackageAttribute : Attribute
	{
	}

	/// <summary>Marks a resourcestring constant: the constant's value is the key its text is looked up by.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class TResourceKeyStringAttribute : Attribute
	{
	}

	/// <summary>Kinds of Delphi methods, in the spellings the parts use; a class method is 4.</summary>
	[Flags]
	public enum TMethodKind : uint
	{
		Function = 1,
		ClassMethod = 4,
		mkClassProcedure = 4,
	}

	/// <summary>The class-method flag under another spelling used by the parts.</summary>
	public enum TMethodImplementationFlag : uint
	{
		Class = 4,
	}

	/// <summary>The class-method flag under another spelling used by the parts.</summary>
	public enum TMethodAttributes : uint
	{
		maRegister = 4,
	}

	/// <summary>Marks a static method that stands for a Delphi class method (its first parameter is the class reference).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TMethodAttribute : Attribute
	{
		public TMethodAttribute(uint kind) { Kind = kind; }
		public TMethodAttribute(int kind) { Kind = unchecked((uint)kind); }
		public TMethodAttribute(TMethodKind kind) { Kind = (uint)kind; }
		public TMethodAttribute(TMethodImplementationFlag kind) { Kind = (uint)kind; }
		public TMethodAttribute(TMethodAttributes kind) { Kind = (uint)kind; }
		public uint Kind { get; }
	}

	/// <summary>Names the Delphi type (a class reference type) that a .NET signature element stands for.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TAliasTypeAttribute : Attribute
	{
		public TAliasTypeAttribute(Type aliasType) { AliasType = aliasType; }
		public Type AliasType { get; }
	}

	/// <summary>The element type of a Delphi set stored as an integer.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TSetElementTypeAttribute : Attribute
	{
		public TSetElementTypeAttribute(Type elementType) { ElementType = elementType; }
		public Type ElementType { get; }
	}

	/// <summary>The Delphi identifier a .NET member was renamed from.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TIdentifierAttribute : Attribute
	{
		public TIdentifierAttribute(string identifier) { Identifier = identifier; }
		public string Identifier { get; }
	}

	/// <summary>Marks a method as the handler of a window or component message id (see TObjectHelper.Dispatch).</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class MessageMethodAttribute : Attribute
	{
		public MessageMethodAttribute(int messageId) { MessageId = messageId; }
		public int MessageId { get; }
	}

	/// <summary>Marks an object value that is a Delphi Variant.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class VariantAttribute : Attribute
	{
	}

	/// <summary>Marks an object value that is a Delphi OleVariant.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class OleVariantAttribute : Attribute
	{
	}

	/// <summary>Marks an object value that is a Delphi IInterface reference.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class IInterfaceAttribute : Attribute
	{
	}
}
