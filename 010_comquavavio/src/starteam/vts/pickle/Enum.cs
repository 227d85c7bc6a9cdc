using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;

namespace com.quavavio.starteam.vts.pickle
{
	
	/// <summary>
	/// An enumeration (a.k.a. "choice list") in a type.  Note that the
	/// constructor of this object does <em>not</em> clone its arguments.
	/// Users are forbidden from changing these arguments, and Pico servers
	/// do not change either of the Filed types in the arguments.
	/// </summary>
	/// <remarks>
	/// An enumeration (a.k.a. "choice list") in a type.  Note that the
	/// constructor of this object does <em>not</em> clone its arguments.
	/// Users are forbidden from changing these arguments, and Pico servers
	/// do not change either of the Filed types in the arguments.
	/// </remarks>
	public class Enum
	{
		public const int NO_ORDER = 0;

		/// <summary>
		/// This bit marks a choice as inactive; isDisabled tests it, and the other flag bits are
		/// ignored there.
		/// </summary>
		public const int INACTIVE = unchecked((int)(0x10000));

		public int m_id;

		public int m_code;

		private TranslationCache m_tcache;

		public int m_flags;

		/// <summary>
		/// This form wraps the translations in a new cache and does not check them for null, unlike
		/// the cache overload.
		/// </summary>
		public Enum(int id, int code, Translations trans, int flags)
		{
			Enum _this = this;
			_this.InitBlock();
			m_id = id;
			m_code = code;
			m_tcache = new TranslationCache(trans);
			m_flags = flags;
		}


		/// <summary>
		/// Creates an <code>Enum</code> with a gives ID, code, ID, and
		/// flags.
		/// </summary>
		/// <remarks>
		/// Creates an <code>Enum</code> with a gives ID, code, ID, and
		/// flags.
		/// </remarks>
		/// <param name="tcache">
		/// A TranslationCache containing translations
		/// for the new <code>Enum</code>.
		/// </param>
		/// <param name="flags">A bitmask of enum flags.</param>
		public Enum(int id, int code, TranslationCache tcache, int flags)
		{
			Enum _this = this;
			_this.InitBlock();
			// A null cache is reported at once, since getDisplayName and isEqualTo dereference it.
			if (tcache == null)
			{
				Assert.nullArgument("TranslationCache");
			}
			m_id = id;
			m_code = code;
			m_tcache = tcache;
			m_flags = flags;
		}

		[JavaFlags(32)]
		internal virtual TranslationCache getTranslationCache()
		{
			return m_tcache;
		}

		/// <summary>Replaces the Translation Cache with one that is passed in.</summary>
		/// <remarks>
		/// Replaces the Translation Cache with one that is passed in.  Used by
		/// the server to change Type Enums of a Type after the Type has been
		/// constructed.  Invoked only by server code.
		/// </remarks>
		/// <param name="c">the new TranslationCache object.</param>
		public virtual void setTranslationCache(TranslationCache c)
		{
			// There is no null check here, unlike the constructor; a null cache makes later
			// getDisplayName and copy calls fail.
			m_tcache = c;
		}

		/// <summary>
		/// Returns the TranslationCache's name of the Enum, determined by locale
		/// setting during object initialization.
		/// </summary>
		/// <remarks>
		/// Returns the TranslationCache's name of the Enum, determined by locale
		/// setting during object initialization.  If no translation is available,
		/// returns the English.
		/// </remarks>
		public virtual string getDisplayName()
		{
			return m_tcache.getDisplayName();
		}

		/// <summary>
		/// Returns an exact duplicate copy of this object
		/// (Deep clone except for Field).
		/// </summary>
		/// <remarks>Returns an exact duplicate copy of this object (Deep clone except for Field).
		/// 	</remarks>
		[JavaFlags(32)]
		internal virtual global::com.quavavio.starteam.vts.pickle.Enum copy()
		{
			// The translation cache is copied, so changing the copy's cache does not affect this
			// instance.
			return new Enum(m_id, m_code, m_tcache.copy(), m_flags);
		}

		
		public virtual bool isDisabled()
		{
		    return ((m_flags & INACTIVE) != 0);
		}

		//
		// Accessing and Changing.
		//
		/// <summary>Used by Enum and Type.isEqualTo Code.</summary>
		/// <remarks>Used by Enum and Type.isEqualTo Code.</remarks>
		public virtual bool isEqualTo(Enum e)
		{
			if (e == null)
			{
				return false;
			}
			else
			{
				// Equality needs the same ID, code and full flags word, then equal translations;
				// comparing with null is false.
				if (m_id != e.m_id || m_code != e.m_code || m_flags != e.m_flags)
				{
					return false;
				}
				return TranslationCache.areEqual(m_tcache, e.m_tcache);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32770)]
		private void InitBlock()
		{
			m_id = 0;
			m_code = 0;
			m_tcache = null;
			m_flags = 0;
		}

		/// <summary>Returns a string representation of this object.</summary>
		/// <remarks>Returns a string representation of this object.</remarks>
		[JavaFlags(32769)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
