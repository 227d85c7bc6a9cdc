using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Reads a matrix of property values from a reply and hands it to a VariantMatrix_Marshaler.
	/// On the wire: the property count and each property ID (ints), the item count, then per item
	/// its ID (int) and one Variant (type, then value, see Variant.writeGuts) per property in the
	/// order of the IDs. A value of type UNKNOWN is no value and is not handed on.
	/// </summary>
	[JavaFlags(32)]
	internal sealed class VariantMatrix_Reader
	{
		private VariantMatrix_Reader()
		{
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static void read(Command cmd, VariantMatrix_Marshaler marshaler)
		{
			int nProperties = cmd.readInt();
			marshaler.setPropertyCount(nProperties);
			for (int i = 0; i < nProperties; i++)
			{
				marshaler.setPropertyIdAt(i, cmd.readInt());
			}
			int nItems = cmd.readInt();
			marshaler.startItems(nItems);
			for (int j = 0; j < nItems; j++)
			{
				object item = marshaler.startItem(cmd.readInt());
				for (int i = 0; i < nProperties; i++)
				{
					int type = cmd.readInt();
					object value = Variant.readData(cmd, type);
					if (type != Variant.UNKNOWN)
					{
						marshaler.setProperty(item, i, value);
					}
				}
				marshaler.endItem(item);
			}
			marshaler.endItems();
		}
	}
}
