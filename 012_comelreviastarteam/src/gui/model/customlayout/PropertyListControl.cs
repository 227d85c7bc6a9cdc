/*
 * Control element that lists properties. Parsing collects the name attribute of each property
 * child into a Vector stored under PROPERTYLIST. serialize writes the element back with its other
 * attributes inline and one property child per stored name.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.starteam.xml;
namespace com.elrevia.starteam.gui.model.customlayout
{
    [JavaFlags(32)]
    public class PropertyListControl : ElementInfo
    {
        [JavaFlags(0)]
        public PropertyListControl(ElementInfo.ElementType type) : 
                base(type)
        {
        }
        
        [JavaFlags(4)]
        public override void  parseSpecial(XMLElement rootNode)
        {
            XMLElement[] properties = rootNode.getChildren();
            // A null child array returns at once and leaves PROPERTYLIST unset; children with
            // other tags are skipped further down.
            if (properties == null)
                return ;
            int n = properties.Length;
            java.util.Vector propertyNames = new java.util.Vector();
            for (int i = 0; i < n; i++)
            {
                XMLElement child = properties[i];
                string childName = child.getName();
                if (childName.Equals(LayoutSyntax.DLGXML_ELEM_Property))
                {
                    string name = this.getAttribString(child, LayoutSyntax.DLGXML_ATTR_Name, true);
                    propertyNames.addElement(name);
                }
            }
            // The attribute is set only when at least one property child was found, so a list with
            // none stays absent rather than empty.
            if (propertyNames.size() != 0)
                this.setAttribute(ElementInfo.ElementAttribute.PROPERTYLIST, propertyNames);
        }
        
        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual void serialize(java.io.BufferedWriter out_Renamed)
        {
            out_Renamed.write("<" + m_type.getName());
            // Attributes are written in the order the keys enumeration yields. The PROPERTYLIST
            // value is held back so it can be written as child elements after the opening tag
            // closes.
            java.util.Enumeration keys = m_Attributes.keys();
            java.util.Vector propertyList = null;
            while (keys.hasMoreElements())
            {
                ElementInfo.ElementAttribute key = (ElementInfo.ElementAttribute) keys.nextElement();
                object value_Renamed = m_Attributes.get(key);
                if (key == ElementInfo.ElementAttribute.PROPERTYLIST)
                    propertyList = (java.util.Vector) value_Renamed;
                else
                    out_Renamed.write(" " + key.getName() + "=\"" + com.quavavio.util.XMLUtils.escape(value_Renamed.ToString()) + "\"");
            }
            out_Renamed.write(">");
            if (propertyList != null)
            {
                for (int i = 0; i < propertyList.size(); i++)
                    out_Renamed.write("<property name=\"" + com.quavavio.util.XMLUtils.escape("" + propertyList.elementAt(i)) + "\"/>");
            }
            out_Renamed.write("</" + m_type.getName() + ">");
        }
        
        [JavaFlags(4)]
        public override void serializeSpecial(XMLElement thisNode)
        {
            // NOP
        }
    }
}
