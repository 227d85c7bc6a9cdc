/*
 * Keeps data only in the inherited cache and never in storage: WriteDatablock discards its input,
 * and EnsureCacheCurrent loads the cache with no staleness check.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using Eco.UmlRt;
using Eco.DataRepresentation;
using Eco.Globalization;
using Eco.DesignTimeAttributes;
using Eco.Handles;
using Eco.Persistence.Xml;

namespace Eco.Persistence
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(PersistenceMapperXml), "Eco.Persistence.PersistenceMapperMemory.bmp")]
	public sealed class PersistenceMapperMemory : AbstractDataBlockPersistenceMapper
	{
		protected override void EnsureCacheCurrent()
		{
			EnsureCache();
		}

		protected override void WriteDatablock(Datablock datablock)
		{
		}

		/// <summary>
		/// Empty override, so the base class's deactivation step does not run.
		/// </summary>
		protected override void Deactivating()
		{
		}
	}
}
