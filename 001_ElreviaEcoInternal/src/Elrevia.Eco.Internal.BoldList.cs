using System;
using System.Collections;

using Eco.DataRepresentation;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Internal {

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
public class TBoldObjectList : TBoldMember {
		/// <summary>
		/// The controller that does the real work for this list; it stays null until
		/// InitializeMember assigns it, and most content operations below forward to it.
		/// </summary>
		internal TBoldListController listController;
		public Eco.ObjectRepresentation.IObject GetByQualifierAndSubscribe(
			Eco.ObjectRepresentation.IElement[] MemberList,
			Eco.Subscription.SubscriberPair SubscriberBlock,
			Eco.Internal.TBoldObject OwningObject
			) {
			// MarkDirty only hands back the list controller, so this lookup is answered entirely
			// by the controller.
			return this.MarkDirty().GetLocatorByQualifiersAndSubscribe(MemberList, SubscriberBlock, OwningObject);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal new TBoldListController GetRTInfo() {
			return this.listController;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetListController(Eco.Internal.TBoldListController value) {
			this.listController = value;
		}

		internal Eco.Internal.TBoldRoleRTInfo GetRoleRTInfo() {
			// The as cast gives null when the member's runtime info is not role information.
			return this.BoldMemberRTInfo as TBoldRoleRTInfo;
		}

		internal Eco.Internal.CoreGate.IDefaultCacheLocatorInternal IsStoredOrFlagged(Eco.Internal.TBoldObject Value, int Index) {
			Eco.Internal.CoreGate.IDefaultCacheLocatorInternal result;
			// Contents are brought current before the controller is asked, so the locator reflects
			// the refreshed list rather than stale contents.
			this.EnsureContentsCurrent(Value);
			result = this.MarkDirty().GetLocator(Index, Value);
			return result;
		}

		internal Eco.Internal.TBoldAbstractObjectListController GetObjectListController() {
			// The as cast yields null if the assigned controller is not a
			// TBoldAbstractObjectListController.
			return this.GetRTInfo() as TBoldAbstractObjectListController;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal new Eco.Internal.TBoldAbstractObjectListController MarkDirty() {
			return this.GetObjectListController();
		}

		protected internal override void InitializeMember(Eco.Internal.TBoldObject OwningObject) {
			base.InitializeMember(OwningObject);
			// The controller is chosen once from the role: a link-class end gets a link object
			// controller, otherwise an indirect role gets an indirect multi-link controller and
			// any other role a direct one.
			if (this.BoldRoleRTInfo.AssociationEndKind == Eco.UmlRt.AssociationEndKind.aekLinkClass)
				this.SetListController(new Eco.Internal.TBoldLinkObjectListController(this));
			else
				if (this.BoldRoleRTInfo.IsIndirect) 
					this.SetListController(new Eco.Internal.TBoldIndirectMultiLinkController(this));
				else
					this.SetListController(new Eco.Internal.TBoldDirectMultiLinkController(this));
		}

		protected internal override Eco.DataRepresentation.IBoldValue GetProxyObject(Eco.Internal.TBoldObject OwningObject, Eco.Internal.TBoldDomainElementProxyMode Mode) {
			return this.MarkDirty().GetProxyObject(OwningObject, Mode);
		}
		protected internal override void FreeContent() {
		//Not allowed
		}

		protected internal override void SetCurrentValue_cache(Eco.Internal.TBoldObject OwningObject, object value) {
			// Current values cannot be set through the cache path; GetCurrentValue_cache returns
			// an adapter over the owner instead.
			throw new System.Exception();
		}

		protected internal override object GetCurrentValue_cache(Eco.Internal.TBoldObject OwningObject) {
			// A new adapter wrapping the owning object and this list is built on each call.
			return new Eco.Internal.CacheMultilinkAdapter(OwningObject, this);
		}

		protected internal override void SetBoxedContent(Eco.Internal.TBoldObject OwningObject, object Value) {
			this.MarkDirty().SetBoxedContent(Value, OwningObject);
		}

		protected internal override void SetCurrentAndFetchedValue(object Value, Eco.Internal.TBoldObject OwningObject) {
			this.MarkDirty().SetCurrentAndFetchedValue(Value, OwningObject);
		}

		protected internal override void SetFetchedValue(Eco.Internal.TBoldObject OwningObject, object Value) {
			throw new System.Exception("Multilinks are not modifiable in ICache");
		}

		protected internal override object GetFetchedValue(Eco.Internal.TBoldObject OwningObject) {
			object result;
			DataRepresentation.ObjectIdList TempList;
			object TempValue;
			int TempList_Count;
			int TempList_AssignCounter;
			if (AssociationEnd.AssociationEndKind == Eco.UmlRt.AssociationEndKind.aekLinkClass) {
				// For a link-class end, the old value is read from the owning object's member for
				// the main association end, and its first id list is used.
				TempValue = OwningObject.get_BoldMembers(((Eco.UmlRt.IEcoStructuralFeature)AssociationEnd.EcoAssociationEnd.MainAssociationEnd.EcoAssociationEnd).IndexInAllStructuralFeatures).GetOldBoxedValue(OwningObject);
				TempList = ((Eco.DataRepresentation.IndirectMultiAssociationEnd)TempValue).List1;
			}
			else {
				TempValue = this.GetOldBoxedValue(OwningObject);
				// A plain multi-association end supplies its single list; otherwise the value is
				// treated as an indirect end and its second list is used.
				if (TempValue is Eco.DataRepresentation.MultiAssociationEnd)
					TempList = ((Eco.DataRepresentation.MultiAssociationEnd)TempValue).List;
				else
					TempList = ((Eco.DataRepresentation.IndirectMultiAssociationEnd)TempValue).List2;
			}
			IList ResultList;
			ResultList = new System.Collections.ArrayList();
			// The upper bound is Count - 1 inclusive, so an empty id list gives -1 and the loop
			// adds nothing, returning an empty ArrayList.
			for (TempList_Count = 0, TempList_AssignCounter = TempList.Count - 1; TempList_Count <= TempList_AssignCounter; TempList_Count++)
				ResultList.Add(OwningObject.BoldSystem[TempList[TempList_Count]]);
			result = ResultList;
			return result;
		}

		public override object GetBoxedContent(Eco.Internal.TBoldObject OwningObject) {
			return this.MarkDirty().GetBoxedContent(OwningObject);
		}
		public int GetCount(Eco.Internal.TBoldObject OwningObject) {
			int result;
			// Contents are made current first so the controller counts up-to-date entries.
			this.EnsureContentsCurrent(OwningObject);
			result = this.GetRTInfo().GetCount(OwningObject);
			return result;
		}

		/// <summary>
		/// The locator at Index, with the contents brought current first.
		/// </summary>
		public Eco.Internal.CoreGate.IDefaultCacheLocatorInternal GetLocator(Eco.Internal.TBoldObject OwningObject, int Index) {
			return this.IsStoredOrFlagged(OwningObject, Index);
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Eco.Internal.TBoldMemberRTInfo BoldMemberRTInfo {
			get {
				// The base accessor is needed because this class's own GetRTInfo returns the
				// controller.
				return base.GetRTInfo();
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Eco.Internal.TBoldRoleRTInfo BoldRoleRTInfo {
			get {
				return this.GetRoleRTInfo();
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public Eco.UmlRt.IAssociationEnd AssociationEnd {
			get {
				// The role runtime info itself serves as the association end.
				return this.BoldRoleRTInfo;
			}
		}

		public Eco.Internal.TBoldAbstractController GetController() {
			return this.listController;
		}
		/* unit initialization: */
		static TBoldObjectList() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle); }

		/// <summary>
		/// The controller is not created here; InitializeMember must run before any call that
		/// forwards to it.
		/// </summary>
		public TBoldObjectList(Eco.Internal.TBoldObject OwningObject, Eco.Internal.TBoldMemberRTInfo MemberRTInfo):base(OwningObject, MemberRTInfo) {
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldSystem")]
public abstract class TBoldListController : TBoldAbstractController {
		/// <summary>
		/// Back-reference to the list this controller serves, fixed by the constructor.
		/// </summary>
		internal TBoldObjectList owningList;
		protected internal override Eco.Internal.TBoldMember GetOwningMember() {
			// The owning member of a list controller is its list.
			return this.OwningList;
		}

		protected internal Eco.Internal.TBoldObjectList OwningList {
			get {
				return this.owningList;
			}
		}

		/// <summary>
		/// TBoldObjectList.GetCount calls this only after bringing the contents current.
		/// </summary>
		public abstract int GetCount(Eco.Internal.TBoldObject OwningObject);
		/* unit initialization: */
		static TBoldListController() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle); }

		public TBoldListController(Eco.Internal.TBoldObjectList OwningList) {
			this.owningList = OwningList;
		}
	}
}
