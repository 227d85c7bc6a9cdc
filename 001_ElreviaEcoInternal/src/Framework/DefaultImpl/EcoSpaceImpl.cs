/*
 * Hosts one object system (boldSystem) and exposes its services, caches and settings as the
 * default EcoSpace implementation. The constructor creates the publisher, the persistence handler
 * and the system, then wraps the system in an external-id service and an undo cache. Before
 * calling Activate, the caller sets TypeSystemService, whose type information is pushed into the
 * system, and any settings such as OptimisticLocking. Activate then copies those settings and a
 * new region factory into the system, links the persistence handler to it and to the given mapper,
 * and notifies subscribers. DeActivate turns the system off, notifies subscribers and hands back
 * the mapper so it can be passed to a later Activate.
 */
namespace Eco.Framework.DefaultImpl
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Eco.Internal;

	[global::Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.AbstractEcoSpace")]
	public partial class EcoSpaceImpl: global::Eco.Internal.CoreGate.IDefaultEcoSpaceImpl
	{
		public global::Eco.Framework.IPersistenceHandler PersistenceHandler { get {
			global::Eco.Framework.IPersistenceHandler result;
			result = this.FPersistenceHandler;
			return result;
		} }

		/// <summary>
		/// Creates a new EcoServiceProvider on every call. Nothing is cached, so each result reads
		/// the type's attributes and builds its model again.
		/// </summary>
		public global::Eco.Services.ITypeSystemService MakeTypeService(global::System.Type ecoSpaceType)
		{
			global::Eco.Services.ITypeSystemService result;
			result = new global::Eco.EcoServiceProvider(ecoSpaceType);
			return result;
		}

		/// <summary>
		/// Set only by Activate and DeActivate, after the system has been switched, so GetActive
		/// reports true only once activation has configured the system.
		/// </summary>
		bool isActive;
		TBoldSystem boldSystem;
		global::Eco.Subscription.Publisher activePublisher;
		/// <summary>
		/// This flag and updateWholeObjects are stored here and copied into boldSystem only in
		/// Activate, so a change made while active reaches the system at the next Activate.
		/// </summary>
		bool optimisticLocking;
		bool updateWholeObjects;
		global::Eco.Services.IExternalIdService externalIdService;
		global::Eco.Cache.ICache undoCache;
		global::Eco.Services.ITypeSystemService typeSystemService;
		public bool GetActive()
		{
			bool result;
			result = isActive;
			return result;
		}

		/// <summary>
		/// Requires TypeSystemService to be set to an EcoServiceProvider whose type system is
		/// runnable; otherwise it throws.
		/// </summary>
		public void Activate(global::Eco.Persistence.IPersistenceMapper PersistenceMapper)
		{
			TBoldRegionFactory lRegionFactory;
			global::Eco.EcoServiceProvider lService;
			// The message is taken from the BoldHandlesConst key shown, with a line break and
			// NonRunnableReason as its two arguments.
			if (!this.typeSystemService.TypeSystem.IsRunnable)
				throw new global::Eco.Internal.EcoException(global::Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Eco.Internal.Units.BoldHandlesConst), "Elrevia.Eco.Internal.BoldHandlesConst:sInitializationError"), new object[2]{
						"\n\r", this.typeSystemService.TypeSystem.NonRunnableReason}, global::Eco.Exceptions.EcoExceptionFlags.None);
			// The cast throws if the type service is another ITypeSystemService implementation,
			// because only EcoServiceProvider offers RegionDefinitions.
			lService = (global::Eco.EcoServiceProvider)this.typeSystemService;
			// Building the factory reads RegionDefinitions, which parses them on first use and can
			// throw. This happens before the system is switched on, so a failure leaves it
			// inactive.
			lRegionFactory = new TBoldRegionFactory(lService.RegionDefinitions, this.typeSystemService.TypeSystem);
			// From here the system takes the current settings and the region factory.
			// ObjectRepresentationProvider is read from the system and handed to the factory, so
			// it must be set before this call.
			boldSystem.Active = true;
			boldSystem.SystemPersistenceHandler = this.FPersistenceHandler;
			boldSystem.OptimisticLocking = this.OptimisticLocking;
			boldSystem.UpdateWholeObjects = this.UpdateWholeObjects;
			boldSystem.RegionFactory = lRegionFactory;
			lRegionFactory.ObjectRepresentationProvider = this.ObjectRepresentationProvider;
			// The handler and the system are linked both ways: the system points at the handler
			// above, and here the handler gets the system and the mapper.
			this.FPersistenceHandler.PersistenceMapper = PersistenceMapper;
			this.FPersistenceHandler.System = boldSystem;
			isActive = true;
			// Subscribers are told after isActive is set, so GetActive already returns true when
			// they are notified.
			activePublisher.Send(this, global::System.EventArgs.Empty);
		}

		/// <summary>
		/// Returns the mapper given to the last Activate, read before shutdown. EnsureCanDestroy is
		/// called first on the object behind boldSystem; if it throws, the system stays active and
		/// no notification is sent.
		/// </summary>
		public global::Eco.Persistence.IPersistenceMapper DeActivate()
		{
			global::Eco.Persistence.IPersistenceMapper result;
			result = this.FPersistenceHandler.PersistenceMapper;
			((TBoldSystem)global::Eco.Internal.Units.BoldBase.ObjectForInterface(boldSystem)).EnsureCanDestroy(  );
			boldSystem.Active = false;
			isActive = false;
			activePublisher.Send(this, global::System.EventArgs.Empty);
			return result;
		}

		/// <summary>
		/// Subscribers are notified after each Activate and each DeActivate.
		/// </summary>
		public void SubscribeToActive(global::Eco.Subscription.ISubscriber subscriber)
		{
			activePublisher.AddSubscription(subscriber);
		}

		public bool OptimisticLocking
		{
			get
			{
				bool result;
				result = optimisticLocking;
				return result;
			}
			set
			{
				optimisticLocking = value;
			}
		}

		public bool UpdateWholeObjects
		{
			get
			{
				bool result;
				result = updateWholeObjects;
				return result;
			}
			set
			{
				updateWholeObjects = value;
			}
		}

		/// <summary>
		/// The system is created before the external-id service and the undo cache, because both
		/// are built around it and its undo handler.
		/// </summary>
		public EcoSpaceImpl()
		{
			this.activePublisher = new global::Eco.Subscription.Publisher();
			FPersistenceHandler = new TBoldSystemPersistenceHandler();
			boldSystem = new TBoldSystem();
			externalIdService = new TBoldExternalIdServiceImpl(boldSystem);
			undoCache = new UndoCacheWrapper(boldSystem.AsIEcoCacheSpace, boldSystem.UndoHandler);
		}

		public global::Eco.Cache.ICache UndoCache { get {
			global::Eco.Cache.ICache result;
			result = undoCache;
			return result;
		} }

		public global::Eco.Cache.ICache Cache { get {
			global::Eco.Cache.ICache result;
			result = boldSystem.AsIEcoCacheSpace;
			return result;
		} }

		public global::Eco.Services.IExternalIdService ExternalIdService { get {
			global::Eco.Services.IExternalIdService result;
			result = externalIdService;
			return result;
		} }

		public global::Eco.Services.IUndoService UndoService { get {
			global::Eco.Services.IUndoService result;
			// The same undo handler also backs UndoCache, cast here to IUndoService.
			result = (Eco.Services.IUndoService)boldSystem.UndoHandler;
			return result;
		} }

		/// <summary>
		/// StateService, PersistenceService and VersionService all return the system object itself,
		/// each through a different interface.
		/// </summary>
		public global::Eco.Services.IStateService StateService { get {
			global::Eco.Services.IStateService result;
			result = boldSystem;
			return result;
		} }

		public global::Eco.Services.IPersistenceService PersistenceService { get {
			global::Eco.Services.IPersistenceService result;
			result = boldSystem;
			return result;
		} }

		public global::Eco.Services.IVersionService VersionService { get {
			global::Eco.Services.IVersionService result;
			result = boldSystem;
			return result;
		} }

		public global::Eco.Services.IDirtyListService DirtyListService { get {
			global::Eco.Services.IDirtyListService result;
			result = boldSystem.DirtyListService;
			return result;
		} }

		public global::Eco.Services.IExtentService ExtentService { get {
			global::Eco.Services.IExtentService result;
			result = boldSystem.ExtentService;
			return result;
		} }

		public global::Eco.Services.IVariableFactoryService VariableFactoryService { get {
			global::Eco.Services.IVariableFactoryService result;
			result = boldSystem.VariableFactoryService;
			return result;
		} }

		/// <summary>
		/// These pass-through properties read and write the system directly, so unlike
		/// OptimisticLocking they take effect at once.
		/// </summary>
		public global::Eco.Framework.IObjectRepresentationProvider ObjectRepresentationProvider
		{
			get
			{
				global::Eco.Framework.IObjectRepresentationProvider result;
				result = boldSystem.ObjectRepresentationProvider;
				return result;
			}
			set
			{
				boldSystem.ObjectRepresentationProvider = value;
			}
		}

		public global::Eco.Services.IObjectFactoryService ObjectFactoryService
		{
			get
			{
				global::Eco.Services.IObjectFactoryService result;
				result = boldSystem.ObjectFactory;
				return result;
			}
			set
			{
				boldSystem.ObjectFactory = value;
			}
		}

		public global::Eco.Internal.CoreGate.AbstractDefaultCacheLocatorFactory LocatorFactory
		{
			get
			{
				global::Eco.Internal.CoreGate.AbstractDefaultCacheLocatorFactory result;
				result = boldSystem.LocatorFactory;
				return result;
			}
			set
			{
				boldSystem.LocatorFactory = value;
			}
		}

		public global::Eco.Services.ITypeSystemService TypeSystemService
		{
			get
			{
				global::Eco.Services.ITypeSystemService result;
				result = this.typeSystemService;
				return result;
			}
			// The value is stored first. A non-null value must be an EcoServiceProvider, whose
			// SystemTypeInfo becomes the system's type information; null clears it.
			set
			{
				this.typeSystemService = value;
				if (value != null)
					boldSystem.BoldSystemTypeInfo = ((global::Eco.EcoServiceProvider)value).SystemTypeInfo;
				else
					boldSystem.BoldSystemTypeInfo = null;
			}
		}

		public global::Eco.ObjectRepresentation.IEcoServiceProvider EcoServiceProvider
		{
			get
			{
				global::Eco.ObjectRepresentation.IEcoServiceProvider result;
				result = boldSystem.EcoServiceProvider;
				return result;
			}
			set
			{
				boldSystem.EcoServiceProvider = value;
			}
		}

		public global::Eco.Framework.IChangeHandler ChangeHandler
		{
			get
			{
				global::Eco.Framework.IChangeHandler result;
				result = boldSystem.ChangeHandler;
				return result;
			}
			set
			{
				boldSystem.ChangeHandler = value;
			}
		}

		/// <summary>
		/// Free and the class-query members below hand this object to TObjectHelper and return its
		/// result.
		/// </summary>
		public void Free()
		{
			global::Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.DelphiClassRef))]
		public global::Elrevia.Delphi.DelphiClassRef ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static string ClassName(EcoSpaceImplPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static bool ClassNameIs(EcoSpaceImplPrototype Self, [global::System.Runtime.InteropServices.InAttribute()]string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.DelphiClassRef))]
		public static global::Elrevia.Delphi.DelphiClassRef ClassParent(EcoSpaceImplPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static global::System.Type ClassInfo(EcoSpaceImplPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static bool InheritsFrom(
				EcoSpaceImplPrototype Self,
				global::Elrevia.Delphi.DelphiClassRef AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static MemberInfo MethodAddress(EcoSpaceImplPrototype Self, [global::System.Runtime.InteropServices.InAttribute()]string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static string MethodName(EcoSpaceImplPrototype Self, MemberInfo ACode)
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
		/// Forces AbstractEcoSpace's static constructor to run before this class is first used.
		/// </summary>
		static EcoSpaceImpl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
							typeof(global::Eco.Units.AbstractEcoSpace).TypeHandle );
		}
	}
}
