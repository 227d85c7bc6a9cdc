namespace Elrevia.Eco.Persistence
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.IO;
	using System.Runtime.Serialization.Formatters;
	using System.Runtime.Serialization.Formatters.Soap;
	using Elrevia.Eco.DataRepresentation;
	using Elrevia.Eco.DesignTimeAttributes;

	/// <summary>
	///     Abstract base class for implementations of persistence mappers which
	///     use a file as physical persistence storage.
	/// </summary>
	/// <remarks>
	///     Implements abstract methods for reading and writing a soap file.
	/// </remarks>
	[ToolboxItem(false)]
	public abstract class PersistenceMapperFile : AbstractPersistenceMapperFile
	{
		/// <summary>
		/// Initializes an instance of PersistenceMapperFile.
		/// </summary>
		protected PersistenceMapperFile()
		{
		}

		/// <summary>
		/// Method to write the datablock as soapFormat to underlying Eco data representation
		/// </summary>
		/// <param name="datablock">Data block to serialize.</param>
		/// <exception cref="System.UnauthorizedAccessException">If user doesn't have write permission.</exception>
		/// <exception cref="System.IO.IOException">
		/// If an I/O error occurs.
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// Invalid file path.
		/// </exception>
		protected override void WriteDatablock(Datablock datablock)
		{
			// FileMode.Create replaces the whole file, and FileShare.None keeps others from
			// reading a half-written file.
			FileStream stream = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
			try
			{
				SoapFormatter soapFormatter = new SoapFormatter();
				// Simple assembly format writes assembly names without version details; reading
				// must use the same setting so saved files can be read back.
				soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
				soapFormatter.Serialize(stream, datablock);
			}
			finally
			{
				// Closed in finally so the file handle is released even when serialization throws.
				stream.Close();
			}
		}

		/// <summary>Reads in the soapformatted datablock from the underlying file. </summary>
		/// <returns>Datablock read from the file.</returns>
		/// <exception cref="System.IO.FileNotFoundException">If file is not found.</exception>
		/// <exception cref="System.Runtime.Serialization.SerializationException">
		/// If there is an error occured during the serialisazion.
		/// </exception>
		protected override Datablock ReadDatablock()
		{
			// FileShare.Read lets other readers in but blocks writers while the file is read.
			FileStream stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				SoapFormatter soapFormatter = new SoapFormatter();
				soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
				return (Datablock)soapFormatter.Deserialize(stream);
			}
			finally
			{
				stream.Close();
			}
		}
	}
}
