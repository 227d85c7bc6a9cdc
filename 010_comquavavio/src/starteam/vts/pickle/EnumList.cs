/*
 * Holds parallel arrays describing an enumeration's choices: codes, text IDs and display texts.
 * IDs, flags and a default index are filled only when the list is read from a Command. Index i in
 * each array describes the same choice, and getSize checks that codes and text IDs have equal
 * length. Equality and hashing look only at codes and text IDs, never at texts. Arrays are stored
 * and returned by reference, so the getters, setAt and the copy constructor all share the caller's
 * arrays.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam.vts.pickle
{
	
	/// <summary>This class contains all of the propert information associated with an enum</summary>
	internal class EnumList
	{
		[JavaFlags(0)]
		internal EnumList(int count, int[] codes, int[] textids, string[] texts)
		{
			m_textIDs = textids;
			m_texts = texts;
			if (codes != null)
			{
				m_codes = codes;
			}
			else
			{
				// Without explicit codes, the codes are 0 to count-1; for example, count 3 gives
				// {0,1,2}. Math.Max turns a negative count into an empty array, and the loop then
				// does not run.
				m_codes = new int[Math.Max(0, count)];
				for (int i = 0; i < count; i++)
				{
					m_codes[i] = i;
				}
			}
		}

		[JavaFlags(0)]
		internal EnumList(EnumList list)
		{
			// Shares the source arrays rather than copying them, so setAt on either list is
			// visible in both.
			m_codes = list.getCodes();
			m_texts = list.getTexts();
			m_textIDs = list.getTextIDs();
		}

		[JavaFlags(0)]
		internal EnumList()
		{
		}

		//----------------------------------------------------------------------
		// World of Object.
		//----------------------------------------------------------------------
		public override bool Equals(object obj)
		{
			if (obj != null && obj is EnumList)
			{
				EnumList oEnumList = (EnumList)(obj);
				int mySize = m_codes.Length;
				int itsSize = oEnumList.getCodes().Length;
				if (mySize != itsSize)
				{
					return false;
				}
				for (int i = 0; i < mySize; i++)
				{
					// Texts are not compared, so two lists that differ only in their text strings
					// are equal.
					if (m_codes[i] != oEnumList.getCodes()[i] || m_textIDs[i] != oEnumList.getTextIDs()[i])
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int count = m_codes.Length;
			// Starts from the count and folds in each code and text ID with 37. For codes {1} and
			// text IDs {5}: h starts at 1, becomes 1*37+1=38, then 38*37+5=1411.
			int h = count;
			for (int i = 0; i < count; i++)
			{
				h = h * 37 + m_codes[i];
				h = h * 37 + m_textIDs[i];
			}
			return h;
		}

		public virtual int getSize()
		{
			// Codes and text IDs must line up one to one. A length mismatch is reported through
			// Assert.internalError before the code count is returned.
			if (m_codes.Length != m_textIDs.Length)
			{
				Assert.internalError("EnumList.getSize()");
			}
			return m_codes.Length;
		}

		public virtual int getCodeAt(int i)
		{
			return m_codes[i];
		}

		public virtual string getTextAt(int i)
		{
			return m_texts[i];
		}

		public virtual int getTextIDAt(int i)
		{
			return m_textIDs[i];
		}

		public virtual void setAt(int i, string text)
		{
			m_texts[i] = text;
		}

		public virtual void setAt(int i, int textID)
		{
			m_textIDs[i] = textID;
		}

		public virtual void setLangauge(int languageCode)
		{
			m_languageCode = languageCode;
		}

		public virtual int getDefault()
		{
			return m_defaultIndex;
		}

		public virtual int[] getCodes()
		{
			return m_codes;
		}

		public virtual int[] getTextIDs()
		{
			return m_textIDs;
		}

		public virtual string[] getTexts()
		{
			return m_texts;
		}

		//----------------------------------------------------------------------
		// UI Display.
		//----------------------------------------------------------------------
		public override string ToString()
		{
			string NL = java.lang.System.getProperty("line.separator");
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			buf.append(ObjectImpl.jloToString(this) + NL);
			for (int i = 0; i < m_codes.Length; i++)
			{
				buf.append("  " + m_codes[i] + ": " + m_texts[i] + NL);
			}
			return buf.ToString();
		}

		//----------------------------------------------------------------------
		// Reading and writing.
		//----------------------------------------------------------------------
		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static EnumList read(Command store)
		{
			EnumList list = new EnumList();
			list.readGuts(store);
			return list;
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readGuts(Command store)
		{
			// Reads six items in this order: IDs, codes, text IDs, texts, flags and the default
			// index.
			m_IDs = store.readIntArray();
			m_codes = store.readIntArray();
			m_textIDs = store.readIntArray();
			m_texts = store.readStringArray();
			m_flags = store.readIntArray();
			m_defaultIndex = store.readInt();
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void writeGuts(Command store)
		{
			// Writes codes, text IDs and texts, then a literal 0 int. IDs, flags and the default
			// index are not written.
			store.writeIntArray(m_codes);
			store.writeIntArray(m_textIDs);
			store.writeStringArray(m_texts);
			store.writeInt(0);
		}

		private int[] m_IDs;

		private int[] m_flags;

		private int[] m_codes;

		private int[] m_textIDs;

		private string[] m_texts;

		private int m_languageCode;

		private int m_defaultIndex;

		//----------------------------------------------------------------------
		// Data structs methods.
		//----------------------------------------------------------------------
		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
