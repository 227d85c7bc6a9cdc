/*
 * Holds an image control of a custom layout; its picture arrives as Base64 text inside the XML
 * element and is kept as raw bytes.
 */
using com.ms.vjsharp.cor;
using com.elrevia.starteam.xml;
namespace com.elrevia.starteam.gui.model.customlayout
{
    public class ImageControl : ElementInfo
    {
        [JavaFlags(0)]
        public ImageControl(ElementInfo.ElementType type) : 
                base(type)
        {
        }
        
        [JavaFlags(4)]
        public override void parseSpecial(XMLElement rootNode)
        {
            string data = rootNode.getText();
            // The decoded byte array becomes the IMAGEDATA value, not the text. serializeSpecial
            // writes nothing back for it.
            sbyte[] decoded = com.quavavio.util.Base64.decode(data);
            this.setAttribute(ElementInfo.ElementAttribute.IMAGEDATA, decoded);
        }
        
        [JavaFlags(4)]
        public override void serializeSpecial(XMLElement thisNode)
        {
            // NOP
        }
    }
}
