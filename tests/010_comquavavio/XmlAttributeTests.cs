using com.elrevia.starteam.xml;
using Xunit;

namespace Tests.Quavavio
{
    public class XmlAttributeTests
    {
        [Fact]
        public void PrefixedAttributesAreListed()
        {
            // The parser takes Java bytes, so the UTF-8 bytes are passed as sbyte[].
            sbyte[] xml = (sbyte[])(System.Array)System.Text.Encoding.UTF8.GetBytes("<root xmlns:x=\"urn:a\" x:kind=\"file\"/>");
            XMLAttribute[] attrs = XMLDocument.build(xml).getRootElement().getAttributes();
            // Attribute order is not relied on; an ordinal sort puts x:kind before xmlns:x.
            System.Array.Sort(attrs, (p, q) => string.CompareOrdinal(p.getQualifiedName(), q.getQualifiedName()));
            // The namespace declaration is listed as an attribute too.
            Assert.Equal(new[] { "x:kind", "xmlns:x" }, System.Array.ConvertAll(attrs, t => t.getQualifiedName()));
            Assert.Equal(new[] { "file", "urn:a" }, System.Array.ConvertAll(attrs, t => t.getValue()));
        }
    }
}
