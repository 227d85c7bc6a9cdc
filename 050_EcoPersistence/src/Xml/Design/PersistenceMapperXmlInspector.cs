using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Eco.Handles.Design; 

namespace Eco.Persistence.Xml.Design
{
	/// <summary>
	/// Design-time inspector for PersistenceMapperXml.
	/// </summary>
	[System.CLSCompliant (true)]
	[ExcludeFromCodeCoverage]
	internal sealed class PersistenceMapperXmlInspector : Eco.DesignTimeAttributes.Inspector
	{
		public PersistenceMapperXmlInspector()
		{
		}

		/// <summary>
		/// Builds a hint for the component that reminds the user to set the file name.
		/// </summary>
		/// <param name="component">The component for which we are building a tooltip hint string</param>
		/// <returns></returns>
		public override string RetrieveToolTip (object component)
		{
			// Components of any other type get an empty tooltip, so the inspector adds no hint for
			// them.
			Eco.Persistence.PersistenceMapperXml subscriber = component as Eco.Persistence.PersistenceMapperXml;
			if (subscriber == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder();
			// The flag is true when a file name is set; a null name and an empty name are treated
			// alike.
			HintHelper.AddHintString(sb, (subscriber.FileName != null && subscriber.FileName.Length > 0), XmlStringRes.sHelpSetFilename);

			return sb.ToString();
		}
	}
}
