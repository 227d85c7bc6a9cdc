using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Eco.Persistence.Xml.Design
{
	/// <summary>A FileNameEditor Wrapper that changes the default Filter, extension and dialog text of the file open dialog.</summary>
	public class NewXmlFileNameEditor : System.Windows.Forms.Design.FileNameEditor
	{
		/// <summary>
		/// This method sets up Filter, dialog text and extension of the file open dialog.
		/// </summary>
		/// <param name="openFileDialog">the open file dialog</param>
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			if (openFileDialog == null)
				throw new ArgumentNullException("openFileDialog");
			
      // Turning off the existence check lets the user type the name of a new XML file instead of
      // picking an existing one.
      openFileDialog.CheckFileExists = false;
			openFileDialog.Title = XmlStringRes.sSpecifyXmlFile;
			// Names typed without an extension get ".xml" added.
			openFileDialog.DefaultExt = "xml";
			openFileDialog.Filter = XmlStringRes.sXmlFileFilter; 
		}
	}
}
