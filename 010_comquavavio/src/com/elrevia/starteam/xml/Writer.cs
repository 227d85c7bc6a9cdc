/*
 * Writes an XMLDocument to a Java OutputStream by saving its System.Xml implementation through
 * MSXMLWriter and an OutputStreamAdapter, and turns .NET failures into Java-style exceptions.
 */
using System;
using java.io;
using java.lang;
namespace com.elrevia.starteam.xml
{
	
	internal class Writer
	{
		internal Writer()
		{
		}
		
		public static void  write(XMLDocument doc, OutputStream s)
		{
			System.Object implementation = doc.getImplementation();
			if (implementation is System.Xml.XmlDocument)
			{
				try
				{
					MSXMLWriter writer = new MSXMLWriter();
					System.IO.Stream sAdapter = new OutputStreamAdapter(s);
					writer.write((System.Xml.XmlDocument) implementation, sAdapter);
				}
				catch (System.IO.IOException e)
				{
					throw new IOExceptionAdapter(e);
				}
				catch (System.Exception e)
				{
					throw new XMLException(new ExceptionAdapter(e));
				}
			}
			else
			{
				// Any other implementation type is reported to Assert.internalError with its full
				// type name, and nothing is written.
				com.quavavio.util.Assert.internalError(new System.String(("com.elrevia.starteam.xml.Writer.write(), type=" + implementation.GetType().FullName).ToCharArray()));
			}
		}
	}
}
