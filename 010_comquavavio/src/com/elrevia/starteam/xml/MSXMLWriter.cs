/*
 * Saves a System.Xml document to a .NET stream through XmlDocument.Save.
 */
namespace com.elrevia.starteam.xml
{
	internal class MSXMLWriter
	{
		internal MSXMLWriter()
		{
		}
		
		public virtual void  write(System.Xml.XmlDocument doc, System.IO.Stream s)
		{
			doc.Save(s);
		}
	}
}
