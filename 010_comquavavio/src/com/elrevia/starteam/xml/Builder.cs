/*
 * Parses a Java-style input stream into an XMLDocument by wrapping it as a .NET Stream for
 * MSXMLBuilder, and rethrows any failure as one of the Java-style exception types.
 */
using System;
using System.Xml;
namespace com.elrevia.starteam.xml
{
	internal class Builder
	{
		internal Builder()
		{
		}
		
		/*---> INTERNAL API METHODS <----------------------------------------*/
		
		internal static XMLDocument build(java.io.InputStream s)
		{
			XMLDocument result = null;
			try
			{
				MSXMLBuilder builder = new MSXMLBuilder();
				System.IO.Stream sAdapter = new InputStreamAdapter(s);
				result = builder.build(sAdapter);
			}
			catch (System.Xml.XmlException e)
			{
				if (e.LineNumber > 0)
				{
					throw new XMLParseException(new ExceptionAdapter(e), e.LineNumber, e.LinePosition);
				}
				else
				{
					throw new XMLException(new ExceptionAdapter(e));
				}
			}
			catch (System.IO.IOException e)
			{
				throw new IOExceptionAdapter(e);
			}
			catch (System.Exception e)
			{
				throw new XMLException(new ExceptionAdapter(e));
			}
			
			return result;
		}
	}
}
