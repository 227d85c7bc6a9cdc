/*
 * Holds one named, typed SQL query parameter. The name and the field type are fixed in the
 * constructor, and the value can be set at any time. The remaining members forward lifetime and
 * class-inspection calls to TObjectHelper.
 */
using Eco.Interfaces;

using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Eco.Services;

namespace Eco.Internal
{
	using Eco.Persistence;
	using Eco.Persistence.Connection;
	using Eco.Exceptions;
  	using Eco.Persistence.ORMapping;

	// TBoldSqlQueryParameter encapsules a parameter for an SQLQuery
	// FieldType is the type for the field that the parameter if for
	public partial class TBoldSqlQueryParameter
	{
		private String fName;
		/// <summary>
		/// Starts as null and is returned exactly as stored; this class does no conversion against
		/// fFieldType.
		/// </summary>
		private object fValue;

		/// <summary>
		/// DbType of the field the parameter is meant for; it has no setter, so it cannot change
		/// after construction.
		/// </summary>
		private DbType fFieldType;

		public TBoldSqlQueryParameter ( String Name, DbType FieldType )
		{
			fName = Name;
			fFieldType = FieldType;
		}

		[Browsable(false)]
		public object Value
		{
			get
			{
				object result =
					fValue;
				return result;
			}
			set
			{
				fValue = value;
			}
		}

		[Browsable(false)]
		public String Name
		{
			get
			{
				String result =
					fName;
				return result;
			}
		}

		[Browsable(false)]
		public DbType FieldType
		{
			get
			{
				DbType result =
					fFieldType;
				return result;
			}
		}

		public void Free ( )
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(DelphiClassType))]
		public DelphiClassType ClassType ( )
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static members take a QueryParameterFactory as Self rather than an instance of this
		/// class, and hand it straight to TObjectHelper.
		/// </summary>
		public static string ClassName ( QueryParameterFactory Self )
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs ( QueryParameterFactory Self, [In]string Name )
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(DelphiClassType))]
		public static DelphiClassType ClassParent ( QueryParameterFactory Self )
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo ( QueryParameterFactory Self )
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom ( QueryParameterFactory Self, DelphiClassType AClass )
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress ( QueryParameterFactory Self, [In]string AName )
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName ( QueryParameterFactory Self, MemberInfo ACode )
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress ( [In]string AName )
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch ( ref object Message )
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

}
