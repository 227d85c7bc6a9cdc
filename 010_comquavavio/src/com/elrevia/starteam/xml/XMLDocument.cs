/*
 * Wraps a parsed XML tree, made of a root element and an opaque implementation object, which the
 * internal constructor receives and the getters return. The build overloads hand their input to
 * Builder.build, and the write overloads hand this document to Writer.write. The File overloads
 * open buffered streams and close them themselves, while the stream overloads leave closing to the
 * caller.
 */
#region

#region Imports
using System.ComponentModel;
using com.quavavio.util;
#endregion

#endregion

namespace com.elrevia.starteam.xml
{
	/// <summary> A collection of XMLElements.</summary>
	public class XMLDocument
	{
		/// <param name="source">
		/// </param>
		/// <returns>     Returns null if the XML file was empty.
		/// </returns>
		[com.ms.vjsharp.cor.JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/elrevia/starteam/xml/XMLException;")]
		public static XMLDocument build(java.io.File source)
		{
			XMLDocument doc = null;
			
			java.io.InputStream input = new java.io.BufferedInputStream(new java.io.FileInputStream(source));
			doc = Builder.build(input);
			// The stream is opened by this method, so it is also closed here.
			input.close();
			
			return doc;
		}

		/// <summary> Returns null if the XML file was empty.
		/// 
		/// </summary>
		/// <param name="source">
		/// </param>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;com/elrevia/starteam/xml/XMLException;")]
		public static XMLDocument build(sbyte[] source)
		{
			XMLDocument doc = null;
			
			java.io.InputStream input = new java.io.ByteArrayInputStream(source);
			doc = Builder.build(input);
			input.close();
			
			return doc;
		}

		/// <summary> Returns null if the XML file was empty.
		/// 
		/// </summary>
		/// <param name="source">
		/// </param>
		[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;com/elrevia/starteam/xml/XMLException;")]
		public static XMLDocument build(java.io.InputStream source)
		{
			// The caller's stream is not closed here.
			return Builder.build(source);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("3;java/io/FileNotFoundException;java/io/IOException;com/elrevia/starteam/xml/XMLException;")]
		public virtual void  write(java.io.File @out)
		{
			java.io.OutputStream o = new java.io.BufferedOutputStream(new java.io.FileOutputStream(@out));
			Writer.write(this, o);
			// Closing the buffered stream also flushes it, so buffered bytes reach the file.
			o.close();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("2;java/io/IOException;com/elrevia/starteam/xml/XMLException;")]
		public virtual void  write(java.io.OutputStream @out)
		{
			// The stream is neither flushed nor closed here; the caller owns it.
			Writer.write(this, @out);
		}

		public virtual XMLElement getRootElement()
		{
			return m_root;
		}
		
		private XMLElement m_root = null;
		/// <summary>
		/// This object is only stored and handed back by getImplementation.
		/// </summary>
		private System.Object m_impl = null;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal XMLDocument(System.Object impl, XMLElement root)
		{
			this.initFields();
			// Only the root is checked for null; a null impl is accepted.
			if (root == null)
			{
				Assert.nullArgument("Element");
			}
			m_root = root;
			m_impl = impl;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual System.Object getImplementation()
		{
			return m_impl;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void  initFields()
		{
			m_root = null;
			m_impl = null;
		}
	}
}
