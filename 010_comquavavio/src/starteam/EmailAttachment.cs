/*
 * Names a file to send as an email attachment, with the name and content type to show for it. Each
 * getInputStream call opens a new buffered stream on the file, which the caller must close.
 */
using System.ComponentModel;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam {
	public class EmailAttachment {
		private java.io.File m_file;
		private string m_name;
		private string m_contentType;

		public EmailAttachment(java.io.File source, string name, string contentType) {
			initFields();
			m_file = source;
			m_name = name;
			m_contentType = contentType;
		}

		[JavaFlags(0)]
		internal virtual string getName() {
			return m_name;
		}

		[JavaFlags(0)]
		internal virtual string getContentType() {
			return m_contentType;
		}

		[JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(0)]
		internal virtual InputStream getInputStream() {
			// Opening fails with an IOException if the file cannot be read.
			return new BufferedInputStream(new FileInputStream(m_file));
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void initFields() {
			m_file = null;
			m_name = null;
			m_contentType = null;
		}

		[JavaFlags(0x8004), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x8001)]
		public override string ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
