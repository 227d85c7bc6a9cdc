using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.Exceptions;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.Support.Deriver;
using Eco.UmlRt;

namespace Eco.Vcl
{
	/// <summary>
	/// A handle whose element is derived from the element of another handle, its root: the root's
	/// element (RootMode rmElement) or the element of the root's current record
	/// (rmCurrentElement). The services, the type system and the variables come through the root.
	/// The derived element is kept until what it was derived from changes.
	/// </summary>
	[TUnitName("Eco.Vcl.RootedHandle")]
	public abstract class TRootedHandle : TElementHandle, IRooted
	{
		/// <summary>
		/// Holds whether the derived element is current. Root changes mark it out of date, and
		/// EnsureInternalElement derives it again.
		/// </summary>
		private readonly AbstractDeriver fDeriver;
		private readonly TVariableAdder fVariableAdder;
		private TElementHandle fRootHandle;
		private TRootMode fRootMode = TRootMode.rmCurrentElement;
		private bool fAddRootVariables;
		private IExternalVariableList fEffectiveVariables;
		private SubscriberAdapterBase fRootChangedAdapter;
		private SubscriberAdapterBase fRootStaticContextChangedAdapter;
		private SubscriberAdapterBase fRootActiveChangedAdapter;
		private TDataLink fRootLink;

		/// <summary>Derives InternalElement from the root value, subscribing with the two subscribers.</summary>
		protected internal abstract void DeriveAndSubscribe(ISubscriber ValueChangeSubscriber, ISubscriber ResubscribeSubscriber);

		protected TRootedHandle(Component AOwner) : base(AOwner)
		{
			fDeriver = new TRootedHandleDeriver(this);
			fVariableAdder = new TVariableAdder(this);
		}

		private sealed class TRootedHandleDeriver : AbstractDeriver
		{
			private readonly TRootedHandle fHandle;

			public TRootedHandleDeriver(TRootedHandle Handle)
			{
				fHandle = Handle;
			}

			protected override void DoNotifyOutOfDate()
			{
				fHandle.ElementChanged();
			}

			/// <summary>
			/// Without subscribe, the element is derived with null subscribers, so later changes go
			/// unnoticed.
			/// </summary>
			protected override void DoDeriveAndSubscribe(bool subscribe)
			{
				if (subscribe)
					fHandle.DeriveAndSubscribe(ReevaluateSubscriber, ResubscribeSubscriber);
				else
					fHandle.DeriveAndSubscribe(null, null);
			}
		}

		/// <summary>The root's static context with this handle's variables.</summary>
		private sealed class TVariableAdder : IStaticContext
		{
			private readonly TRootedHandle fOwner;

			public TVariableAdder(TRootedHandle Owner)
			{
				fOwner = Owner;
			}

			private IStaticContext RootContext
			{
				get
				{
					if (fOwner.RootHandle == null)
						return null;
					// A root followed by its current record is read in the item type of the root.
					if (fOwner.RootMode == TRootMode.rmCurrentElement)
						return fOwner.RootHandle.ItemStaticContext;
					return fOwner.RootHandle;
				}
			}

			public IEcoTypeSystem TypeSystem { get { return RootContext == null ? null : RootContext.TypeSystem; } }
			public IOclTypeService OclTypeService { get { return RootContext == null ? null : RootContext.OclTypeService; } }
			/// <summary>
			/// The variables come from the owner, not the root, so own variables and
			/// AddRootVariables apply.
			/// </summary>
			public IExternalVariableList VariableList { get { return fOwner.EffectiveVariables(); } }
			public IClassifier StaticUmlType { get { return RootContext == null ? null : RootContext.StaticUmlType; } }
			public IOclPsTypeService OclPsTypeService { get { return RootContext == null ? null : RootContext.OclPsTypeService; } }
			public IActionLanguageTypeService ActionLanguageTypeService { get { return RootContext == null ? null : RootContext.ActionLanguageTypeService; } }
		}

		private sealed class TRootElementChangedAdapter : SubscriberAdapterBase
		{
			public TRootElementChangedAdapter(object subscriber) : base(subscriber) { }
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((TRootedHandle) actualSubscriber).EffectiveRootValueChanged();
			}
		}

		private sealed class TRootStaticContextChangedAdapter : SubscriberAdapterBase
		{
			public TRootStaticContextChangedAdapter(object subscriber) : base(subscriber) { }
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((TRootedHandle) actualSubscriber).RootStaticContextChanged();
			}
		}

		private sealed class TRootActiveChangedAdapter : SubscriberAdapterBase
		{
			public TRootActiveChangedAdapter(object subscriber) : base(subscriber) { }
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((TRootedHandle) actualSubscriber).ActiveChanged();
			}
		}

		/// <summary>Follows the root's scrolling when the root value is its current element.</summary>
		private sealed class TRootDataLink : TDataLink
		{
			private readonly TRootedHandle fHandle;

			public TRootDataLink(TRootedHandle Handle)
			{
				fHandle = Handle;
			}

			protected internal override void ActiveChanged()
			{
				fHandle.EffectiveRootValueChanged();
			}

			protected internal override void RecordChanged(TField Field)
			{
				// A null field means the whole record changed. A change to a single field leaves
				// the root value as it is.
				if (Field == null)
					fHandle.EffectiveRootValueChanged();
			}

			protected internal override void DataSetScrolled(int Distance)
			{
				fHandle.EffectiveRootValueChanged();
			}

			protected internal override void DataSetChanged()
			{
				fHandle.EffectiveRootValueChanged();
			}
		}

		internal void EffectiveRootValueChanged()
		{
			MarkSubscriptionOutOfDate();
		}

		/// <summary>
		/// The root's type can change, so the cached variables, the static context and the derived
		/// element are all invalidated.
		/// </summary>
		internal void RootStaticContextChanged()
		{
			fEffectiveVariables = null;
			StaticContextChanged();
			EffectiveRootValueChanged();
		}

		protected internal void MarkSubscriptionOutOfDate()
		{
			fDeriver.MarkSubscriptionOutOfDate();
		}

		protected internal override void EnsureInternalElement()
		{
			fDeriver.EnsureCurrent();
		}

		protected internal override void ActiveChanged()
		{
			MarkSubscriptionOutOfDate();
			ElementChanged();
			base.ActiveChanged();
		}

		/// <summary>The value the expression is evaluated on: the root's element or current element.</summary>
		protected internal IElement EffectiveRootValue()
		{
			if (RootHandle == null)
				return null;
			// A root that is not active has no current record, so its Element is used even in
			// rmCurrentElement.
			if (RootMode == TRootMode.rmCurrentElement && RootHandle.Active)
				return RootHandle.CurrentElement;
			return RootHandle.Element;
		}

		protected internal IStaticContext EffectiveRootStaticContext
		{
			get { return fVariableAdder; }
		}

		protected internal sealed override IEcoTypeSystem GetTypeSystem()
		{
			return EffectiveRootStaticContext.TypeSystem;
		}

		protected internal sealed override IOclTypeService GetOclTypeService()
		{
			return EffectiveRootStaticContext.OclTypeService;
		}

		protected internal sealed override object GetEcoService(Type serviceType)
		{
			// Services pass through only while the whole chain is effectively enabled. Otherwise
			// the result is null.
			if (RootHandle != null && EffectiveEnabled)
				return RootHandle.GetEcoService(serviceType);
			return null;
		}

		/// <summary>Enabled, with a root that can give an element.</summary>
		public override bool EffectiveEnabled
		{
			get { return Enabled && RootHandle != null && RootHandle.EffectiveEnabled; }
		}

		public bool IsRootLinkedTo(IVclHandle Handle)
		{
			// Walks up the root chain. This ends because the RootHandle setter rejects cycles.
			if (Handle != null && (object) Handle == RootHandle)
				return true;
			return RootHandle is TRootedHandle && ((TRootedHandle) RootHandle).IsRootLinkedTo(Handle);
		}

		/// <summary>The own variables, or those of a handle up the root chain.</summary>
		public override bool UsesVariables(TOclVariables Variables)
		{
			return base.UsesVariables(Variables) || (RootHandle != null && RootHandle.UsesVariables(Variables));
		}

		public TElementHandle RootHandle
		{
			get { return fRootHandle; }
			set
			{
				if (value == fRootHandle)
					return;
				// Rejects this handle itself and any root whose chain already reaches this handle.
				// A cycle would make IsRootLinkedTo and UsesVariables recurse without end.
				if (value == this || (value is TRootedHandle && ((TRootedHandle) value).IsRootLinkedTo(this)))
					throw new EcoException(Eco.Globalization.ResManager.GetString(this, "sCircularReference"));
				TElementHandle wasRootHandle = fRootHandle;
				// The previous root's adapters are deactivated so its events stop arriving. New
				// adapters are made even for a null root, which simply leaves them unsubscribed.
				if (fRootChangedAdapter != null)
					fRootChangedAdapter.Deactivate();
				if (fRootStaticContextChangedAdapter != null)
					fRootStaticContextChangedAdapter.Deactivate();
				if (fRootActiveChangedAdapter != null)
					fRootActiveChangedAdapter.Deactivate();
				fRootChangedAdapter = new TRootElementChangedAdapter(this);
				fRootStaticContextChangedAdapter = new TRootStaticContextChangedAdapter(this);
				fRootActiveChangedAdapter = new TRootActiveChangedAdapter(this);
				fRootHandle = value;
				if (value != null)
				{
					// Asks for a removal notice, so Notification clears RootHandle when the root
					// is freed.
					value.FreeNotification(this);
					value.SubscribeToElement(fRootChangedAdapter);
					value.SubscribeToStaticContext(fRootStaticContextChangedAdapter);
					value.SubscribeToActive(fRootActiveChangedAdapter);
				}
				UpdateRootLink();
				// ActiveChanged is sent only when a root appears or disappears. A switch between
				// two roots is covered by RootStaticContextChanged, which also marks the element
				// out of date.
				if (wasRootHandle == null || value == null)
					ActiveChanged();
				RootStaticContextChanged();
			}
		}

		public TRootMode RootMode
		{
			get { return fRootMode; }
			set
			{
				if (value != fRootMode)
				{
					fRootMode = value;
					UpdateRootLink();
					RootStaticContextChanged();
				}
			}
		}

		private void UpdateRootLink()
		{
			// The data link is needed only in rmCurrentElement. In other modes it is detached but
			// kept for reuse.
			if (fRootMode == TRootMode.rmCurrentElement && fRootHandle != null)
			{
				if (fRootLink == null)
					fRootLink = new TRootDataLink(this);
				fRootLink.DataSource = fRootHandle.LinkSource;
			}
			else if (fRootLink != null)
				fRootLink.DataSource = null;
		}

		public bool AddRootVariables
		{
			get { return fAddRootVariables; }
			set
			{
				if (value != fAddRootVariables)
				{
					fAddRootVariables = value;
					fEffectiveVariables = null;
					StaticContextChanged();
				}
			}
		}

		/// <summary>
		/// The own variables; with AddRootVariables and no own variables, those of the root.
		/// </summary>
		protected internal override IExternalVariableList EffectiveVariables()
		{
			// The cache is cleared by StaticContextChanged, RootStaticContextChanged and
			// AddRootVariables.
			if (fEffectiveVariables == null)
			{
				IStaticContext rootContext = RootHandle;
				// Own Variables take precedence. The root's list is used only when this handle has
				// none.
				if (fAddRootVariables && Variables == null && rootContext != null)
					fEffectiveVariables = rootContext.VariableList;
				else
					fEffectiveVariables = base.EffectiveVariables();
			}
			return fEffectiveVariables;
		}

		protected internal override void StaticContextChanged()
		{
			fEffectiveVariables = null;
			base.StaticContextChanged();
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent != null && AComponent == fRootHandle)
				RootHandle = null;
		}
	}
}
