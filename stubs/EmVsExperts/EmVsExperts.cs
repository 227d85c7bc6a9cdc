// Stands in for the outside modeler's COM interop library (EmVsExperts): the modeler's expert that the
// `Eco.Ide.VS2005` package connects to, and the client interfaces the package gives it. The modeler is a COM
// server installed with the modeler, which does not exist here: making its expert fails as COM fails for a
// class that is not registered.
using System;
using System.Runtime.InteropServices;

namespace EmVsExperts
{
	/// <summary>What the modeler asks of the `EnvDTE` host.</summary>
	public interface IEMVSClient
	{
		int GetMainWindowHandle();
		void OpenModule(string fileName);
		void ReloadModule(string fileName);
		void UpdateProjectFiles(string modelFileName, string fileList);
	}

	public interface IEMVSClientEx
	{
		void GetModifiedBuffers(out string modifiedBuffers);
	}

	/// <summary>The modeler's expert: runs the modeler on a model file and talks back through the client.</summary>
	public interface IEmVsExpert
	{
		void Connect(IEMVSClient client);
		void Disconnect();
		bool IsEcoModelerRunning();
		void RunEcoModeler(string fileName);
	}

	/// <summary>The modeler's COM class: creating it starts the modeler's COM server, which is not installed here.</summary>
	public class EmVsExpertClass : IEmVsExpert
	{
		/// <summary>REGDB_E_CLASSNOTREG, what COM answers for a class nobody registered.</summary>
		private const int ClassNotRegistered = unchecked((int)0x80040154);

		public EmVsExpertClass()
		{
			throw new COMException("Retrieving the COM class factory for the modeler's expert failed: the modeler is not installed on this machine (class not registered).", ClassNotRegistered);
		}

		void IEmVsExpert.Connect(IEMVSClient client)
		{
		}

		void IEmVsExpert.Disconnect()
		{
		}

		bool IEmVsExpert.IsEcoModelerRunning()
		{
			return false;
		}

		void IEmVsExpert.RunEcoModeler(string fileName)
		{
		}
	}
}
