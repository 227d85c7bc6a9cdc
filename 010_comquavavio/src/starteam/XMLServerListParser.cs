/*
 * Reads a server list XML file into an array of ServerInfo: a root serverlist element with version
 * "1.0" and one server element per entry at depth 1. Each server's attributes are read and handed
 * to XMLServerList.newServerInfo. Elements deeper than depth 1 are passed over without checks. A
 * list with no servers gives a zero-length array, and any wrong element or missing required
 * attribute throws a RuntimeException.
 */
namespace com.quavavio.starteam
{
	
	internal class XMLServerListParser
	{
		
		public XMLServerListParser()
		{
		}
		
		public virtual ServerInfo[] load(java.io.File file)
		{
			XMLServerListParser parser = this;
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(file.getPath());
			reader.XmlResolver = null;
			reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			System.Collections.ArrayList vec = new System.Collections.ArrayList();
			
			while (reader.Read())
			{
				if (reader.NodeType.Equals(System.Xml.XmlNodeType.Element))
				{
					int depth = reader.Depth;
					if (depth == 1)
					{
						if (System.String.Equals(reader.Name, "server"))
						{
							ServerInfo info = parser.readServerInfo(reader);
							vec.Add(info);
						}
						else
							parser.expected("server", reader.Name);
					}
					else if (depth == 0)
					{
						if (System.String.Equals(reader.Name, "serverlist"))
						{
							System.String version = reader.GetAttribute("version");
							// A missing version attribute fails as well.
							if (!System.String.Equals(version, "1.0"))
							{
								throw new java.lang.RuntimeException("Unsupported file version: " + version);
							}
						}
						else
							parser.expected("serverlist", reader.Name);
					}
				}
			}
			reader.Close();
			
			//
			// Copy result into array.
			//
			
			ServerInfo[] list;
			// Converts to a typed ServerInfo array in document order.
			list = (ServerInfo[]) vec.ToArray(typeof(ServerInfo));
			
			return list;
		}
		
		private ServerInfo readServerInfo(System.Xml.XmlReader reader)
		{
			XMLServerListParser parser = this;
			
			// The four required attributes must be present and non-empty.
			System.String description = parser.getRequiredAttribute("description", reader);
			System.String host = parser.getRequiredAttribute("host", reader);
			System.String protocol = parser.getRequiredAttribute("protocol", reader);
			System.String endpoint = parser.getRequiredAttribute("endpoint", reader);
			
			// Encryption and compression are optional and are passed on as raw strings, possibly
			// null, for newServerInfo to interpret.
			System.String bEncryption_String = reader.GetAttribute("encryption");
			System.String eCompression_Int_String = reader.GetAttribute("compression");
			
			return XMLServerList.newServerInfo(description, host, protocol, endpoint, bEncryption_String, eCompression_Int_String);
		}
		
		private void  expected(System.String elt, System.String got)
		{
			throw new java.lang.RuntimeException("Excepted <" + elt + ">; found <" + got + ">.");
		}
		
		/// <summary>
		/// Always throws; getRequiredAttribute relies on this to stop before returning.
		/// </summary>
		private void  missingAttribute(System.String name)
		{
			throw new java.lang.RuntimeException("Attribute not found: " + name);
		}
		
		private System.String getRequiredAttribute(System.String name, System.Xml.XmlReader reader)
		{
			XMLServerListParser parser = this;
			System.String value = reader.GetAttribute(name);
			// An empty value is treated the same as a missing one.
			if (value == null || value.Length == 0)
			{
				parser.missingAttribute(name);
			}
			return value;
		}
	}
}
