/*
 * Abstract base for persistence handlers. It implements IPersistenceHandler by declaring the
 * fetch, update, timestamp and sync operations as abstract members for subclasses, and it keeps
 * only a reference to the owning TBoldSystem through the System property. TimeStampOfLatestUpdate
 * reads through the protected GetTimeStampOfLatestUpdate, so subclasses supply that value. The
 * remaining members are TObject-style class and instance helpers that forward to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Eco.Cache;
using Eco.DataRepresentation;
using Eco.ObjectRepresentation;
using Eco.Framework;
using Eco.Persistence;
using Eco.UmlRt;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal {
	[TUnitName("Elrevia.Eco.Internal.BoldSystem")]
	public abstract partial class TBoldAbstractSystemPersistenceHandler : IPersistenceHandler {
		/// <summary>
		/// Read and written only through the System property; this class never assigns it itself,
		/// so it stays null until a caller sets System.
		/// </summary>
		private TBoldSystem boldSystem;
		protected internal abstract int GetTimeStampOfLatestUpdate();
		public abstract void FetchLinksWithObjects(Locator[] objects, string LinkName);
		public abstract bool EnsureEnclosure(ObjectIdList ObjectList, bool ValidateOnly);
		public abstract ObjectIdList FetchClass(IClass UmlClass, int Time);
		public abstract IObjectList GetAllWithCondition(AbstractCondition Condition);
		public abstract void UpdateDatabaseWithList(IObjectList ObjectList);
		/// <summary>
		/// GetTimeForTimestamp and GetTimestampForTime convert between version numbers and clock
		/// times in opposite directions.
		/// </summary>
		public abstract DateTime GetTimeForTimestamp(int Timestamp);
		public abstract int GetTimestampForTime(DateTime ClockTime);
		[Browsable(false)]
		public abstract bool Persistent {
			get;
		}
		[Browsable(false)]
		public abstract bool SupportsSync {
			get;
		}
		public abstract void RetrieveChanges();
		/// <summary>
		/// The Fetch overloads take several locators with int member indexes, several locators, one
		/// locator, or one locator with a single structural feature.
		/// </summary>
		public abstract void Fetch(Locator[] objects, params int[] members);
		public abstract void Fetch(params Locator[] objects);
		public abstract void Fetch(Locator obj);
		public abstract void Fetch(Locator obj, IStructuralFeature feature);
		[Browsable(false)]
		public int TimeStampOfLatestUpdate {
			get {
				// Each read calls the abstract getter again; nothing is cached here.
				return this.GetTimeStampOfLatestUpdate();
			}
		}
		[Browsable(false)]
		public TBoldSystem System {
			get {
				return this.boldSystem;
			}
			set {
				this.boldSystem = value;
			}
		}
		public void Free() {
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType() {
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4)]
		public static string ClassName(TBoldAbstractSystemPersistenceHandler.ClassReference Self) {
			return TObjectHelper.ClassName((DelphiClassRef)Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(TBoldAbstractSystemPersistenceHandler.ClassReference Self, [In] string Name) {
			return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TBoldAbstractSystemPersistenceHandler.ClassReference Self) {
			return TObjectHelper.ClassParent((DelphiClassRef)Self);
		}
		[TMethod(4)]
		public static Type ClassInfo(TBoldAbstractSystemPersistenceHandler.ClassReference Self) {
			return TObjectHelper.ClassInfo((DelphiClassRef)Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(TBoldAbstractSystemPersistenceHandler.ClassReference Self, DelphiClassRef AClass) {
			return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
		}
		[TMethod(4)]
		public static MemberInfo MethodAddress(TBoldAbstractSystemPersistenceHandler.ClassReference Self, [In] string AName) {
			return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
		}
		[TMethod(4)]
		public static string MethodName(TBoldAbstractSystemPersistenceHandler.ClassReference Self, MemberInfo ACode) {
			return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
		}
		/// <summary>
		/// FieldAddress and Dispatch are the instance counterparts and pass this to TObjectHelper;
		/// Dispatch takes Message by ref, so the call may replace it.
		/// </summary>
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TBoldAbstractSystemPersistenceHandler() {
			// Forces the BoldSystem unit's class constructor to run before this type is first
			// used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
		}
	}
}
