using System;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlCodeAttributes;

namespace Eco.ModelLayer
{
	/// <summary>
	/// The EcoSpace holding a model: its objects are the packages, classes, associations and other
	/// elements of the model-layer metaclasses. The type dictionary of the model is one of its services.
	/// </summary>
	[EcoSpace]
	[EcoSpacePackage(typeof(EcoModelLayerPackage))]
	public partial class EcoModelLayerSpace : DefaultEcoSpace
	{
		private static ITypeSystemService typeSystem;
		private readonly TypeDictionary typeDictionary;
		private readonly INewPackageGrabber packageGrabber;

		public EcoModelLayerSpace(TypeDictionary typeDictionary, INewPackageGrabber packageGrabber) : base()
		{
			this.typeDictionary = typeDictionary == null ? new TypeDictionary() : typeDictionary;
			this.packageGrabber = packageGrabber;
			RegisterEcoService(typeof(TypeDictionary), this.typeDictionary);
			AllowDeactivateDirty = true;
		}

		protected override ITypeSystemService GetTypeSystemProvider()
		{
			if (typeSystem == null)
				typeSystem = MakeTypeService(typeof(EcoModelLayerSpace));
			return typeSystem;
		}

		/// <summary>The type dictionary of the model.</summary>
		public TypeDictionary TypeDictionary
		{
			get { return typeDictionary; }
		}

		/// <summary>Who is told about the model's packages; null when nobody is.</summary>
		public INewPackageGrabber PackageGrabber
		{
			get { return packageGrabber; }
		}

		/// <summary>The packages of the model.</summary>
		public Package[] AllPackages
		{
			get
			{
				System.Collections.ArrayList result = new System.Collections.ArrayList();
				foreach (IObject o in Extents.AllInstances(typeof(Package)))
					result.Add(o.AsObject);
				return (Package[])result.ToArray(typeof(Package));
			}
		}

		/// <summary>The packages of the model that no other package owns.</summary>
		public Package[] TopLevelPackages
		{
			get
			{
				System.Collections.ArrayList result = new System.Collections.ArrayList();
				foreach (Package p in AllPackages)
					if (p.Package_ == null)
						result.Add(p);
				return (Package[])result.ToArray(typeof(Package));
			}
		}

		/// <summary>Adds a service the space's objects find with GetEcoService, or replaces one.</summary>
		public void RegisterEcoService(Type serviceType, object service)
		{
			EcoServiceProvider.RegisterEcoService(serviceType, service);
		}

		/// <summary>The owner of a model-layer object (see ModelElement.GetOwner), or null.</summary>
		public static IObjectInstance GetOwner(IObjectInstance obj)
		{
			if (obj == null)
				return null;
			ModelElement element = obj.AsObject as ModelElement;
			if (element != null)
			{
				ModelElement owner = element.GetOwner();
				return owner == null ? null : owner.AsIObject();
			}
			TaggedValue tv = obj.AsObject as TaggedValue;
			if (tv != null && tv.ModelElement != null)
				return tv.ModelElement.AsIObject();
			Transition transition = obj.AsObject as Transition;
			if (transition != null && transition.Region != null)
				return transition.Region.AsIObject();
			Trigger trigger = obj.AsObject as Trigger;
			if (trigger != null && trigger.Transition != null)
				return trigger.Transition.AsIObject();
			Activity activity = obj.AsObject as Activity;
			if (activity != null)
			{
				ModelLayerObjectBase owner = activity.Transition;
				if (owner == null)
					owner = activity.EntryOf;
				if (owner == null)
					owner = activity.ExitOf;
				if (owner != null)
					return owner.AsIObject();
			}
			return null;
		}

		/// <summary>The package an object is in: the object itself when it is a package, else the first package among its owners; null when there is none.</summary>
		public static Package GetOwningPackage(IObjectInstance obj)
		{
			for (IObjectInstance o = obj; o != null; o = GetOwner(o))
			{
				Package p = o.AsObject as Package;
				if (p != null)
					return p;
			}
			return null;
		}
	}
}
