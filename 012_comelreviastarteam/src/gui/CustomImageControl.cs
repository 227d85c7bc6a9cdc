/*
 * Shows a picture in a label, loaded from a file, from Base64 text or from raw signed bytes. The
 * last two paths convert the bytes with convertData before decoding them as an image.
 * createImageWidth and createImageHeight then size the label to the picture one dimension at a
 * time. It binds no property and never reports a change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DateTime = System.DateTime;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public class CustomImageControl:CustomControl {
		private static string GIF_EXTENSION;
		private static string EMPTY;
		private static string CONTENT_GIF;
		private static string CONTENT_JPEG;
		private System.Drawing.Image m_image=null;
		private string m_contentType=CONTENT_GIF;
		private string m_imageString=EMPTY;
		private sbyte[] m_bytes;

		public CustomImageControl():base() {
			setControl(new System.Windows.Forms.Label());
			((System.Windows.Forms.Label)getControl()).ImageAlign=System.Drawing.ContentAlignment.TopLeft;
		}

		public override void setControlValue(com.quavavio.starteam.Item it,bool init) {}

		public override bool doUpdateOfValue(com.quavavio.starteam.Item it,bool doChange) {
			return false;
		}

		public virtual void setImageFile(string value) {
			try {
				// Any failure to load is swallowed, leaving the previous image in place.
				m_image = System.Drawing.Image.FromFile(value);
				((System.Windows.Forms.Label)getControl()).Image=m_image;
			} catch (System.Exception){}
		}

		public virtual void setImageDataAtt(string value) {
			m_imageString = value;
			// Base64 decoding yields signed bytes, which convertData turns into the unsigned bytes
			// the stream needs.
			sbyte[] ba = com.quavavio.util.Base64.decode(value);
			m_bytes = ba;
			m_image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(convertData(m_bytes)));
			((System.Windows.Forms.Label)getControl()).Image=m_image;
		}

		private static byte[] convertData(sbyte[] source) {
			int size = source.Length;
			byte[] temp=new byte[size];
			for (int i = 0;i < size;i++){
				// Masking reinterprets each signed byte as unsigned, e.g. -1 becomes 255 and -119
				// becomes 137; values 0 to 127 are unchanged.
				temp[i] = (byte)(source[i] & 0xFF);
			}
			return temp;
		}

		public virtual void setImageDataBytes(sbyte[] value) {
			m_bytes = value;
			m_image = System.Drawing.Image.FromStream(new System.IO.MemoryStream(convertData(m_bytes)));
			((System.Windows.Forms.Label)getControl()).Image=m_image;
		}

		public virtual void setContentTypeAtt(string value) {
			m_contentType = value;
		}

		public virtual void createImageWidth() {
			if (m_image!=null) {
				int h=getControl().Height;
				// Keeps the current height and takes the width from the image; without an image
				// the size stays as it is.
				getControl().Size=new System.Drawing.Size(m_image.Width,h);
			}
		}

		public virtual void createImageHeight() {
			if (m_image!=null) {
				int w=getControl().Width;
				getControl().Size=new System.Drawing.Size(w,m_image.Height);
			}
		}
	}
}
