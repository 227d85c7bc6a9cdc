/*
 * Holds a set of named property values, each wrapped in a Variant and keyed by name in a Java
 * Hashtable. get, put and remove unwrap the Variant, so callers see only the raw data. readGuts
 * and writeGuts stream the table as a count followed by name and Variant pairs, and readGuts
 * replaces any earlier content. copy and copyInto duplicate entries through put, and isEqualTo
 * compares both tables key by key.
 */
using System;
using System.ComponentModel;
using com.ms.win32;
using com.ms.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	[JavaFlags(32)]
	internal class PropertyValues
	{
		[JavaFlags(0)]
		internal java.util.Hashtable m_keyedValueTable;
		[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
		private void InitBlock()
		{
			this.m_keyedValueTable = new java.util.Hashtable();
		}
		[JavaFlags(0)]
		internal PropertyValues()
		{
			this.InitBlock();
		}
		public virtual string[] getPropertyNames()
		{
			if (this.m_keyedValueTable == null)
			{
				Assert.internalError("PropertyValues.getPropertyNames(), m_keyedValueTable=null");
			}
			// Names come out in the Hashtable's enumeration order, which is unspecified, so
			// callers should not rely on it.
			string[] result = new string[this.m_keyedValueTable.size()];
			int j = 0;
			for (java.util.Enumeration names = this.m_keyedValueTable.keys(); names.hasMoreElements(); )
			{
				result[j++] = ((string)names.nextElement());
			}
			return result;
		}
		[JavaFlags(0)]
		internal virtual object get(System.String propertyName)
		{
			// A name that is not in the table yields null.
			com.quavavio.starteam.vts.pickle.Variant value_Renamed = (com.quavavio.starteam.vts.pickle.Variant) this.m_keyedValueTable.get(propertyName);
			return (value_Renamed != null)?value_Renamed.getData():null;
		}
		[JavaFlags(0)]
		internal virtual object put(System.String propertyName, System.Object value)
		{
			// Hashtable.put returns the entry it replaced, so this returns the previous unwrapped
			// data, or null when the name is new.
			com.quavavio.starteam.vts.pickle.Variant result = (com.quavavio.starteam.vts.pickle.Variant) this.m_keyedValueTable.put(propertyName, com.quavavio.starteam.vts.pickle.Variant.createVariant(value));
			return (result != null)?result.getData():null;
		}
		[JavaFlags(0)]
		internal virtual object remove(System.String propertyName)
		{
			// Returns the removed entry's data, or null when the name was absent.
			com.quavavio.starteam.vts.pickle.Variant result = (com.quavavio.starteam.vts.pickle.Variant) this.m_keyedValueTable.remove(propertyName);
			return (result != null)?result.getData():null;
		}
		[JavaFlags(0), JavaThrownExceptions(("1;java/io/IOException;"))]
		internal virtual void readGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Clearing first makes the stream fully replace the table. If the stream repeats a
			// name, the later pair overwrites the earlier one, and the table ends with fewer than
			// size entries.
			this.m_keyedValueTable.clear();
			int size = cmd.readInt();
			for (int i = 0; i < size; ++i)
			{
				string key = cmd.readString();
				this.m_keyedValueTable.put(key, com.quavavio.starteam.vts.pickle.Variant.read(cmd));
			}
		}
		[JavaFlags(0), JavaThrownExceptions(("1;java/io/IOException;"))]
		internal virtual void writeGuts(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The count is written first because readGuts uses it to know how many pairs follow.
			// For example, two properties are written as 2, name1, variant1, name2, variant2.
			int size = this.m_keyedValueTable.size();
			cmd.writeInt(size);
			for (java.util.Enumeration names = this.m_keyedValueTable.keys(); names.hasMoreElements(); )
			{
				string key = ((string)names.nextElement());
				cmd.writeString(key);
				com.quavavio.starteam.vts.pickle.Variant value_Renamed = (com.quavavio.starteam.vts.pickle.Variant) this.m_keyedValueTable.get(key);
				value_Renamed.writeGuts(cmd);
			}
		}
		[JavaFlags(0)]
		internal virtual PropertyValues copy()
		{
			PropertyValues copy = new PropertyValues();
			this.copyInto(copy);
			return copy;
		}
		[JavaFlags(0)]
		internal virtual void copyInto(PropertyValues pv)
		{
			// The stored objects are Variants; put copies each one through Variant's copy
			// constructor, so the target shares no Variant with this one.
			for (java.util.Enumeration names = this.m_keyedValueTable.keys(); names.hasMoreElements(); )
			{
				// Names already in pv are overwritten and its other names remain, so copyInto
				// merges into the target rather than replacing it.
				System.String key = ((System.String) names.nextElement());
				System.Object value_Renamed = this.m_keyedValueTable.get(key);
				pv.put(key, value_Renamed);
			}
		}
		[JavaFlags(0)]
		internal virtual bool isEqualTo(PropertyValues pv)
		{
			// A null argument, or tables of different size, are never equal. Values are compared
			// as Variants through their Equals.
			if (pv != null && this.m_keyedValueTable.size() == (pv.m_keyedValueTable.size()))
			{
				for (java.util.Enumeration names = this.m_keyedValueTable.keys(); names.hasMoreElements(); )
				{
					System.Object name = names.nextElement();
					System.Object myValue = this.m_keyedValueTable.get(name);
					System.Object hisValue = pv.m_keyedValueTable.get(name);
					// hisValue is null when pv lacks the name, and that case is decided by
					// myValue.Equals(null).
					if (myValue != null)
					{
						if (!myValue.Equals(hisValue))
							return false;
					}
					else if (hisValue != null)
						return false;
				}
				// Repeats the check from pv's side so that names present only in pv are also
				// examined.
				for (java.util.Enumeration names = pv.m_keyedValueTable.keys(); names.hasMoreElements(); )
				{
					System.Object name = names.nextElement();
					System.Object myValue = this.m_keyedValueTable.get(name);
					System.Object hisValue = pv.m_keyedValueTable.get(name);
					if (myValue != null)
					{
						if (!myValue.Equals(hisValue))
							return false;
					}
					else if (hisValue != null)
						return false;
				}
				return true;
			}
			return false;
		}
		public override string ToString()
		{
			// Each entry starts with a newline, so an empty table produces an empty string.
			System.String text = "";
			for (java.util.Enumeration names = this.m_keyedValueTable.keys(); names.hasMoreElements(); )
			{
				System.String key = ((System.String) names.nextElement());
				text += "\n Key: \"" + key + "\"";
				text += ", Value: " + ObjectImpl.toString(this.m_keyedValueTable.get(key));
			}
			return text;
		}
		[JavaFlags(32772), JavaThrownExceptions(("1;java/lang/CloneNotSupportedException;"))]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
