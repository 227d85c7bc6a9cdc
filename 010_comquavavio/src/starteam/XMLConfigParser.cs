/*
 * Reads a client options XML file in one pass: a root StarTeamClientOptions element with version
 * "1.0", category elements at depth 1 and option elements at depth 2. Each option's name and value
 * attributes go to the subclass through handleOption together with the name of the enclosing
 * category. Elements deeper than depth 2 are passed over without checks.
 */
namespace com.quavavio.starteam
{
	
	internal abstract class XMLConfigParser
	{
		
		public XMLConfigParser()
		{
		}
		
		public virtual void  load(java.io.File file)
		{
			XMLConfigParser parser = this;
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(file.getPath());
			reader.XmlResolver = null;
			reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			System.String currentCategory = "";
			
			while (reader.Read())
			{
				if (reader.NodeType.Equals(System.Xml.XmlNodeType.Element))
				{
					int depth = reader.Depth;
					if (depth == 2)
					{
						if (System.String.Equals(reader.Name, "option"))
						{
							// Missing attributes come back as null and are passed on as null.
							System.String name = reader.GetAttribute("name");
							System.String value = reader.GetAttribute("value");
							handleOption(currentCategory, name, value);
						}
						else
							parser.expected("option", reader.Name);
					}
					else if (depth == 1)
					{
						if (System.String.Equals(reader.Name, "category"))
						{
							// Remembered until the next category; a category without a name
							// attribute gives null.
							currentCategory = reader.GetAttribute("name");
						}
						else
							parser.expected("category", reader.Name);
					}
					else if (depth == 0)
					{
						if (System.String.Equals(reader.Name, "StarTeamClientOptions"))
						{
							System.String version = reader.GetAttribute("version");
							// The version must be exactly "1.0"; a missing attribute also fails,
							// and the message then shows empty quotes.
							if (!System.String.Equals(version, "1.0"))
							{
								throw new java.lang.RuntimeException("Unsupported file version: \"" + version + "\".");
							}
						}
						else
							parser.expected("StarTeamClientOptions", reader.Name);
					}
				}
			}
			reader.Close();
		}
		
		private void  expected(System.String elt, System.String got)
		{
			throw new java.lang.RuntimeException("Expected <" + elt + ">; found <" + got + ">.");
		}
		
		/// <summary>
		/// Called once per option, in document order.
		/// </summary>
		internal abstract void  handleOption(System.String category, System.String attribute, System.String value);
	}
}
