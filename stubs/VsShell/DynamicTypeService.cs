// Stands in for the shell's type service (Microsoft.VisualStudio.Shell.Design.DynamicTypeService), which the host provides; only the members called.
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell.Design
{
	/// <summary>The host's service that finds the types a project builds and references. The GUID is the
	/// stand-in's own: the host registers the service under it.</summary>
	[Guid("A4B8F2C6-4D1E-4B6F-9C2E-5F0A6D3B7E11")]
	public abstract class DynamicTypeService
	{
		/// <summary>The types the project of that hierarchy can see; null where the host cannot tell.</summary>
		public abstract ITypeDiscoveryService GetTypeDiscoveryService(IVsHierarchy hierarchy);

		/// <summary>Resolves type names as the project of that hierarchy sees them; null where the host cannot tell.</summary>
		public abstract ITypeResolutionService GetTypeResolutionService(IVsHierarchy hierarchy);
	}
}
