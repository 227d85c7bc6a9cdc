/*
 * Gives callers the default logger through ILoggerAccess: DefaultLogger asks
 * BoldLogHandler.BoldLog for it on each read and keeps no copy. The static constructor runs
 * BoldLogHandler's class constructor first, so that type is initialised before any member here is
 * used. The other members hand this object to TObjectHelper for freeing, class queries, field
 * lookup and message dispatch. Warning 1591, missing XML documentation on public members, is
 * turned off for the file.
 */
#pragma warning disable 1591

namespace Eco.Internal
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Eco.Logging;

	[global::Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldLogHandler")]
	public partial class TBoldLoggerAccess : global::Eco.Logging.ILoggerAccess
	{
		/// <summary>
		/// Nothing is cached here, so each read returns whatever BoldLog returns at that moment.
		/// </summary>
		public global::Eco.Logging.ILogger DefaultLogger
		{
			get
			{
			global::Eco.Logging.ILogger result;
			result = global::Eco.Internal.Units.BoldLogHandler.BoldLog(  );
			return result;
			}
		}

		public void Free()
		{
			global::Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.DelphiClassRef))]
		public global::Elrevia.Delphi.DelphiClassRef ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static class-query methods take the object as Self rather than using this, and
		/// return TObjectHelper's answer unchanged.
		/// </summary>
		[global::Elrevia.Delphi.TMethod(4)]
		public static string ClassName(LoggerAccessPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static bool ClassNameIs(LoggerAccessPrototype Self, [global::System.Runtime.InteropServices.InAttribute()]string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.DelphiClassRef))]
		public static global::Elrevia.Delphi.DelphiClassRef ClassParent(LoggerAccessPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static global::System.Type ClassInfo(LoggerAccessPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static bool InheritsFrom(
				LoggerAccessPrototype Self,
				global::Elrevia.Delphi.DelphiClassRef AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static MemberInfo MethodAddress(LoggerAccessPrototype Self, [global::System.Runtime.InteropServices.InAttribute()]string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static string MethodName(LoggerAccessPrototype Self, MemberInfo ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()]string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// RunClassConstructor runs BoldLogHandler's static constructor only if it has not run yet,
		/// so reaching it again does nothing more.
		/// </summary>
		static TBoldLoggerAccess()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
							typeof(global::Eco.Internal.Units.BoldLogHandler).TypeHandle );
		}

		/// <summary>
		/// Does no setup of its own.
		/// </summary>
		public TBoldLoggerAccess()
		{
			
		}
	}
}
