// Stands in for the shell's service provider wrapper (Microsoft.VisualStudio.Shell.ServiceProvider in the shell framework library).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>
	/// A .NET service provider over the host's OLE service provider: a service is asked for by the
	/// GUID of its type, and the host hands back its IUnknown. A host that is itself a .NET service
	/// provider is asked directly, without the COM round trip (mono cannot unload an application
	/// domain that has handed out a COM wrapper of its objects).
	/// </summary>
	public class ServiceProvider : IServiceProvider, IDisposable
	{
		private static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
		private Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider;

		public ServiceProvider(Microsoft.VisualStudio.OLE.Interop.IServiceProvider sp)
		{
			if (sp == null)
				throw new ArgumentNullException("sp");
			serviceProvider = sp;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == null)
				throw new ArgumentNullException("serviceType");
			IServiceProvider managed = serviceProvider as IServiceProvider;
			if (managed != null)
				return managed.GetService(serviceType);
			return GetService(serviceType.GUID);
		}

		/// <summary>The service registered under that GUID; null where the host has none.</summary>
		public object GetService(Guid guid)
		{
			if (serviceProvider == null)
				return null;
			IntPtr unknown;
			Guid iid = IID_IUnknown;
			int hr = serviceProvider.QueryService(ref guid, ref iid, out unknown);
			if (hr < 0 || unknown == IntPtr.Zero)
				return null;
			try
			{
				return Marshal.GetObjectForIUnknown(unknown);
			}
			finally
			{
				Marshal.Release(unknown);
			}
		}

		public void Dispose()
		{
			serviceProvider = null;
		}
	}
}
