namespace Elrevia.Eco.Persistence
{
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using Elrevia.Eco.DataRepresentation;
	using Elrevia.Eco.DesignTimeAttributes;
	using Elrevia.Eco.Services;

	/// <summary>
	///    Component that stores data in soap format file.
	/// </summary>
	/// <remarks>
	///    This is the most simple implementation of a persistence mapper available in ARL.
	/// </remarks>
	[ToolboxBitmap(typeof(PersistenceMapperXml), "Elrevia.Eco.Persistence.PersistenceMapperXml.bmp")]
	[ToolboxItem(true)]
	[ComponentHelp("Elrevia.Eco.Persistence.Design.PersistenceMapperXmlInspector", "Elrevia.Eco.Handles.Design")]
	public sealed class PersistenceMapperXml : PersistenceMapperFile
	{
		/// <summary>
		/// Initializes an instance of PersistenceMapperXml.
		/// </summary>
		public PersistenceMapperXml()
		{
		}
	}
}
