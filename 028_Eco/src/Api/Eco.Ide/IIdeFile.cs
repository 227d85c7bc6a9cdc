using System;
using System.ComponentModel.Design;

namespace Eco.Ide
{
	/// <summary>A file of an IDE project, as the host-neutral ECO tools see it.</summary>
	public interface IIdeFile
	{
		/// <summary>The full file name; setting it renames the file in the project.</summary>
		string Name { get; set; }
		IDomProvider GetCodeDomProvider();
		IIdeProject GetOwningProject();
		IIdeComponent RootComponent { get; }
		IDesignerHost DesignerHost { get; }
		bool IsDesignable { get; }
		bool DesignerActive { get; }
		bool ShowDesigner();
		void CloseDesigner();
		void Show();
		void Show(int offset);
		event EventHandler Closed;
	}
}
