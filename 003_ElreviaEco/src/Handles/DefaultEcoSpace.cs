/*
 * Builds a working object space by creating its parts (implementation, frontside policy, locator
 * factory, service provider, change handler and OCL service) and wiring them to one another in
 * Initialize, which the constructor runs. The services registered there are what GetEcoService
 * hands out, and the Active setter reads the dirty-list service from that same provider.
 * Activation borrows a persistence mapper from the PersistenceMapper component and deactivation
 * hands it back; with no component set, the space runs without persistence. The type system
 * service is built once per process and cached statically, unless a subclass overrides
 * GetTypeSystemProvider.
 */
using System;
using System.ComponentModel;
using System.Data;
using Eco.Framework;
using Eco.Persistence;
using Eco.Services;
using Eco.UmlRt;
using Eco.Framework.DefaultImpl;
using Eco.Globalization;
using Eco.Subscription;
using Eco.DesignTimeAttributes;
using Eco.ObjectRepresentation;
using System.ComponentModel.Design;

namespace Eco.Handles
{
	[ToolboxItem(false), Designer("Elrevia.Eco.Handles.Design.EcoSpaceDesigner, Elrevia.Eco.Handles.Design", typeof(IRootDesigner)), ComponentHelp("Elrevia.Eco.Handles.Design.EcoSpaceInspector", "Elrevia.Eco.Handles.Design")]
	public class DefaultEcoSpace : EcoSpace
	{
		/// <summary>
		/// Exposes the wired parts to subclasses. Each is created by a field initializer except the
		/// OCL service, which stays null until Initialize runs.
		/// </summary>
		protected Eco.Framework.DefaultImpl.EcoSpaceImpl EcoSpaceImplementation
		{
			get
			{
				return this.m_ecoSpaceImplementation;
			}
		}

		protected Eco.Framework.DefaultImpl.FrontsidePolicy FrontsidePolicy
		{
			get
			{
				return this.m_frontsidePolicy;
			}
		}

		protected Eco.Framework.DefaultImpl.LocatorFactory LocatorFactory
		{
			get
			{
				return this.m_locatorFactory;
			}
		}

		protected Eco.Framework.EcoServiceProvider EcoServiceProvider
		{
			get
			{
				return this.m_ecoServiceProvider;
			}
		}

		protected Eco.Framework.ChangeHandler ChangeHandler
		{
			get
			{
				return this.m_changeHandler;
			}
		}

		protected Eco.Framework.DefaultImpl.OclServiceImpl OclServiceImpl
		{
			get
			{
				return this.m_oclServiceImpl;
			}
		}

		/// <summary>
		/// When false, switching Active off while the dirty-list service reports dirty objects
		/// throws.
		/// </summary>
		private bool m_AllowDeactivateDirty = false;
		private Eco.Framework.DefaultImpl.EcoSpaceImpl m_ecoSpaceImplementation = new Eco.Framework.DefaultImpl.EcoSpaceImpl();
		private Eco.Framework.DefaultImpl.FrontsidePolicy m_frontsidePolicy = new Eco.Framework.DefaultImpl.FrontsidePolicy();
		private Eco.Framework.DefaultImpl.LocatorFactory m_locatorFactory = new Eco.Framework.DefaultImpl.LocatorFactory();
		private Eco.Framework.EcoServiceProvider m_ecoServiceProvider = new Eco.Framework.EcoServiceProvider();
		private Eco.Framework.ChangeHandler m_changeHandler = new Eco.Framework.ChangeHandler();
		/// <summary>
		/// Assigned in Initialize because it needs the type system from GetTypeSystemProvider.
		/// </summary>
		private Eco.Framework.DefaultImpl.OclServiceImpl m_oclServiceImpl;

		public const string GetTypeSystemServiceName = "GetTypeSystemService";

		/// <summary>
		/// Uses double-checked lazy creation. The unlocked test skips the lock once the cache is
		/// filled, and the second test inside the lock stops two threads that both saw null from
		/// building it twice. The service is built from DefaultEcoSpace itself, so a subclass with
		/// its own model overrides GetTypeSystemProvider instead.
		/// </summary>
		public static Eco.Services.ITypeSystemService GetTypeSystemService()
		{
			if (DefaultEcoSpace.typeSystemProvider == null)
			{
				lock (typeof(DefaultEcoSpace))
				{
					if (DefaultEcoSpace.typeSystemProvider == null)
					{
						DefaultEcoSpace.typeSystemProvider = DefaultEcoSpace.MakeTypeService(typeof(DefaultEcoSpace));
					}
				}
			}
			return DefaultEcoSpace.typeSystemProvider;
		}

		/// <summary>
		/// Forwards ecoSpaceType to the one-argument overload.
		/// </summary>
		protected static Eco.Services.ITypeSystemService MakeTypeService(object dummy, System.Type ecoSpaceType)
		{
			return MakeTypeService(ecoSpaceType);
		}

		/// <summary>
		/// Initialize, TypeSystem, TypeSystemService and activation all ask this method, so an
		/// override changes the model used throughout the space.
		/// </summary>
		protected virtual Eco.Services.ITypeSystemService GetTypeSystemProvider()
		{
			return DefaultEcoSpace.GetTypeSystemService();
		}

		/// <summary>The type service of the space's model.</summary>
		public Eco.Services.ITypeSystemService TypeSystemService
		{
			get { return GetTypeSystemProvider(); }
		}

		/// <summary>
		/// Uses a throwaway EcoSpaceImpl only to build the service for the given space type; that
		/// instance is not kept.
		/// </summary>
		public static Eco.Services.ITypeSystemService MakeTypeService(System.Type ecoSpaceType)
		{
			EcoSpaceImpl ecoSpaceImpl = new EcoSpaceImpl();
			return ecoSpaceImpl.MakeTypeService(ecoSpaceType);
		}

		/// <summary>
		/// Answers from the provider filled in Initialize. EcoSpace.GetService falls back to the
		/// component site when this returns null.
		/// </summary>
		public override object GetEcoService(System.Type serviceType)
		{
			return this.m_ecoServiceProvider.GetEcoService(serviceType);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Persistent
		{
			get
			{
				// True whenever a PersistenceMapper component is assigned, and that decides which
				// activation branch runs.
				return this.PersistenceMapper != null;
			}
		}

		public override void SubscribeToActive(Eco.Subscription.ISubscriber subscriber)
		{
			this.m_ecoSpaceImplementation.SubscribeToActive(subscriber);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override bool Active
		{
			get
			{
				return this.m_ecoSpaceImplementation.GetActive();
			}

			set
			{
				// Setting the current state again does nothing, so a mapper is never borrowed or
				// returned a second time.
				if (value == this.Active)
				{
					return;
				}
				IDirtyListService dirtyListService = this.GetEcoService(typeof(IDirtyListService)) as IDirtyListService;
				// Deactivation is refused while unsaved changes exist, unless AllowDeactivateDirty
				// is set. The check is skipped if no dirty-list service is registered.
				if (!value && !this.AllowDeactivateDirty && dirtyListService != null && dirtyListService.HasDirtyObjects())
				{
					throw new InvalidOperationException(ResManager.GetString(typeof(DefaultEcoSpace), "sDeactivatingWithDirtyObjects"));
				}
				if (this.Persistent)
				{
					if (value)
					{
						// The mapper is borrowed for this model's type system and given to both
						// the change handler and the implementation.
						IPersistenceMapper persistenceMapper = this.PersistenceMapper.GetPersistenceMapper(this.GetTypeSystemProvider());
						this.m_changeHandler.PersistenceMapper = persistenceMapper;
						this.m_ecoSpaceImplementation.Activate(persistenceMapper);
						return;
					}
					// The change handler drops its mapper first. Then the mapper that DeActivate
					// returns goes back to the PersistenceMapper component.
					this.m_changeHandler.PersistenceMapper = null;
					this.PersistenceMapper.ReturnPersistenceMapper(this.m_ecoSpaceImplementation.DeActivate());
					return;
				}
				else
				{
					if (value)
					{
						// Without persistence, the implementation is activated with no mapper.
						this.m_ecoSpaceImplementation.Activate(null);
						return;
					}
					this.m_ecoSpaceImplementation.DeActivate();
					return;
				}
			}
		}

		public bool AllowDeactivateDirty
		{
			get
			{
				return this.m_AllowDeactivateDirty;
			}

			set
			{
				this.m_AllowDeactivateDirty = value;
			}
		}

		public virtual void Initialize()
		{
			// Created first because the assignments below set its services. The remaining steps
			// feed each part the services of the others, and the registrations at the end decide
			// what GetEcoService can return. Because this method is virtual and called from the
			// constructor, an override runs before any subclass constructor body.
			this.m_oclServiceImpl = new OclServiceImpl(this.GetTypeSystemProvider().TypeSystem);
			this.m_ecoSpaceImplementation.ObjectRepresentationProvider = this.m_frontsidePolicy.ObjectRepresentationProvider;
			this.m_ecoSpaceImplementation.ObjectFactoryService = this.m_frontsidePolicy.ObjectFactoryService;
			this.m_ecoSpaceImplementation.LocatorFactory = this.m_locatorFactory.Factory;
			this.m_ecoSpaceImplementation.TypeSystemService = this.GetTypeSystemProvider();
			this.m_ecoSpaceImplementation.EcoServiceProvider = this.m_ecoServiceProvider;
			this.m_ecoSpaceImplementation.ChangeHandler = this.m_changeHandler;
			this.m_locatorFactory.LocatorOwner = this.m_frontsidePolicy.LocatorOwner;
			this.m_frontsidePolicy.UndoService = this.m_ecoSpaceImplementation.UndoService;
			this.m_frontsidePolicy.Cache = this.m_ecoSpaceImplementation.UndoCache;
			this.m_frontsidePolicy.ServiceProvider = this.m_ecoServiceProvider;
			this.m_frontsidePolicy.PersistenceHandler = this.m_ecoSpaceImplementation.PersistenceHandler;
			this.m_frontsidePolicy.TypeSystem = this.GetTypeSystemProvider().TypeSystem;
			this.m_changeHandler.ObjectRepresentationProvider = this.m_frontsidePolicy.ObjectRepresentationProvider;
			this.m_changeHandler.Cache = this.m_ecoSpaceImplementation.Cache;
			this.m_oclServiceImpl.ExtentService = this.m_ecoSpaceImplementation.ExtentService;
			this.m_oclServiceImpl.ExternalIdService = this.m_ecoSpaceImplementation.ExternalIdService;
			this.m_oclServiceImpl.VersionService = this.m_ecoSpaceImplementation.VersionService;
			this.m_oclServiceImpl.VariableFactory = this.m_ecoSpaceImplementation.VariableFactoryService;
			this.m_oclServiceImpl.Cache = this.m_ecoSpaceImplementation.Cache;
			this.m_oclServiceImpl.ObjectRepresentationProvider = this.m_frontsidePolicy.ObjectRepresentationProvider;
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IObjectFactoryService), this.m_frontsidePolicy.ObjectFactoryService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(Eco.ObjectImplementation.IInternalObjectContentFactory), this.m_frontsidePolicy.InternalObjectContentFactory);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IExternalIdService), this.m_ecoSpaceImplementation.ExternalIdService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IUndoService), this.m_ecoSpaceImplementation.UndoService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IStateService), this.m_ecoSpaceImplementation.StateService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IPersistenceService), this.m_ecoSpaceImplementation.PersistenceService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IVersionService), this.m_ecoSpaceImplementation.VersionService);
			// The Active setter looks this service up to block deactivation while objects are
			// dirty.
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IDirtyListService), this.m_ecoSpaceImplementation.DirtyListService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IExtentService), this.m_ecoSpaceImplementation.ExtentService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IVariableFactoryService), this.m_ecoSpaceImplementation.VariableFactoryService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(ITypeSystemService), this.GetTypeSystemProvider());
			// IOclService and IOclTypeService both resolve to the same OclService object.
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IOclService), this.m_oclServiceImpl.OclService);
			this.m_ecoServiceProvider.RegisterEcoService(typeof(IOclTypeService), this.m_oclServiceImpl.OclService);
		}

		/// <summary>
		/// Runs Initialize, so services are registered as soon as the object exists.
		/// </summary>
		public DefaultEcoSpace() : base()
		{
			this.Initialize();
		}

		/// <summary>
		/// Process-wide cache filled by GetTypeSystemService. It is shared by every instance that
		/// does not override GetTypeSystemProvider.
		/// </summary>
		private static ITypeSystemService typeSystemProvider;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override IEcoTypeSystem TypeSystem
		{
			get
			{
				// Returns null instead of throwing when the provider gives no service.
				ITypeSystemService ts = this.GetTypeSystemProvider();
				if (ts != null)
				{
					return ts.TypeSystem;
				}
				return null;
			}
		}

		/// <summary>
		/// Backs PersistenceMapper; null means the space runs without persistence.
		/// </summary>
		private Eco.Persistence.PersistenceMapper persistenceMapper;

		[DefaultValue(null), LocalizableCategory("sCategoryPersistence"), LocalizableDescription("sPropertyPersistenceMapper")]
		public Eco.Persistence.PersistenceMapper PersistenceMapper
		{
			get
			{
				return this.persistenceMapper;
			}

			set
			{
				this.persistenceMapper = value;
			}
		}

		/// <summary>
		/// This property and UpdateWholeObjects store nothing themselves and pass straight through
		/// to the implementation.
		/// </summary>
		[DefaultValue(false), LocalizableCategory("sCategoryPersistence"), LocalizableDescription("sPropertyOptimisticLocking")]
		public bool OptimisticLocking
		{
			get
			{
				return this.m_ecoSpaceImplementation.OptimisticLocking;
			}

			set
			{
				this.m_ecoSpaceImplementation.OptimisticLocking = value;
			}
		}

		[LocalizableDescription("sPropertyUpdateWholeObjects"), DefaultValue(false), LocalizableCategory("sCategoryPersistence")]
		public bool UpdateWholeObjects
		{
			get
			{
				return this.m_ecoSpaceImplementation.UpdateWholeObjects;
			}

			set
			{
				this.m_ecoSpaceImplementation.UpdateWholeObjects = value;
			}
		}
	}
}
