/*
 * Pairs a name with a TMoldClass and orders instances by that name through IComparable, so lists
 * of them can be sorted by name. The name is fixed at construction and kept apart from the mold
 * class, so sorting never reads the class itself. Name and MoldClass are read-only views of the
 * two fields. The other members forward to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.Internal;

namespace Eco
{
	internal partial class NamedMoldClass : IComparable
	{
		internal string className;
		internal TMoldClass moldClass;
		/// <summary>
		/// The name given here is the one sorting uses; nothing checks that it matches moldClass's
		/// own name.
		/// </summary>
		public NamedMoldClass(string name, TMoldClass moldClass)
		{
			className = name;
			this.moldClass = moldClass;
		}
		
		/// <summary>
		/// Compares this name with the other's name using string.CompareTo, so "Alpha" against
		/// "Beta" gives a negative result. The argument must be a NamedMoldClass: for any other
		/// object or null, the as-cast yields null and reading Name throws.
		/// </summary>
		public int CompareTo(object o)
		{
			return className.CompareTo((o as NamedMoldClass).Name);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(NamedClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(NamedClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(NamedClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static Type ClassInfo(NamedClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(NamedClassRef Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(NamedClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(NamedClassRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public string Name
		{
			get
			{
				return className;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public TMoldClass MoldClass
		{
			get
			{
				return moldClass;
			}
		}
		
		/// <summary>
		/// Forces the type initializer of Eco.Units.ModelValidator to run before this class is
		/// first used.
		/// </summary>
		static NamedMoldClass()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Units.ModelValidator).TypeHandle);
		}
	}
}
