/*
 * Holds one piece of display text in one of three shapes: a fallback string, a single localized
 * string tagged with its locale, or a full set of per-locale translations. It reads and writes
 * that text over a Command stream. On reads, readGuts picks the shape from a flag, but only when
 * the store supports 100 at "1.9"; otherwise a single string is read. On writes, write compares
 * the value with an older cache so only added, changed and dropped locales are sent. copyForModify
 * applies a change to a copy, and getDisplayName prefers the localized text over the fallback.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using java.lang;
using java.util;

namespace com.quavavio.starteam.vts.pickle
{
	public class TranslationCache
	{
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static string EMPTY;
		/// <summary>
		/// These values match the flags readGuts branches on: 0 reads the fallback only, 1 reads a
		/// locale and its text, 2 reads all three single-string fields, and 3 reads a full
		/// translation set.
		/// </summary>
		public const int TRANSLATIONS_FALLBACK = 0;
		public const int TRANSLATIONS_CLIENT = 1;
		public const int TRANSLATIONS_FALLBACK_AND_CLIENT = 2;
		public const int TRANSLATIONS_ALL = 3;

		private string m_fallback;

		private string m_localized;

		/// <summary>
		/// Locale of m_localized: the closest defined locale to the default when built from
		/// translations, the default locale for the string constructor, and null after a
		/// fallback-only read.
		/// </summary>
		private Locale m_locale;

		private Translations m_translations;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static Locale INVARIANT;

		/// <summary>
		/// Leaves every field null until readGuts or copy fills them in.
		/// </summary>
		private TranslationCache()
		{
		}

		public TranslationCache(string localized)
		{
			m_localized = localized;
			m_locale = Locale.getDefault();
			m_fallback = null;
			m_translations = null;
		}

		/// <summary>
		/// The set is kept by reference, and m_localized caches the text of the defined locale
		/// closest to the JVM default.
		/// </summary>
		public TranslationCache(Translations t)
		{
			m_translations = t;
			m_fallback = t.getDefault();
			m_locale = t.closestDefined(Locale.getDefault());
			m_localized = t.getTranslation(m_locale);
		}

		/// <summary>
		/// On a single-string cache the copy's text and locale are replaced; with a translation set
		/// only the copied set changes, and the copy's cached m_localized and m_locale stay as they
		/// were.
		/// </summary>
		internal virtual TranslationCache copyForModify(Locale locale, string text)
		{
			TranslationCache translationCache = copy();
			if (translationCache.m_translations == null)
			{
				translationCache.m_localized = text;
				translationCache.m_locale = locale;
			}
			else
			{
				translationCache.m_translations.setTranslation(locale, text);
			}
			return translationCache;
		}

		public virtual string getFallBack()
		{
			return m_fallback;
		}

		public virtual string getLocalized(int xx)
		{
			return m_localized;
		}

		public virtual Translations getTranslations()
		{
			return m_translations;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal static TranslationCache read(Command store, int flag)
		{
			TranslationCache translationCache = new TranslationCache();
			translationCache.readGuts(store, flag);
			return translationCache;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void readGuts(Command store, int flag)
		{
			// Each branch sets all four fields, so nothing stale survives when readGuts reruns on
			// the same instance.
			if (store.supports((short)100, "1.9"))
			{
				if (flag == 3)
				{
					Translations translations = readTranslations(store);
					this.m_translations = translations;
					this.m_fallback = translations.getDefault();
					this.m_locale = translations.closestDefined(Locale.getDefault());
					this.m_localized = translations.getTranslation(this.m_locale);
				}
				else if (flag == 2)
				{
					this.m_fallback = store.readString();
					this.m_locale = store.readLocale();
					this.m_localized = store.readString();
					this.m_translations = null;
				}
				else if (flag == 0)
				{
					this.m_fallback = store.readString();
					this.m_localized = null;
					this.m_locale = null;
					this.m_translations = null;
				}
				else if (flag == 1)
				{
					this.m_locale = store.readLocale();
					this.m_localized = store.readString();
					this.m_fallback = null;
					this.m_translations = null;
				}
				else
				{
					// An unknown flag is reported, and any field not yet set stays null.
					Assert.internalError("TranslationCache.readGuts;flag=" + flag);
				}
			}
			else
			{
				// Peers without that support send only one string, which becomes the fallback;
				// m_locale is not touched here.
				this.m_fallback = store.readString();
				this.m_localized = null;
				this.m_translations = null;
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private static Translations readTranslations(Command cmd)
		{
			Translations translations = new Translations();
			translations.setDefault(cmd.readString());
			int count = cmd.readInt();
			for (int i = 0; i < count; i++)
			{
				Locale locale = cmd.readLocale();
				string translation = cmd.readString();
				translations.setTranslation(locale, translation);
			}
			return translations;
		}

		/// <summary>
		/// Null-safe: two nulls are equal, one null is not.
		/// </summary>
		public static bool areEqual(TranslationCache a, TranslationCache b)
		{
			if (a == null && b == null)
			{
				return true;
			}
			return a != null && b != null && a.isEqualTo(b);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void write(Command store, TranslationCache old)
		{
			if (store.supports((short)100, "1.9"))
			{
				Translations oldTranslations = (old == null) ? null : old.getTranslations();
				Translations newTranslations = this.getTranslations();
				// A single-string cache is sent in the same three-section layout that
				// saveTranslations uses: default text, added locales, changed entries, then
				// locales sent by the third list.
				if (newTranslations == null)
				{
					string defaultText = (this.m_fallback != null) ? this.m_fallback : this.m_localized;
					store.writeString(defaultText);
					store.writeInt(0);
					// For the invariant locale no localized entry is sent, so both entry lists are
					// written as empty.
					if (this.m_locale.Equals(TranslationCache.INVARIANT))
					{
						store.writeInt(0);
						store.writeInt(0);
						return;
					}
					// When old has the same locale, the text goes out as one changed entry (1,
					// locale, text) followed by an empty third list; old.m_locale must be non-null
					// here.
					if (old != null && old.m_locale.Equals(this.m_locale))
					{
						store.writeInt(1);
						store.writeLocale(this.m_locale);
						store.writeString(this.m_localized);
						store.writeInt(0);
						return;
					}
					// Otherwise there are no changed entries, and the locale and text go out as
					// the single entry of the third list.
					store.writeInt(0);
					store.writeInt(1);
					store.writeLocale(this.m_locale);
					store.writeString(this.m_localized);
					return;
				}
				TranslationCache.saveTranslations(store, oldTranslations, newTranslations);
				return;
			}
			else
			{
				// Older peers get one string: the translation for the current default locale, or
				// the set's default if that locale has none.
				string value;
				if (this.getTranslations() == null)
				{
					value = ((this.m_fallback != null) ? this.m_fallback : this.m_localized);
				}
				else
				{
					value = this.m_translations.getTranslation(Locale.getDefault());
					if (value == null)
					{
						value = this.m_translations.getDefault();
					}
				}
				store.writeString(value);
				return;
			}
		}

		/// <summary>
		/// other must be non-null; caches with and without a translation set are never equal, even
		/// when their strings match.
		/// </summary>
		public virtual bool isEqualTo(TranslationCache other)
		{
			int otherHasNoTranslations = (other.m_translations == null) ? 1 : 0;
			int hasNoTranslations;
			if (m_translations == null)
				hasNoTranslations = 1;
			else
				hasNoTranslations = 0;
			if (otherHasNoTranslations == hasNoTranslations)
			{
				if (m_translations != null && !m_translations.isEqualTo(other.m_translations))
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return eq2(other.m_fallback, m_fallback) && eq2(other.m_localized, m_localized) && eq2(other.m_locale, m_locale);
		}

		/// <summary>
		/// Null-safe Equals: both null gives true, exactly one null gives false.
		/// </summary>
		private bool eq2(object a, object b)
		{
			if (a == null)
			{
				if (b == null)
				{
					return true;
				}
				return false;
			}
			else
			{
				if (b == null)
				{
					return false;
				}
				return a.Equals(b);
			}
		}

		/// <summary>
		/// The translation set is duplicated through Translations.copy, so changes made through
		/// copyForModify land in the copy's set rather than in this one.
		/// </summary>
		internal virtual TranslationCache copy()
		{
			return new TranslationCache
			{
				m_fallback = m_fallback,
				m_locale = m_locale,
				m_localized = m_localized,
				m_translations = ((m_translations != null) ? m_translations.copy() : null)
			};
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public static void saveTranslations(Command cmd, Translations oldt, Translations newt)
		{
			cmd.writeString(newt.getDefault());
			Locale[] newLocales = newt.getLocales();
			Locale[] oldLocales = ((oldt == null) ? new Locale[0] : oldt.getLocales());
			Locale[] added = TranslationCache.getAdded(oldLocales, newLocales);
			cmd.writeInt(added.Length);
			for (int i = 0; i < added.Length; i++)
			{
				cmd.writeLocale(added[i]);
			}
			Locale[] modified = TranslationCache.getModified(newt, newLocales, oldt, oldLocales);
			cmd.writeInt(modified.Length);
			for (int j = 0; j < modified.Length; j++)
			{
				cmd.writeLocale(modified[j]);
				string translation = newt.getTranslation(modified[j]);
				cmd.writeString(translation);
			}
			Locale[] added2 = TranslationCache.getAdded(newLocales, oldLocales);
			cmd.writeInt(added2.Length);
			for (int k = 0; k < added2.Length; k++)
			{
				cmd.writeLocale(added2[k]);
				string translation = newt.getTranslation(added2[k]);
				cmd.writeString(translation);
			}
		}

		public virtual string getDisplayName()
		{
			return (m_localized == null) ? m_fallback : m_localized;
		}

		/// <summary>
		/// Only locales whose texts are non-null in both sets and differ are listed; locales new to
		/// newt are left to getAdded.
		/// </summary>
		private static Locale[] getModified(Translations newt, Locale[] newlist, Translations oldt, Locale[] oldlist)
		{
			Vector vector = new Vector();
			int i;
			for (i = 0; i < newlist.Length; i++)
			{
				Locale locale = newlist[i];
				string translation = newt.getTranslation(locale);
				string oldTranslation = (oldt != null) ? oldt.getTranslation(locale) : null;
				if (oldTranslation != null && translation != null && !translation.Equals(oldTranslation))
				{
					vector.addElement(locale);
				}
			}
			Locale[] modified = new Locale[vector.size()];
			vector.copyInto(modified);
			return modified;
		}

		/// <summary>
		/// Keeps the order of newlist; each entry is checked against all of oldlist, so the cost is
		/// length times length.
		/// </summary>
		private static Locale[] getAdded(Locale[] newlist, Locale[] oldlist)
		{
			Vector vector = new Vector();
			int i;
			for (i = 0; i < newlist.Length; i++)
			{
				if (!TranslationCache.isMember(newlist[i], oldlist))
				{
					vector.addElement(newlist[i]);
				}
			}
			Locale[] added = new Locale[vector.size()];
			vector.copyInto(added);
			return added;
		}

		/// <summary>
		/// A null list counts as empty, so nothing is a member.
		/// </summary>
		private static bool isMember(Locale l, Locale[] list)
		{
			if (list == null)
			{
				return false;
			}
			for (int i = 0; i < list.Length; i++)
			{
				if (l.Equals(list[i]))
				{
					return true;
				}
			}
			return false;
		}

		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
