using System;
using System.Collections;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Vcl
{
	/// <summary>
	/// A handle at the root of a chain of handles: it is connected to an EcoSpace, which gives the
	/// services and the type system. Without an EcoSpace (at design time) the type system comes
	/// from the EcoSpace class named by EcoSpaceTypeName. StaticValueTypeName names the static
	/// type of the element.
	/// </summary>
	[TUnitName("Eco.Vcl.RootHandle")]
	public abstract class TRootHandle : TElementHandle
	{
		/// <summary>
		/// Shared by all root handles: one type service per EcoSpace class, made once and reused.
		/// Every access goes through the lock in GetTypeSystem.
		/// </summary>
		private static readonly Hashtable fTypeServices = new Hashtable();
		private EcoSpace fEcoSpace;
		private string fEcoSpaceTypeName = "";
		private Type fEcoSpaceType;
		private string fStaticValueTypeName = "";
		private SubscriberAdapterBase fEcoSpaceActiveAdapter;

		protected TRootHandle(Component AOwner) : base(AOwner)
		{
		}

		private sealed class TEcoSpaceActiveAdapter : SubscriberAdapterBase
		{
			public TEcoSpaceActiveAdapter(object subscriber) : base(subscriber) { }
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((TRootHandle) actualSubscriber).ActiveChanged();
			}
		}

		[Browsable(false)]
		public EcoSpace EcoSpace
		{
			get { return fEcoSpace; }
			set
			{
				// Setting the same EcoSpace again keeps the current subscription and sends no
				// notifications.
				if (value == fEcoSpace)
					return;
				// The old adapter is deactivated first, so active events from the previous
				// EcoSpace stop reaching this handle.
				if (fEcoSpaceActiveAdapter != null)
					fEcoSpaceActiveAdapter.Deactivate();
				fEcoSpaceActiveAdapter = null;
				fEcoSpace = value;
				if (value != null)
				{
					fEcoSpaceActiveAdapter = new TEcoSpaceActiveAdapter(this);
					value.SubscribeToActive(fEcoSpaceActiveAdapter);
				}
				// Both notifications are sent on every real change, including a change to null.
				StaticContextChanged();
				ActiveChanged();
			}
		}

		public string EcoSpaceTypeName
		{
			get { return fEcoSpaceTypeName; }
			set
			{
				if (value == null)
					value = "";
				if (value != fEcoSpaceTypeName)
				{
					fEcoSpaceTypeName = value;
					// Clearing the cached type makes EcoSpaceType look up the new name on its next
					// read.
					fEcoSpaceType = null;
					StaticContextChanged();
				}
			}
		}

		public string StaticValueTypeName
		{
			get { return fStaticValueTypeName; }
			set
			{
				if (value == null)
					value = "";
				if (value != fStaticValueTypeName)
				{
					fStaticValueTypeName = value;
					StaticContextChanged();
				}
			}
		}

		/// <summary>The EcoSpace class named by EcoSpaceTypeName, found in the loaded assemblies.</summary>
		private Type EcoSpaceType
		{
			get
			{
				// A failed lookup leaves fEcoSpaceType null, so the search runs again on every
				// read until the type is found.
				if (fEcoSpaceType == null && fEcoSpaceTypeName.Length > 0)
				{
					// Without an assembly-qualified name, Type.GetType searches only the calling
					// assembly and mscorlib, so the loaded assemblies are searched next. The first
					// assembly that has the type wins.
					fEcoSpaceType = Type.GetType(fEcoSpaceTypeName, false);
					if (fEcoSpaceType == null)
						foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
						{
							fEcoSpaceType = assembly.GetType(fEcoSpaceTypeName, false);
							if (fEcoSpaceType != null)
								break;
						}
				}
				return fEcoSpaceType;
			}
		}

		protected internal override IEcoTypeSystem GetTypeSystem()
		{
			if (fEcoSpace != null)
				return fEcoSpace.TypeSystem;
			Type ecoSpaceType = EcoSpaceType;
			// Only DefaultEcoSpace descendants can make a type service. For any other class the
			// result is null.
			if (ecoSpaceType != null && typeof(DefaultEcoSpace).IsAssignableFrom(ecoSpaceType))
			{
				ITypeSystemService typeService;
				lock (fTypeServices)
				{
					typeService = fTypeServices[ecoSpaceType] as ITypeSystemService;
					if (typeService == null)
					{
						typeService = DefaultEcoSpace.MakeTypeService(ecoSpaceType);
						fTypeServices[ecoSpaceType] = typeService;
					}
				}
				// A null service is stored as null, so it is made again on the next call.
				return typeService == null ? null : typeService.TypeSystem;
			}
			return null;
		}

		protected internal override IOclTypeService GetOclTypeService()
		{
			if (fEcoSpace != null)
				return fEcoSpace.GetEcoService(typeof(IOclTypeService)) as IOclTypeService;
			return null;
		}

		protected internal override IClassifier GetStaticUmlType()
		{
			if (fStaticValueTypeName.Length == 0)
				return null;
			IEcoTypeSystem typeSystem = GetTypeSystem();
			return typeSystem == null ? null : typeSystem.GetClassifierByName(fStaticValueTypeName);
		}

		protected internal override object GetEcoService(Type serviceType)
		{
			if (fEcoSpace != null)
				return fEcoSpace.GetEcoService(serviceType);
			return null;
		}

		/// <summary>Enabled and connected to an active EcoSpace.</summary>
		public override bool EffectiveEnabled
		{
			get { return Enabled && fEcoSpace != null && fEcoSpace.Active; }
		}

		protected internal override void ActiveChanged()
		{
			ElementChanged();
			base.ActiveChanged();
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Clearing the property on removal keeps the handle from holding a component that is
			// being freed.
			if (Operation == TOperation.opRemove && AComponent != null && AComponent == fEcoSpace)
				EcoSpace = null;
		}
	}
}
