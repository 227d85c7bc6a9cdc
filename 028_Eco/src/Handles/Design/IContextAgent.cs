/*
 * COM-visible contract with a fixed Guid, exposing an agent window and menu commands addressed by
 * index and bounded by GetMenuCommandCount.
 */
namespace Eco.Handles.Design
{
	using System;
	using System.Runtime.InteropServices;

	using Elrevia.Studio.Interop;

	[ComVisible(true)]
	[Guid("64232B5E-51B4-462D-AA41-890D2032B4E6")]
	public interface IContextAgent
	{
		IInteropWindow GetAgentControl();
		IInteropMenuCommand GetMenuCommand(int index);
		void ExecuteMenuCommand(int index);
		int GetMenuCommandCount();
		bool InitializeIDE();
	}
}
