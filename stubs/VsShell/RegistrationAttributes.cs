// Stands in for the shell's package registration attributes (Microsoft.VisualStudio.Shell.*Attribute in the shell framework library): declarations that the package registration tool writes into the registry; here they only carry their values.
using System;

namespace Microsoft.VisualStudio.Shell
{
	public enum VsDockStyle
	{
		none = -1,
		MDI,
		Float,
		Linked,
		Tabbed,
	}

	/// <summary>Base of the declarations a package makes for its registration.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public abstract class RegistrationAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class DefaultRegistryRootAttribute : Attribute
	{
		public DefaultRegistryRootAttribute(string root) { Root = root; }
		public string Root { get; private set; }
	}

	/// <summary>
	/// The shell's own PackageRegistrationAttribute carries further settings, such as
	/// AllowsBackgroundLoading. This stub keeps only UseManagedResourcesOnly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class PackageRegistrationAttribute : RegistrationAttribute
	{
		public bool UseManagedResourcesOnly { get; set; }
	}

	/// <summary>The package load key: the edition, version, product and company it was issued for, and the resource that holds it.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideLoadKeyAttribute : RegistrationAttribute
	{
		public ProvideLoadKeyAttribute(string minimumEdition, string productVersion, string productName, string companyName, short resourceId)
		{
			MinimumEdition = minimumEdition;
			ProductVersion = productVersion;
			ProductName = productName;
			CompanyName = companyName;
			ResourceId = resourceId;
		}
		public string MinimumEdition { get; private set; }
		public string ProductVersion { get; private set; }
		public string ProductName { get; private set; }
		public string CompanyName { get; private set; }
		public short ResourceId { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class InstalledProductRegistrationAttribute : RegistrationAttribute
	{
		public InstalledProductRegistrationAttribute(bool useInterface, string productName, string productDetails, string productId)
		{
			UseInterface = useInterface;
			ProductName = productName;
			ProductDetails = productDetails;
			ProductId = productId;
		}
		public bool UseInterface { get; private set; }
		public string ProductName { get; private set; }
		public string ProductDetails { get; private set; }
		public string ProductId { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideMenuResourceAttribute : RegistrationAttribute
	{
		public ProvideMenuResourceAttribute(short resourceID, int version) { ResourceID = resourceID; Version = version; }
		public short ResourceID { get; private set; }
		public int Version { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideToolboxItemsAttribute : RegistrationAttribute
	{
		public ProvideToolboxItemsAttribute(int version) { Version = version; }
		public int Version { get; private set; }
	}

	/// <summary>The UI context (by GUID) in which the shell loads the package by itself.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideAutoLoadAttribute : RegistrationAttribute
	{
		public ProvideAutoLoadAttribute(string cmdUiContextGuid) { LoadGuid = new Guid(cmdUiContextGuid); }
		public Guid LoadGuid { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorExtensionAttribute : RegistrationAttribute
	{
		public ProvideEditorExtensionAttribute(Type factoryType, string extension, int priority)
		{
			FactoryType = factoryType;
			Extension = extension;
			Priority = priority;
		}
		public Type FactoryType { get; private set; }
		public string Extension { get; private set; }
		public int Priority { get; private set; }
		public int NameResourceID { get; set; }
		public string ProjectGuid { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorFactoryAttribute : RegistrationAttribute
	{
		public ProvideEditorFactoryAttribute(Type factoryType, short nameResourceID)
		{
			FactoryType = factoryType;
			NameResourceID = nameResourceID;
		}
		public Type FactoryType { get; private set; }
		public short NameResourceID { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorLogicalViewAttribute : RegistrationAttribute
	{
		public ProvideEditorLogicalViewAttribute(Type factoryType, string logicalViewGuid)
		{
			FactoryType = factoryType;
			LogicalView = new Guid(logicalViewGuid);
		}
		public Type FactoryType { get; private set; }
		public Guid LogicalView { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideToolWindowAttribute : RegistrationAttribute
	{
		public ProvideToolWindowAttribute(Type toolType) { ToolType = toolType; }
		public Type ToolType { get; private set; }
		public VsDockStyle Style { get; set; }
		/// <summary>The GUID of the window it docks beside.</summary>
		public string Window { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideToolWindowVisibilityAttribute : RegistrationAttribute
	{
		public ProvideToolWindowVisibilityAttribute(Type toolWindow, string commandUIGuid)
		{
			ToolWindow = toolWindow;
			CommandUIGuid = new Guid(commandUIGuid);
		}
		public Type ToolWindow { get; private set; }
		public Guid CommandUIGuid { get; private set; }
	}
}
