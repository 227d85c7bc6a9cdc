/*
 * Collects log output in memory as a list of strings behind the ILogReceiver interface. Log,
 * LogHeader and StartLog append lines and Clear empties the list, while the progress, show, hide,
 * sync, end and interruption members accept calls but do nothing. The list is created on first
 * use, so callers may log or clear in any order without setup. The remaining members forward
 * Delphi-style object and class-reference queries to TObjectHelper.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Eco.Logging;

namespace Eco.Internal {
	using System.Security.Permissions;
	using Elrevia.Delphi;
	using Eco.Internal.Units;
	
	
	/* Eco.Internal.BoldLogHandlerSimple.TBoldSimpleLogReceiver */
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldLogHandlerSimple")]
	public partial class TBoldSimpleLogReceiver : ILogReceiver {
		/// <summary>
		/// Stays null until first access through GetLogLines; other code should reach it through
		/// the LogLines property.
		/// </summary>
		internal StringCollection logLines;
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class SimpleLogReceiverFactory : DelphiClassRef {
			internal static SimpleLogReceiverFactory Instance;
			
			public SimpleLogReceiverFactory() {
				this.FInstanceTypeHandle = typeof(TBoldSimpleLogReceiver).TypeHandle;
			}
			static SimpleLogReceiverFactory() {
				SimpleLogReceiverFactory.Instance = new TBoldSimpleLogReceiver.SimpleLogReceiverFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBoldSimpleLogReceiver).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				return new TBoldSimpleLogReceiver();
			}
		}
		
		/// <summary>
		/// Lazy creation means LogLines never returns null, even before anything has been logged.
		/// </summary>
		internal StringCollection GetLogLines() {
			if (this.logLines == null) {
				this.logLines = new StringCollection();
			}
			return this.logLines;
		}
		public System.Int32 Progress { set {
		} }
		
		/// <summary>
		/// Headers go through Log, so they end up in the same list as ordinary lines.
		/// </summary>
		public System.String LogHeader { set {
			this.Log(value, LogType.Header);
		} }
		
		public System.Int32 ProgressMax { set {
		} }
		
		protected internal void ProcessInterruption() {
		}
		
		void ILogReceiver.ProcessInterruption() {
			this.ProcessInterruption();
		}
		
		public void Clear() {
			this.LogLines.Clear();
		}
		public void Hide() {
		}
		/// <summary>
		/// The LogType is ignored, so header and normal entries look the same in the stored list,
		/// and each call adds exactly one string.
		/// </summary>
		public void Log(System.String s, LogType LogType) {
			this.LogLines.Add(s);
		}
		public void ProgressStep() {
		}
		public void Show() {
		}
		public void Sync() {
		}
		/// <summary>
		/// Appends one line built from a localized format resource, filled with a timestamp as the
		/// first argument and the session name as the second.
		/// </summary>
		public void StartLog(System.String SessionName) {
			this.LogLines.Add(BoldUtils.Format(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldCommonConst), "Elrevia.Eco.Internal.BoldCommonConst:sLogStarting"), new System.Object[] {
						BoldUtils.LongLoggableTimeStamp(),
						SessionName}));
		}
		public void EndLog() {
		}
		/// <summary>
		/// Hidden from designer property grids, since the value is a runtime list rather than a
		/// setting.
		/// </summary>
		[BrowsableAttribute(false)]
		public StringCollection LogLines {
			get {
				return this.GetLogLines();
			}
		}
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level queries take the factory as Self and cast it to DelphiClassRef, so they act
		/// on the class reference and need no receiver instance.
		/// </summary>
		[TMethodAttribute(4)]
		public static System.String ClassName(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self) {
			return TObjectHelper.ClassName((DelphiClassRef)Self);
		}
		
		[TMethodAttribute(4)]
		public static System.Boolean ClassNameIs(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self, [System.Runtime.InteropServices.InAttribute()] System.String Name) {
			return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
		}
		
		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self) {
			return TObjectHelper.ClassParent((DelphiClassRef)Self);
		}
		
		[TMethodAttribute(4)]
		public static System.Type ClassInfo(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self) {
			return TObjectHelper.ClassInfo((DelphiClassRef)Self);
		}
		
		[TMethodAttribute(4)]
		public static System.Boolean InheritsFrom(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self, DelphiClassRef AClass) {
			return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
		}
		
		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self, [System.Runtime.InteropServices.InAttribute()] System.String AName) {
			return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
		}
		
		[TMethodAttribute(4)]
		public static System.String MethodName(TBoldSimpleLogReceiver.SimpleLogReceiverFactory Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
		}
		public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()] System.String AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref Object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the BoldLogHandlerSimple unit class's static initialization before this type is
		/// first used.
		/// </summary>
		static TBoldSimpleLogReceiver() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldLogHandlerSimple).TypeHandle);
		}
		/// <summary>
		/// Does nothing at construction, because the line list is created on demand.
		/// </summary>
		public TBoldSimpleLogReceiver() {
		}
	}
}
