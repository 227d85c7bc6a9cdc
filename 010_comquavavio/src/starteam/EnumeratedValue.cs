/*
 * Represents one choice of an enumerated value: an integer code, an enabled flag, and a label that
 * is either a fixed description or a Translations set. Which form a value uses is chosen at
 * construction and kept. The setters refuse to switch it, getDisplayName and isOldStyle test for a
 * description, and copy keeps the same form.
 */
using System;
using System.ComponentModel;
using com.quavavio.util;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam {
	public class EnumeratedValue {
		private int m_code;
		private string m_description;
		private bool m_enabled;
		private Translations m_translations;

		/// <summary>
		/// Used by copy, which fills every field itself.
		/// </summary>
		private EnumeratedValue() {
			initFields();
		}

		[ObsoleteAttribute(null, false)]
		public EnumeratedValue(int code, string description) {
			initFields();
			if (description == null) {
				Assert.nullArgument("String", "description");
			}
			m_code = code;
			m_description = description;
			m_translations = null;
		}

		public EnumeratedValue(int code, Translations translations) {
			initFields();
			if (translations == null) {
				Assert.nullArgument("Translations", "translations");
			}
			m_code = code;
			m_translations = translations;
			m_description = null;
		}

		public virtual int getCode() {
			return m_code;
		}

		public virtual void setCode(int code) {
			m_code = code;
		}

		public virtual bool getEnabled() {
			return m_enabled;
		}

		public virtual void setEnabled(bool enabled) {
			m_enabled = enabled;
		}

		public virtual string getDescription() {
			return m_description;
		}

		/// <summary>
		/// Throws IllegalStateException when the value was built with translations, so a translated
		/// value does not gain a fixed description.
		/// </summary>
		public virtual void setDescription(string description) {
			if (description == null) {
				Assert.nullArgument("String", "description");
			}
			if (m_description == null) {
				throw new IllegalStateException(ResIDs.ENUMERATED_VALUE_NO_DESCRIPTION);
			}
			m_description = description;
		}

		public virtual Translations getTranslations() {
			return m_translations;
		}

		/// <summary>
		/// Likewise refuses when the value was built with a description.
		/// </summary>
		public virtual void setTranslations(Translations translations) {
			if (translations == null) {
				Assert.nullArgument("Translations", "translations");
			}
			if (m_translations == null) {
				throw new IllegalStateException(ResIDs.ENUMERATED_VALUE_NO_TRANSLATIONS);
			}
			m_translations = translations;
		}

		public virtual string getDisplayName() {
			if (m_description != null) {
				return m_description;
			}
			// Translation-based values resolve their label through translate on each call.
			return m_translations.translate();
		}

		public override string ToString() {
			return getDisplayName();
		}

		public virtual EnumeratedValue copy() {
			EnumeratedValue result = new EnumeratedValue();
			result.m_code = m_code;
			result.m_enabled = m_enabled;
			result.m_description = m_description;
			// Translations are copied, so changing the copy's translations does not touch this
			// value. The description string is shared, since strings are immutable.
			result.m_translations = m_translations == null ? null : m_translations.copy();
			return result;
		}

		[JavaFlags(0)]
		internal virtual bool isOldStyle() {
			return m_description != null;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void initFields() {
			m_description = null;
			// New values start enabled.
			m_enabled = true;
			m_translations = null;
		}

		[JavaFlags(0x8004), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
