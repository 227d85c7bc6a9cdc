using System;
using java.text;
using java.util;

namespace com.elrevia.starteam.gui.model
{
public class L10N
{
	/**
	* Generates a string from a single arg message.
	*/
	public static string formatNumber(java.lang.Number n)
	{
    	// Generate a message in the format {#}, where the # symbol
    	// mirrors the actual integer value
    	object[] idVals = new object[1];
    	idVals[0] = n;
    	// The message format {0} renders the number with the default locale's grouping and digits.
    	return MessageFormat.format(SINGLE_ARG, (object[])idVals);
	}


	/**
	 * Generates a string version of a signed int.
	 */
	public static string formatInt(int n)
	{
		return formatNumber(new java.lang.Integer(n));
	}

	/**
		Sorts an array of objects by their getText method
	**/
	public static void sort(object[] data, StringView view)
	{
		// With a null collator, from English locales or an unset m_collator, SortImpl falls back
		// to a lower-cased string compare.
		Collator c = getCollator();
		com.quavavio.util.QuickSort.sortArray(data, new SortImpl(view, c));
	}

	/**
		Sorts an Vector of objects by their getText method
	**/
	public static void sort(java.util.Vector data, StringView view)
	{
		Collator c = getCollator();
		com.quavavio.util.QuickSort.sort(new SortableImpl(view, c, data));
	}

    public static void sort(string[] data)
    {
        sort(data, new MyView());
    }		

	/**
		Returns the collator to use for sorting.
		Will return NULL if no locale specific compare is required.
	 */
	public static Collator getCollator()
	{
		return m_collator;
	}

	/// <summary>
	/// English returns null so callers use plain case-insensitive compare; other locales get a
	/// locale collator.
	/// </summary>
	public static Collator createCollator(bool caseSensitive)
	{
		Collator c;
		Locale l = Locale.getDefault();
		string lang = l.getLanguage();

		if(lang.Equals("en"))
			c = null; // Default string compare works fine for English
		else
		{
			c = Collator.getInstance(l);

			if(c != null)
			{
				// Identical strength separates every difference; tertiary still distinguishes case
				// and accents, ignoring only finer variants.
				if(caseSensitive)
					c.setStrength(Collator.IDENTICAL);
				else
					c.setStrength(Collator.TERTIARY);

				// Japanese gets full decomposition so compatibility forms such as width variants
				// compare equal; other languages use canonical decomposition.
				if(lang.Equals("ja"))
					c.setDecomposition(Collator.FULL_DECOMPOSITION);
				else
					c.setDecomposition(Collator.CANONICAL_DECOMPOSITION);
			}
		}

		return c;
	}

	public class MyView : StringView
	{
		public virtual string getText(object o)
		{
			return com.ms.vjsharp.lang.ObjectImpl.toString(o);
		}
	}

	public class SortImpl : com.quavavio.util.SortCompare
	{
		public virtual int compare(object a, object b)
		{
			string sa = view.getText(a);
			string sb = view.getText(b);
			if(collator != null)
			{
				return collator.compare(sa, sb);
			}
			else
			{
			    // Do a case insensitive sort.
			    sa = com.ms.vjsharp.lang.StringImpl.toLowerCase(sa);
			    sb = com.ms.vjsharp.lang.StringImpl.toLowerCase(sb);
			    return com.ms.vjsharp.lang.StringImpl.compareTo(sa, sb);
			}
		}
		public SortImpl(StringView view, Collator collator)
		{
			this.view = view;
			this.collator = collator;
		}
		public readonly java.text.Collator collator;
		public readonly StringView view;
	}

	public class SortableImpl : com.quavavio.util.Sortable
	{
		public virtual int compare(object a, object b)
		{
			string sa = view.getText(a);
			string sb = view.getText(b);
			if(collator != null)
			{
				return collator.compare(sa, sb);
			}
			else
			{
			    // Do a case insensitive sort.
			    sa = com.ms.vjsharp.lang.StringImpl.toLowerCase(sa);
			    sb = com.ms.vjsharp.lang.StringImpl.toLowerCase(sb);
			    return com.ms.vjsharp.lang.StringImpl.compareTo(sa, sb);
			}
		}

		public virtual object get(int i)
		{
			return data.elementAt(i);
		}

		public virtual void set(int i, object o)
		{
			data.setElementAt(o, i);
		}

		public virtual int size()
		{
			return data.size();
		}
		public SortableImpl(StringView view, Collator collator, java.util.Vector data)
		{
			this.view = view;
			this.collator = collator;
			this.data = data;
		}
		public readonly java.text.Collator collator;
		public readonly java.util.Vector data;
		public readonly StringView view;
	}


	private const string SINGLE_ARG = "{0}";
	/// <summary>
	/// Never assigned here, so getCollator returns null unless it is set elsewhere in the class.
	/// </summary>
	private static Collator m_collator;

} // class L10N


} // namespace 

/** END OF FILE **/
