// Stands in for the shell's HRESULT helper (Microsoft.VisualStudio.ErrorHandler in the shell framework library).
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio
{
	public static class ErrorHandler
	{
		/// <summary>Throws the exception that a failing HRESULT stands for; returns a success code unchanged.</summary>
		public static int ThrowOnFailure(int hr)
		{
			if (hr < 0)
				Marshal.ThrowExceptionForHR(hr);
			return hr;
		}
	}
}
