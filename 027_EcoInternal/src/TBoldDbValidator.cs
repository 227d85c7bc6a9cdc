/*
 * Base for database validators: it holds the database, the system mapper and a list of remedy
 * lines, and it runs a subclass's Validate inside Execute. Validate reports problems by adding
 * lines to Remedy, and Execute logs them and returns true only when none were added. Log output
 * passes through a conditional trace switch, and the region at the end forwards
 * class-identification calls to TObjectHelper.
 */
namespace Eco.Internal
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using Eco.Internal.Units;
    using Eco.Logging;
    using Eco.Persistence.Connection;
    using Eco.Persistence.ORMapping;
    using Eco.Support;

    #region TBoldDbValidator
	[Elrevia.Delphi.TUnitName("Eco.Internal.BoldDbValidator")]
    public abstract partial class TBoldDbValidator
    {
		private TBoldSystemPersistenceMapper fSystemMapper;
        
		/// <summary>
		/// Suggested fixes collected by Validate; its count decides Execute's result.
		/// </summary>
		private StringCollection fRemedy;
        
		private IDatabase fDatabase;
        
        /// <summary>
        /// Subclasses add a Remedy line for each problem they find; an exception thrown here is
        /// caught by Execute.
        /// </summary>
        protected abstract void Validate();
        
        private TBoldSystemPersistenceMapper GetSystemSQLMapper()
        {
            return fSystemMapper;
        }

		/// <summary>
		/// Writes message only when the LogValidation switch enables it, under the "Eco.Validation"
		/// category; Self is not used.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
        protected static void ValidationLog(DbValidatorFactory Self, string message)
        {
            EcoSupport.TraceLogConditional(EcoLogSwitches.LogValidation, message, "Eco.Validation");
        }
        
        protected TBoldSystemPersistenceMapper SystemSQLMapper
        {
            get
            {
                return GetSystemSQLMapper();
            }
        }
        
        protected IDatabase DataBase
        {
            get
            {
                return fDatabase;
            }
        }
        
        /// <summary>
        /// Both arguments are required, and a null one throws ArgumentNullException before any
        /// field is set. Remedy starts empty.
        /// </summary>
        public TBoldDbValidator(IDatabase Database, TBoldSystemPersistenceMapper Mapper)
        {
            if (Database == null)
                throw (new ArgumentNullException("Database"));
            if (Mapper == null)
                throw (new ArgumentNullException("Mapper"));
            fDatabase = Database;
            fSystemMapper = Mapper;
            fRemedy = new StringCollection();
        }
        
        /// <summary>
        /// Runs Validate and returns true only if Remedy is empty afterwards. If an exception
        /// occurs, it is logged with its full text and the result stays false. The separator line
        /// is written on every path that returns.
        /// </summary>
        public bool Execute()
        {
            ValidationLog(ClassType() as DbValidatorFactory, BoldPMConsts.sLogDatabaseValidation);
            bool Result = false;
            try
            {
                Validate();
                if (Remedy.Count != 0)
                {
                    ValidationLog(ClassType() as DbValidatorFactory, BoldPMConsts.sLogInconsistenciesFound);
                    // Remedy lines are logged one indent level below the inconsistencies heading.
                    Trace.Indent();
                    for (int i = 0,loopTo = Remedy.Count - 1; i <= loopTo; i++)
                        ValidationLog(ClassType() as DbValidatorFactory, Remedy[i]);
                    Trace.Unindent();
                }
                Result = Remedy.Count == 0;
            }
            catch (Exception E)
            {
                ValidationLog(ClassType() as DbValidatorFactory, string.Format(CultureInfo.InvariantCulture, BoldPMConsts.sLogValidationFailed, E.ToString()));
            }
            ValidationLog(ClassType() as DbValidatorFactory, EcoTraceCategories.Separator);
            return Result;
        }
        
		/// <summary>
		/// Hidden from property browsers. The same collection is returned every time, so subclasses
		/// add to it directly.
		/// </summary>
		[Browsable(false)]
        public System.Collections.Specialized.StringCollection Remedy
        {
            get
            {
                return fRemedy;
            }
        }

		
	#region Runtime type identification
		/// <summary>
		/// Each member in this region forwards to TObjectHelper, passing this instance or the given
		/// Self.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return : Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.DelphiClassType))]
		public Elrevia.Delphi.DelphiClassType ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(DbValidatorFactory Self) 
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(DbValidatorFactory Self, [In]string Name) 
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		[return : Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.DelphiClassType))]
		public static Elrevia.Delphi.DelphiClassType ClassParent(DbValidatorFactory Self) 
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(DbValidatorFactory Self) 
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(DbValidatorFactory Self, Elrevia.Delphi.DelphiClassType AClass) 
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(DbValidatorFactory Self, [In]string AName) 
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(DbValidatorFactory Self, System.Reflection.MemberInfo ACode) 
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	#endregion
    }
    #endregion
}
