/*
 * Stores the whole data block as a SOAP-serialized object graph in FileName, supplying the file
 * mapper's concrete write and read pair.
 */
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

using Eco.Handles;
using Eco.DataRepresentation;
using Eco.Globalization;
using Eco.Persistence.Xml;

namespace Eco.Persistence
{
	[System.ComponentModel.ToolboxItem(false)]
	public abstract class PersistenceMapperFile : AbstractPersistenceMapperFile
	{
		#region Protected parts

		protected override void WriteDatablock(Datablock datablock)
		{
			// FileMode.Create truncates an existing file, and FileShare.None keeps other readers
			// and writers out until the finally block closes the stream.
			FileStream fileStream =
				new FileStream(this.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
			try
			{
				SoapFormatter formatter = new SoapFormatter();
				// Simple assembly format records assembly names without full version details, so a
				// file can still be read after the assembly version changes.
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
				formatter.Serialize(fileStream, datablock);
			}
			finally
			{
				fileStream.Close();
			}
		}

		protected override Datablock ReadDatablock()
		{
			// Shared read lets other readers open the file at the same time; a missing file throws
			// here, which is why GetCache checks for existence first.
			FileStream fileStream =
				new FileStream(this.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				SoapFormatter formatter = new SoapFormatter();
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
				return (Datablock)formatter.Deserialize(fileStream);
			}
			finally
			{
				fileStream.Close();
			}
		}

		#endregion
	}
}
