/*
 * Moves TypedResource property values between an item and a Command stream, using typecodes
 * handled by Variant. The two readers store each decoded value through initializeCachedProperty
 * and still read past entries they cannot place, so the stream position stays correct for the
 * caller. writeItem emits a list of property ids, then the value types, then the values;
 * writeItemProperties emits each property id together with its value.
 */
using System;
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class TypedResource_Marshaler
	{
		public TypedResource_Marshaler()
		{
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readItemProperties(TypedResource item, com.quavavio.starteam.vts.comm.Command cmd, Property[] properties)
		{
			// properties is indexed by position in the stream, so it must have at least count
			// slots; a null slot makes the value be skipped by its type through gobbleType instead
			// of decoded.
			int count = cmd.readInt();
			for (int i = 0; i < count; i++)
			{
				Property property = properties[i];
				int typecode = cmd.readInt();
				if (property != null)
				{
					object oIGData = com.quavavio.starteam.vts.pickle.Variant.readData(cmd, typecode);
					item.initializeCachedProperty(property, oIGData);
				}
				else
				{
					com.quavavio.starteam.vts.pickle.Variant.gobbleType(cmd, typecode);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readItem(TypedResource item, com.quavavio.starteam.vts.comm.Command cmd)
		{
			Type type = item.getType();
			int typecode = 0;
			for (int count = cmd.readInt(); count > 0; count--)
			{
				try
				{
					// If propertyForPID raises NoSuchPropertyException, only the id has been
					// consumed, so the catch still reads the typecode and the value to reach the
					// next entry.
					Property property = type.propertyForPID(cmd.readInt());
					typecode = cmd.readInt();
					object oIGData = com.quavavio.starteam.vts.pickle.Variant.readData(cmd, typecode);
					item.initializeCachedProperty(property, oIGData);
				}
				catch (NoSuchPropertyException)
				{
					typecode = cmd.readInt();
					com.quavavio.starteam.vts.pickle.Variant.readData(cmd, typecode);
				}
				finally
				{
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeItem(com.quavavio.starteam.vts.comm.Command cmd, TypedResource item, Property[] properties)
		{
			int count = properties.Length;
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				cmd.writeInt(properties[i].getID());
			}
			// Layout: count, the ids, a literal 1, count again, one type per property taken from
			// its default value, the item's ref id, and then one value per property in the same
			// order.
			cmd.writeInt(1);
			cmd.writeInt(count);
			for (int j = 0; j < count; j++)
			{
				com.quavavio.starteam.vts.pickle.Variant.createVariant(properties[j].getDefaultValue()).writeType(cmd);
			}
			cmd.writeInt(item.getRefID());
			for (int k = 0; k < count; k++)
			{
				if (properties[k] == null)
				{
					// Reports the index of the missing property through Assert.internalError.
					com.quavavio.util.Assert.internalError(new java.lang.StringBuffer().append("TypedResource_Marshaler.writeItem(), n=").append(k).ToString());
				}
				com.quavavio.starteam.vts.pickle.Variant.createVariant(item.get(properties[k].getName())).writeValue(cmd);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeItemProperties(TypedResource item, Property[] properties, com.quavavio.starteam.vts.comm.Command cmd)
		{
			int count = properties.Length;
			cmd.writeInt(count);
			for (int i = 0; i < count; i++)
			{
				Property property = properties[i];
				cmd.writeInt(property.getID());
				com.quavavio.starteam.vts.pickle.Variant.createVariant(item.get(property.getName())).writeGuts(cmd);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
