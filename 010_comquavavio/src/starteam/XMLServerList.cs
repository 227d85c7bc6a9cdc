/*
 * Reads and writes a list of server connection entries as an XML file. load hands the work to the
 * XMLServerListParser base class, and newServerInfo turns the attribute strings of one entry into
 * a ServerInfo. save writes each non-null ServerInfo as a server element, and it leaves out any
 * attribute whose value is null. toEncryptionValue and fromEncryptionValue map between encryption
 * text and EncryptionAlgorithm values. Compression is stored as yes or no, and the protocol as the
 * decimal connection type.
 */
using System;
namespace com.quavavio.starteam
{
    using Assert = com.quavavio.util.Assert;
    using XMLUtils = com.quavavio.util.XMLUtils;
    using EncryptionAlgorithm = com.quavavio.starteam.vts.comm.EncryptionAlgorithm;

    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/IServerList;")]
    partial class XMLServerList : XMLServerListParser, IServerList
	{
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ELT_ROOT;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ELT_SERVER;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_VERSION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string CURRENT_VERSION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_DESCRIPTION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_ENCRYPTION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_COMPRESSION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_HOST;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_ENDPOINT;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ATT_PROTOCOL;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string EOL;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string XML_HEADER;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_YES;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_NO;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_NO_ENCRYPTION;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_RC4;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_RC2_ECB;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_RC2_CBC;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string VAL_RC2_CFB;
		
		// The names the parser reads (XMLServerListParser) and the values this class writes.
		static XMLServerList()
		{
			ELT_ROOT = "serverlist";
			ELT_SERVER = "server";
			ATT_VERSION = "version";
			CURRENT_VERSION = "1.0";
			ATT_DESCRIPTION = "description";
			ATT_ENCRYPTION = "encryption";
			ATT_COMPRESSION = "compression";
			ATT_HOST = "host";
			ATT_ENDPOINT = "endpoint";
			ATT_PROTOCOL = "protocol";
			EOL = com.quavavio.util.Platform.getEOL();
			XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
			VAL_YES = "yes";
			VAL_NO = "no";
			VAL_NO_ENCRYPTION = "none";
			VAL_RC4 = "rc4";
			VAL_RC2_ECB = "rc2-ecb";
			VAL_RC2_CBC = "rc2-cbc";
			VAL_RC2_CFB = "rc2-cfb";
		}

		public XMLServerList()
		{
		}
		
		//
		// Utils
		//
		private static EncryptionAlgorithm toEncryptionValue(System.String value_Renamed)
		{
			// Both a null value and "none" mean no encryption.
			if (value_Renamed == null)
				return com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL;
			
			// Matches are exact and case-sensitive, so "RC4" falls through to the exception below.
			if (value_Renamed.Equals(VAL_NO_ENCRYPTION))
				return com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL;
			
			if (value_Renamed.Equals(VAL_RC4))
				return com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC4;
			
			if (value_Renamed.Equals(VAL_RC2_ECB))
				return com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_ECB;
			
			if (value_Renamed.Equals(VAL_RC2_CBC))
				return com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_CBC;
			
			if (value_Renamed.Equals(VAL_RC2_CFB))
				return com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_CFB;
			
			// bad encryption
			throw new java.lang.RuntimeException(Res.formatKey(ResIDs.INVALID_ENCRYPTION_FMT, new System.String[]{value_Renamed}));
		}
		
		private static System.String fromEncryptionValue(EncryptionAlgorithm alg)
		{
			// Null maps to "none", which toEncryptionValue reads back as NULL, so the value
			// round-trips.
			if (alg == null)
				return VAL_NO_ENCRYPTION;
			
			if (alg.Equals(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL))
				return VAL_NO_ENCRYPTION;
			
			if (alg.Equals(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC4))
				return VAL_RC4;
			
			if (alg.Equals(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_CFB))
				return VAL_RC2_CFB;
			
			if (alg.Equals(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_CBC))
				return VAL_RC2_CBC;
			
			if (alg.Equals(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_ECB))
				return VAL_RC2_ECB;
			
			// If internalError returns, the null result makes writeAttribute leave out the
			// encryption attribute.
			Assert.internalError("XMLServerList.fromEncryptionValue, alg=" + alg);
			return null;
		}
		
		//
		// XMLServerListParser Impl
		//
		
		/// <summary>File Read</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override ServerInfo[] load(java.io.File file)
		{
			// The Synchronized option locks on this instance, so two loads on one list do not run
			// at the same time.
			return base.load(file);
		}
		
		/// <summary>File Write</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  save(ServerInfo[] list, java.io.File file)
		{
            java.io.BufferedWriter out_Renamed = null;
			try
			{
				// The writer encodes UTF-8 to match the declared header.
				out_Renamed = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), "UTF8"));
				
				out_Renamed.write(XML_HEADER);
				out_Renamed.write(EOL);
				
				// These literal names and version match ELT_ROOT, ATT_VERSION and CURRENT_VERSION,
				// so they must change together.
				out_Renamed.write("<serverlist version=\"1.0\">");
				out_Renamed.write(EOL);
				
				// A null list writes an empty serverlist element, and null entries are skipped.
				if (list != null)
				{
					for (int i = 0; i < list.Length; i++)
					{
						ServerInfo info = list[i];
						if (info != null)
						{
							// Each attribute goes on its own indented line, and the element closes
							// itself below.
							out_Renamed.write("  <server ");
							out_Renamed.write(EOL);
							
                            writeAttribute(XMLServerList.ATT_DESCRIPTION, info.getDescription(), out_Renamed);
                            writeAttribute(XMLServerList.ATT_HOST, info.getHost(), out_Renamed);
                            writeAttribute(XMLServerList.ATT_ENDPOINT, info.getEndpoint(), out_Renamed);
                            // Compression is written as "yes" or "no", the same words
                            // newServerInfo tests for.
                            writeAttribute(XMLServerList.ATT_COMPRESSION, info.isCompression() ? VAL_YES : VAL_NO, out_Renamed);
                            writeAttribute(XMLServerList.ATT_ENCRYPTION, fromEncryptionValue(info.getEncryption()), out_Renamed);
                            // The connection type is written as a decimal integer, which
                            // newServerInfo reads back with parseInt.
                            writeAttribute(XMLServerList.ATT_PROTOCOL, java.lang.Integer.toString(info.getConnectionType()), out_Renamed);
							
							out_Renamed.write("  />");
							out_Renamed.write(EOL);
						}
					}
				}
				
				out_Renamed.write("</serverlist>");
				out_Renamed.write(EOL);
			}
			finally
			{
				// Closing in finally releases the file even when a write fails; the null check
				// covers a constructor that threw before the writer existed.
				if (out_Renamed != null)
				{
					out_Renamed.close();
				}
			}
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private static void  writeAttribute(System.String att, System.String value_Renamed, java.io.Writer w)
        {
            // A null value leaves the whole attribute out, instead of writing an empty one.
            if (value_Renamed != null)
            {
                w.write("    ");
                w.write(att);
                w.write("=\"");
                XMLUtils.writeEscapedAttributeValue(value_Renamed, w);
                w.write("\"");
                w.write(EOL);
            }
        }
		
        [com.ms.vjsharp.cor.JavaFlags(8)]
		internal static ServerInfo newServerInfo(System.String description, System.String host, System.String protocol, System.String endpoint, System.String encryption, System.String compression)
		{
			EncryptionAlgorithm enc = toEncryptionValue(encryption);
			// Only the exact text "yes" turns compression on; "Yes", "no" and null all give false.
			bool comp = "yes".Equals(compression);
            // A null or non-numeric protocol makes parseInt throw NumberFormatException.
            int prot = java.lang.Integer.parseInt(protocol);
			// The constructor takes the protocol before the host, which is a different order from
			// this method's parameters.
			return new ServerInfo(description, prot, host, endpoint, comp, enc);
		}
	}
}
