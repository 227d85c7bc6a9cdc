using System;

namespace com.quavavio.diff
{
	using System;
	using java.io;
	using java.lang;
	using java.util;
	using com.ms.vjsharp.lang;

	/// <summary>
	/// A basic Sequence, which returns a DiffCompare that considers equal all lines
	/// which are mutually-identical (case-sensitive String compare) and mutually non-identical
	/// otherwise. Useful for inline-diff compares
	/// </summary>
	public class IntralineSequence : Object, Sequence
	{
		/// <summary>
		/// Fragments are always strings, so both the hash and the equality check cast without
		/// testing the type. Any non-string element added through add() would fail here.
		/// </summary>
		private class IntralineDiffCompare : Object, DiffCompare
		{

			/// <summary>
			/// Returns the hash code of the given object, which is a String.
			/// </summary>
			public int hashObject(Object @object)
			{
				return StringImpl.hashCode((string) @object);
			}

			/// <summary>
			/// Determines whether the two objects are equal, comparing them
			/// as case-sensitive strings.
			/// </summary>
			/// <param name="source">the source object for the compare operation</param>
			/// <param name="target">the target object for the compare operation</param>
			/// <returns>true if objects considered equal</returns>
			public bool equalObjects(Object source, Object target)
			{
				return StringImpl.equals((string) source, (string) target);
			}
		}

		private const int SYMBOLS = 1;
		private const int LOWERCASE = 2;
		private const int LETTERS = 3;
		private const int WHITE = 4;
		private const int DIGITS = 5;

		internal Vector m_fragments = new Vector();

		static private DiffCompare m_diffCompareSingleton = null;

		public IntralineSequence(CharSequence chars) : this (chars, false)
		{
		}
		public IntralineSequence(CharSequence chars, bool bCharacterBased)
		{
			// In character mode, each character becomes its own one-character fragment, so the
			// diff works letter by letter.
			if (bCharacterBased)
			{
				for (int i = 0; i < chars.length(); i++)
				{
					m_fragments.addElement(StringImpl.valueOf(chars.charAt(i)));
				}

			}
			else if (chars.length() != 0)
			{
				// In word mode, a fragment runs until the character class changes. Symbols never
				// group, so each symbol stands alone.
				int type = getCharType(chars.charAt(0));
				int start = 0;

				for (int i = 0; i < chars.length(); i++)
				{
					int newType = getCharType(chars.charAt(i));

					// Treat symbols via character-based compares
					if (type != newType || type == SYMBOLS)
					{
						// Alert! Alert! There be a change! Capture the inversion!
						this.addFragment(chars, start, i);

						start = i;
						type = newType;
					}
				}

				// Adds whatever remains after the loop, so the tail of the text is never lost.
				if (start < chars.length())
				{
					this.addFragment(chars, start, chars.length());
				}
			}
		}

		/// <summary>
		/// Does uber-simple character classification for faster lookup.
		/// </summary>
		/// <param name="ch">the character to be classified</param>
		/// <returns>an enum describing the character type</returns>
		static private int getCharType(char ch)
		{
			// Lowercase and other letters share one class, so case changes inside a word do not
			// split it.
			if (Character.isLowerCase(ch))
				return LETTERS;

			if (Character.isLetter(ch))
				return LETTERS;

			if (Character.isDigit(ch))
				return DIGITS;

			if (Character.isWhitespace(ch))
				return WHITE;

			// So... not a letter, not a number, not whitespace...
			// What else do we have to choose from?
			return SYMBOLS;
		}

		private void addFragment(CharSequence chars, int start, int end)
		{
			// This part is definitely slow - buffer the characters into a string
			StringBuffer buf = new StringBuffer(end - start);
			for (int j = start; j < end; j++)
			{
				buf.append(chars.charAt(j));
			}

			m_fragments.addElement(buf.ToString());
		}

		// Interface Sequence

		public virtual bool add(Object o)
		{
			m_fragments.addElement(o);
			return true;
		}
		
		public virtual Object get(int index)
		{
			return m_fragments.elementAt(index);
		}

		public virtual int size()
		{
			return m_fragments.size();
		}

		/// <summary>
		/// This is created lazily and without locking, so two threads racing here may each build
		/// their own instance. That does no harm, because the compare holds no state.
		/// </summary>
		public static DiffCompare getDiffCompare()
		{
			if (m_diffCompareSingleton == null)
			{
				m_diffCompareSingleton = new IntralineDiffCompare();
			}

			return m_diffCompareSingleton;
		}

	}
}
