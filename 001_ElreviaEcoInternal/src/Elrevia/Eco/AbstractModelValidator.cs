/*
 * Collects validation messages about a mold model as plain strings in a StringCollection that
 * callers read through Violations. AddError, AddHint and AddWarning all build a message the same
 * way: they look up a message format and a severity label, format the caller's description with
 * its arguments, and hand the combined text to RecordViolation. RecordViolation then prefixes a
 * tag naming the element and appends the result. The collection is created once in the
 * constructor, and ClearViolations empties that same instance. The remaining members forward to
 * TObjectHelper.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.Internal;
using Eco.Internal.Units;
using Eco.Persistence.Configuration;

namespace Eco
{
	[TUnitName("Elrevia.Eco.AbstractModelValidator")]
	public partial class AbstractModelValidator
	{
		/// <summary>
		/// Null when the constructor's second argument is left at its default, so readers of
		/// SQLDataBaseConfig must allow for null.
		/// </summary>
		internal SqlDatabaseConfig sqlDatabaseConfig;
		internal TMoldModel umlModel;
		/// <summary>
		/// Created once and never replaced; Violations hands out this same instance, so additions
		/// and clears are visible to every holder.
		/// </summary>
		internal StringCollection violations;
		public AbstractModelValidator(TMoldModel UMLModel, [DefaultParameterValue(null)] SqlDatabaseConfig SQLDataBaseConfig)
		{
			sqlDatabaseConfig = SQLDataBaseConfig;
			umlModel = UMLModel;
			violations = new StringCollection();
		}
		
		
		/// <summary>
		/// Prefixes the message with a tag naming the element and appends it. For example, a member
		/// Age of class Person with message "m" gives "Person.Age: m", and a null element gives ":
		/// m".
		/// </summary>
		internal void RecordViolation(string message, TMoldElement element)
		{
			TMoldMember member;
			string tag;
			// The member test comes first so that members are tagged with their owning class, not
			// just their own name.
			if ((element as object) is TMoldMember)
			{
				member = (TMoldMember)(element as object);
				// A member whose MoldClass is null makes this line throw, so members passed here
				// need an owning class.
				tag = string.Concat(member.MoldClass.Name, ".", member.Name);
			}
			else
			{
				if (element != null)
				{
					tag = element.Name;
				}
				else
				{
					tag = "";
				}
			}
			Violations.Add(string.Concat(tag, ": ", message));
		}
		
		
		protected internal SqlDatabaseConfig SQLDataBaseConfig
		{
			get
			{
				return sqlDatabaseConfig;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public TMoldModel UMLModel
		{
			get
			{
				return umlModel;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public StringCollection Violations
		{
			get
			{
				return violations;
			}
		}
		
		/// <summary>
		/// The description is a lookup key, not display text: its looked-up value is formatted with
		/// args. The sValidationMessage format then receives two arguments, the error label at
		/// index 0 and that formatted description at index 1.
		/// </summary>
		protected internal void AddError(string description, object[] args, TMoldElement element)
		{
			string messageFormat;
			object[] messageArgs;
			messageFormat = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), "Elrevia.Eco.Internal.BoldMoldConsts:sValidationMessage");
			messageArgs = new object[2];
			messageArgs[0] = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), "Elrevia.Eco.Internal.BoldMoldConsts:sValidationError");
			messageArgs[1] = BoldUtils.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), description), args);
			RecordViolation(BoldUtils.Format(messageFormat, messageArgs), element);
		}
		
		/// <summary>
		/// Same steps as AddError, with the hint label at index 0.
		/// </summary>
		protected internal void AddHint(string description, object[] args, TMoldElement element)
		{
			string messageFormat;
			object[] messageArgs;
			messageFormat = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), "Elrevia.Eco.Internal.BoldMoldConsts:sValidationMessage");
			messageArgs = new object[2];
			messageArgs[0] = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), "Elrevia.Eco.Internal.BoldMoldConsts:sValidationHint");
			messageArgs[1] = BoldUtils.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), description), args);
			RecordViolation(BoldUtils.Format(messageFormat, messageArgs), element);
		}
		
		/// <summary>
		/// Same steps as AddError, with the warning label at index 0.
		/// </summary>
		protected internal void AddWarning(string description, object[] args, TMoldElement element)
		{
			string messageFormat;
			object[] messageArgs;
			messageFormat = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), "Elrevia.Eco.Internal.BoldMoldConsts:sValidationMessage");
			messageArgs = new object[2];
			messageArgs[0] = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), "Elrevia.Eco.Internal.BoldMoldConsts:sValidationWarning");
			messageArgs[1] = BoldUtils.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldMoldConsts), description), args);
			RecordViolation(BoldUtils.Format(messageFormat, messageArgs), element);
		}
		
		/// <summary>
		/// Empties the shared collection in place, so a reference obtained earlier from Violations
		/// also becomes empty.
		/// </summary>
		protected internal void ClearViolations()
		{
			Violations.Clear();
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
		
		/// <summary>
		/// These static helpers take the prototype as Self and forward it unchanged to
		/// TObjectHelper.
		/// </summary>
		public static string ClassName(AbstractModelValidatorPrototype Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(AbstractModelValidatorPrototype Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(AbstractModelValidatorPrototype Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static Type ClassInfo(AbstractModelValidatorPrototype Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(AbstractModelValidatorPrototype Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(AbstractModelValidatorPrototype Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(AbstractModelValidatorPrototype Self, MemberInfo ACode)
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
		
		/// <summary>
		/// Forces the type initializer of Eco.Units.AbstractModelValidator to run before this class
		/// is first used.
		/// </summary>
		static AbstractModelValidator()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Units.AbstractModelValidator).TypeHandle);
		}
	}
}
