/*
 * Keeps client options in memory as category, then option name, then string value, and reads and
 * writes them as an XML file. Options arrive through setOption, or from the XMLConfigParser base
 * class through handleOption while a file loads. load empties the map first, so a file replaces
 * any options already held rather than merging with them. save writes a root element with a
 * version attribute, one category element per category, and one option element per name and value.
 * A null value removes an option, and a category left empty is dropped, so setOption never leaves
 * an empty category behind.
 */
using System;
namespace com.quavavio.starteam
{
    using Assert = com.quavavio.util.Assert;
    using XMLUtils = com.quavavio.util.XMLUtils;

    [com.ms.vjsharp.cor.JavaFlags(32)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavavio/starteam/IConfigOptions;")]
	partial class XMLConfigOptions : XMLConfigParser, IConfigOptions
	{
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string ROOT;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string VERSION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string CURRENT_VERSION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string OPTION;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string CATEGORY;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string NAME;
        [com.ms.vjsharp.cor.JavaFlags(24)]
		internal static string VALUE;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string XML_HEADER;
        [com.ms.vjsharp.cor.JavaFlags(26)]
		private static string EOL;
		/// <summary>
		/// Keys are category names; each value is a Hashtable from option name to value string.
		/// </summary>
		private java.util.Hashtable m_rootMap;

		// The names the parser reads (XMLConfigParser).
		static XMLConfigOptions()
		{
			ROOT = "StarTeamClientOptions";
			VERSION = "version";
			CURRENT_VERSION = "1.0";
			OPTION = "option";
			CATEGORY = "category";
			NAME = "name";
			VALUE = "value";
			XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
			EOL = com.quavavio.util.Platform.getEOL();
		}

        [com.ms.vjsharp.cor.JavaFlags(0)]
		internal XMLConfigOptions()
		{
            this.initFields();
		}
		
		public virtual void  setOption(System.String category, System.String option, System.String value_Renamed)
		{
			// A null value means delete: if category "a" holds only option "b", setOption("a",
			// "b", null) removes "a" as well.
			if (value_Renamed == null)
			{
				java.util.Hashtable map = (java.util.Hashtable) m_rootMap.get(category);
				if (map != null)
				{
					map.remove(option);
					if (map.size() == 0)
					{
						m_rootMap.remove(category);
					}
				}
			}
			else
			{
				java.util.Hashtable map = (java.util.Hashtable) m_rootMap.get(category);
				// A category's map is created the first time one of its options is set.
				if (map == null)
				{
					map = new java.util.Hashtable();
					m_rootMap.put(category, map);
				}
				map.put(option, value_Renamed);
			}
		}
		
		/// <summary>
		/// Returns null when either the category or the option is absent, so callers cannot tell
		/// the two cases apart.
		/// </summary>
		public virtual System.String getOption(System.String category, System.String option)
		{
			java.util.Hashtable map = (java.util.Hashtable) m_rootMap.get(category);
			if (map != null)
			{
				return (System.String) map.get(option);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Options reported by the base parser go through setOption, so they follow the same add
		/// and remove rules.
		/// </summary>
		internal override void  handleOption(System.String category, System.String attribute, System.String value_Renamed)
		{
			setOption(category, attribute, value_Renamed);
		}
		/// <summary> Save me</summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  save(java.io.File file)
		{
			// The writer encodes UTF-8 to match the encoding declared in XML_HEADER.
			java.io.BufferedWriter out_Renamed = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.BufferedOutputStream(new java.io.FileOutputStream(file)), "UTF8"));
			
			// write the header
			out_Renamed.write(XML_HEADER);
			out_Renamed.write(EOL);
			
			out_Renamed.write("<" + ROOT + " " + VERSION + "=\"" + CURRENT_VERSION + "\">");
			out_Renamed.write(EOL);
			
			// Hashtable key order is not defined, so categories and options may be written in a
			// different order from the one in which they were set.
			java.util.Enumeration catList = m_rootMap.keys();
			while (catList.hasMoreElements())
			{
				System.String catName = (System.String) catList.nextElement();
				
				out_Renamed.write("<" + CATEGORY + " " + NAME + "=\"");
				// Names and values are escaped so quotes and markup characters cannot break the
				// attribute syntax.
				XMLUtils.writeEscapedAttributeValue(catName, out_Renamed);
				out_Renamed.write("\">");
				out_Renamed.write(EOL);
				
				java.util.Hashtable options = (java.util.Hashtable) m_rootMap.get(catName);
				java.util.Enumeration optionNames = options.keys();
				while (optionNames.hasMoreElements())
				{
					System.String optName = (System.String) optionNames.nextElement();
					System.String optVal = (System.String) options.get(optName);
					if (optName != null && optVal != null)
					{
						out_Renamed.write("<" + OPTION + " " + NAME + "=\"");
						XMLUtils.writeEscapedAttributeValue(optName, out_Renamed);
						out_Renamed.write("\" " + VALUE + "=\"");
						XMLUtils.writeEscapedAttributeValue(optVal, out_Renamed);
						out_Renamed.write("\"/>");
						out_Renamed.write(EOL);
					}
				}
				
				out_Renamed.write("</" + CATEGORY + ">");
				out_Renamed.write(EOL);
				// A blank line separates one category from the next.
				out_Renamed.write(EOL);
			}
			
			out_Renamed.write("</" + ROOT + ">");
			
			out_Renamed.close();
		}
		
		/// <summary> Clear out and load the config file</summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  load(java.io.File file)
		{
			// Clearing first makes the loaded file the only source of options.
			m_rootMap.clear();
			base.load(file);
		}
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  initFields()
		{
            m_rootMap = new java.util.Hashtable();
		}
	}
}
