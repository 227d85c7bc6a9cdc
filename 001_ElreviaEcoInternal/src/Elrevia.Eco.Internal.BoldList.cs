using System;
using System.Collections;

using Elrevia.Eco.Utils;
using Elrevia.Eco.Ocl;
using Elrevia.Eco.Streams;
using Elrevia.Eco.DataRepresentation;
using Elrevia.Eco.ObjectRepresentation;
using Elrevia.Eco.PersistenceMapper;
using Elrevia.Eco.PersistenceMapperRdb;
using Elrevia.Eco.Subscription;
using Elrevia.Eco.UmlRt;

namespace Elrevia.Eco.Internal {

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
public class TBoldObjectList : TBoldMember {
		internal TBoldListController listController;
		public Elrevia.Eco.ObjectRepresentation.IObject GetByQualifierAndSubscribe(
			Elrevia.Eco.ObjectRepresentation.IElement[] MemberList,
			Elrevia.Eco.Subscription.SubscriberPair SubscriberBlock,
			Elrevia.Eco.Internal.TBoldObject OwningObject
			) {
			Elrevia.Eco.ObjectRepresentation.IObject result;
			result = this.MarkDirty().GetLocatorByQualifiersAndSubscribe(MemberList, SubscriberBlock, OwningObject);
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal new TBoldListController GetRTInfo() {
			TBoldListController ecoVar0;
			ecoVar0 = this.listController;
			return ecoVar0;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetListController(Elrevia.Eco.Internal.TBoldListController value) {
			this.listController = value;
		}

		internal Elrevia.Eco.Internal.TBoldRoleRTInfo GetRoleRTInfo() {
			Elrevia.Eco.Internal.TBoldRoleRTInfo result;
			// This is null when the member's runtime info is not role info.
			result = this.BoldMemberRTInfo as TBoldRoleRTInfo;
			return result;
		}

		/// <summary>
		/// The contents are brought current before the locator at Index is looked up, so the index
		/// refers to up-to-date contents.
		/// </summary>
		internal Elrevia.Eco.Internal.CoreGate.IDefaultCacheLocatorInternal IsStoredOrFlagged(Elrevia.Eco.Internal.TBoldObject Value, int Index) {
			Elrevia.Eco.Internal.CoreGate.IDefaultCacheLocatorInternal result;
			this.EnsureContentsCurrent(Value);
			result = this.MarkDirty().GetLocator(Index, Value);
			return result;
		}

		internal Elrevia.Eco.Internal.TBoldAbstractObjectListController GetObjectListController() {
			Elrevia.Eco.Internal.TBoldAbstractObjectListController result;
			result = this.GetRTInfo() as TBoldAbstractObjectListController;
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal new Elrevia.Eco.Internal.TBoldAbstractObjectListController MarkDirty() {
			Elrevia.Eco.Internal.TBoldAbstractObjectListController ecoVar0;
			ecoVar0 = this.GetObjectListController();
			return ecoVar0;
		}

		/// <summary>
		/// The base initialization runs before the controller is chosen. Until this runs,
		/// listController is null and every call through MarkDirty or GetRTInfo fails.
		/// </summary>
		protected internal override void InitializeMember(Elrevia.Eco.Internal.TBoldObject OwningObject) {
			base.InitializeMember(OwningObject);
			// Link-class ends are tested first, so they get the link-object controller even when
			// IsIndirect is also true.
			if (this.BoldRoleRTInfo.AssociationEndKind == Elrevia.Eco.UmlRt.AssociationEndKind.aekLinkClass)
				this.SetListController(new Elrevia.Eco.Internal.TBoldLinkObjectListController(this));
			else
				if (this.BoldRoleRTInfo.IsIndirect) 
					this.SetListController(new Elrevia.Eco.Internal.TBoldIndirectMultiLinkController(this));
				else
					this.SetListController(new Elrevia.Eco.Internal.TBoldDirectMultiLinkController(this));
		}

		protected internal override Elrevia.Eco.DataRepresentation.IBoldValue GetProxyObject(Elrevia.Eco.Internal.TBoldObject OwningObject, Elrevia.Eco.Internal.TBoldDomainElementProxyMode Mode) {
			Elrevia.Eco.DataRepresentation.IBoldValue result;
			result = this.MarkDirty().GetProxyObject(OwningObject, Mode);
			return result;
		}
		protected internal override void FreeContent() {
		//Not allowed
		}

		/// <summary>
		/// The cache may not overwrite a multilink's current value. Any attempt throws.
		/// </summary>
		protected internal override void SetCurrentValue_cache(Elrevia.Eco.Internal.TBoldObject OwningObject, object value) {
			throw new System.Exception();
		}

		/// <summary>
		/// A new adapter is built on every call. Callers get a fresh view over the list each time,
		/// not a stored copy.
		/// </summary>
		protected internal override object GetCurrentValue_cache(Elrevia.Eco.Internal.TBoldObject OwningObject) {
			object result;
			result = new Elrevia.Eco.Internal.CacheMultilinkAdapter(OwningObject, this);
			return result;
		}

		protected internal override void SetBoxedContent(Elrevia.Eco.Internal.TBoldObject OwningObject, object Value) {
			this.MarkDirty().SetBoxedContent(Value, OwningObject);
		}

		protected internal override void SetCurrentAndFetchedValue(object Value, Elrevia.Eco.Internal.TBoldObject OwningObject) {
			this.MarkDirty().SetCurrentAndFetchedValue(Value, OwningObject);
		}

		/// <summary>
		/// Fetched values are likewise read-only through the cache.
		/// </summary>
		protected internal override void SetFetchedValue(Elrevia.Eco.Internal.TBoldObject OwningObject, object Value) {
			throw new System.Exception("Multilinks are not modifiable in ICache");
		}

		/// <summary>
		/// Returns the originally fetched ends as objects. A link-class end has no id list of its
		/// own, so it reads the main association end's old value and takes List1. A plain end takes
		/// List from a direct end or List2 from an indirect one. Any other value type makes the
		/// cast throw.
		/// </summary>
		protected internal override object GetFetchedValue(Elrevia.Eco.Internal.TBoldObject OwningObject) {
			object result;
			DataRepresentation.ObjectIdList TempList;
			DataRepresentation.IBoldValue TempValue;
			int TempList_Count;
			int TempList_AssignCounter;
			if (AssociationEnd.AssociationEndKind == Elrevia.Eco.UmlRt.AssociationEndKind.aekLinkClass) {
				TempValue = OwningObject.get_BoldMembers(((Elrevia.Eco.UmlRt.IEcoStructuralFeature)AssociationEnd.EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd).IndexInAllStructuralFeatures).GetOldBoxedValue(OwningObject);
				TempList = ((Elrevia.Eco.DataRepresentation.IndirectMultiAssociationEnd)TempValue).List1;
			}
			else {
				TempValue = this.GetOldBoxedValue(OwningObject);
				if (TempValue is Elrevia.Eco.DataRepresentation.MultiAssociationEnd)
					TempList = ((Elrevia.Eco.DataRepresentation.MultiAssociationEnd)TempValue).List;
				else
					TempList = ((Elrevia.Eco.DataRepresentation.IndirectMultiAssociationEnd)TempValue).List2;
			}
			IList ResultList;
			ResultList = new System.Collections.ArrayList();
			// Each id is resolved through BoldSystem into a new ArrayList. An empty id list gives
			// an empty list.
			for (TempList_Count = 0, TempList_AssignCounter = TempList.Count - 1; TempList_Count <= TempList_AssignCounter; TempList_Count++)
				ResultList.Add(OwningObject.BoldSystem[TempList[TempList_Count]]);
			result = ResultList;
			return result;
		}

		public override object GetBoxedContent(Elrevia.Eco.Internal.TBoldObject OwningObject) {
			object result;
			result = this.MarkDirty().GetBoxedContent(OwningObject);
			return result;
		}
		/// <summary>
		/// The contents are brought current before counting, for the same reason as the index
		/// lookup.
		/// </summary>
		public int GetCount(Elrevia.Eco.Internal.TBoldObject OwningObject) {
			int result;
			this.EnsureContentsCurrent(OwningObject);
			result = this.GetRTInfo().GetCount(OwningObject);
			return result;
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Eco.Internal.TBoldRoleRTInfo BoldRoleRTInfo {
			get {
				Elrevia.Eco.Internal.TBoldRoleRTInfo result;
				result = this.GetRoleRTInfo();
				return result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Eco.UmlRt.IAssociationEnd AssociationEnd {
			get {
				Elrevia.Eco.UmlRt.IAssociationEnd result;
				result = this.BoldRoleRTInfo;
				return result;
			}
		}

		/// <summary>
		/// This returns the same field as GetRTInfo, typed as the base controller.
		/// </summary>
		public Elrevia.Eco.Internal.TBoldAbstractController GetController() {
			Elrevia.Eco.Internal.TBoldAbstractController result;
			result = this.listController;
			return result;
		}
		/* unit initialization: */
		static TBoldObjectList() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Eco.Internal.Units.BoldSystem).TypeHandle); }

		public TBoldObjectList(Elrevia.Eco.Internal.TBoldObject OwningObject, Elrevia.Eco.Internal.TBoldMemberRTInfo MemberRTInfo):base(OwningObject, MemberRTInfo) {
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
public abstract class TBoldListController : TBoldAbstractController {
		internal TBoldObjectList owningList;
		protected internal override Elrevia.Eco.Internal.TBoldMember GetOwningMember() {
			Elrevia.Eco.Internal.TBoldMember result;
			result = this.OwningList;
			return result;
		}

		protected internal Elrevia.Eco.Internal.TBoldObjectList OwningList {
			get {
				Elrevia.Eco.Internal.TBoldObjectList result;
				result = this.owningList;
				return result;
			}
		}

		public abstract int GetCount(Elrevia.Eco.Internal.TBoldObject OwningObject);
		/* unit initialization: */
		static TBoldListController() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Eco.Internal.Units.BoldSystem).TypeHandle); }

		public TBoldListController(Elrevia.Eco.Internal.TBoldObjectList OwningList) {
			this.owningList = OwningList;
		}
	}
}
