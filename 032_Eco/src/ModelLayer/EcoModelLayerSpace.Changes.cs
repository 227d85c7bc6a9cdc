using System;
using System.Collections;
using Eco.Cache;
using Eco.ObjectRepresentation;
using Eco.Services;

namespace Eco.ModelLayer
{
	/// <summary>A member of a model-layer object changed.</summary>
	public class EcoModelChangeEventArgs : EventArgs
	{
		private readonly IProperty property;

		public EcoModelChangeEventArgs(IProperty property)
		{
			this.property = property;
		}

		/// <summary>The changed member on its object.</summary>
		public IProperty Property
		{
			get { return property; }
		}
	}

	public delegate void EcoModelChangeEventHandler(object sender, EcoModelChangeEventArgs e);

	/// <summary>Asks whether a package may be changed; a handler sets IsReadOnly to refuse changes.</summary>
	public class EcoPackageReadonlyEventArgs : EventArgs
	{
		private readonly Package package;
		private bool isReadOnly;

		public EcoPackageReadonlyEventArgs(Package package)
		{
			this.package = package;
		}

		public Package Package
		{
			get { return package; }
		}

		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set { isReadOnly = value; }
		}
	}

	public delegate void EcoPackageReadonlyEventHandler(object sender, EcoPackageReadonlyEventArgs e);

	/// <summary>
	/// The space's changes: each changed member is told to ModelChanged, a change in a read-only
	/// package is refused (unless SkipMemberChecks is set, as while a package is read from its
	/// file), and the package grabber hears of packages made (at their first change), renamed and
	/// deleted.
	/// </summary>
	public partial class EcoModelLayerSpace
	{
		private bool skipMemberChecks;
		private ICache subscribedCache;
		/// <summary>The last known name of each package, for INewPackageGrabber.Renamed.</summary>
		private readonly Hashtable packageNames = new Hashtable();

		public event EcoModelChangeEventHandler ModelChanged;

		public event EcoPackageReadonlyEventHandler PackageReadOnly;

		/// <summary>While true, changes are not checked against read-only packages.</summary>
		public bool SkipMemberChecks
		{
			get { return skipMemberChecks; }
			set { skipMemberChecks = value; }
		}

		public IVariableFactoryService VariableFactory
		{
			get { return (IVariableFactoryService)GetEcoService(typeof(IVariableFactoryService)); }
		}

		/// <summary>True when a handler of PackageReadOnly says the package may not be changed.</summary>
		public bool IsPackageReadOnly(Package package)
		{
			if (package == null || PackageReadOnly == null)
				return false;
			EcoPackageReadonlyEventArgs args = new EcoPackageReadonlyEventArgs(package);
			PackageReadOnly(this, args);
			return args.IsReadOnly;
		}

		public override bool Active
		{
			get { return base.Active; }
			set
			{
				base.Active = value;
				if (!value)
					Unsubscribe();
				else if (subscribedCache == null)
				{
					subscribedCache = EcoSpaceImplementation.Cache;
					subscribedCache.ValueChanged += new ValueChangedDelegate(CacheValueChanged);
					subscribedCache.ExistenceChanged += new ExistenceChangedDelegate(CacheExistenceChanged);
				}
			}
		}

		private void Unsubscribe()
		{
			if (subscribedCache == null)
				return;
			subscribedCache.ValueChanged -= new ValueChangedDelegate(CacheValueChanged);
			subscribedCache.ExistenceChanged -= new ExistenceChangedDelegate(CacheExistenceChanged);
			subscribedCache = null;
		}

		private IObjectInstance ObjectFor(Locator locator)
		{
			return FrontsidePolicy.ObjectRepresentationProvider.IObjectForLocator(locator);
		}

		private void CacheValueChanged(Locator locator, int memberIndex)
		{
			IObjectInstance obj = ObjectFor(locator);
			if (obj == null || memberIndex < 0 || memberIndex >= obj.Properties.Count)
				return;
			IProperty property = obj.Properties[memberIndex];
			if (!skipMemberChecks && IsPackageReadOnly(GetOwningPackage(obj)))
				throw new InvalidOperationException(GetOwningPackage(obj).Name);
			Package package = obj.AsObject as Package;
			// A new package is told at its first change (its id, set as it is made): while the
			// space makes the object, the program's object is not yet the one it holds.
			if (package != null && !packageNames.Contains(package))
			{
				packageNames[package] = package.Name;
				if (packageGrabber != null)
					packageGrabber.NewPackage(package);
			}
			else if (package != null && property.StructuralFeature.Name == "Name")
			{
				string oldName = (string)packageNames[package];
				packageNames[package] = package.Name;
				if (packageGrabber != null && oldName != package.Name)
					packageGrabber.Renamed(package, oldName);
			}
			if (ModelChanged != null)
				ModelChanged(this, new EcoModelChangeEventArgs(property));
		}

		private void CacheExistenceChanged(Locator locator)
		{
			IObjectInstance obj = ObjectFor(locator);
			Package package = obj == null ? null : obj.AsObject as Package;
			if (package == null)
				return;
			if (obj.Deleted && packageNames.Contains(package))
			{
				packageNames.Remove(package);
				if (packageGrabber != null)
					packageGrabber.Deleting(package);
			}
		}
	}
}
