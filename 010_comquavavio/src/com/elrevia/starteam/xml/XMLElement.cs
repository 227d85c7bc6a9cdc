#region Using directives
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using com.quavavio.util;
#endregion

namespace com.elrevia.starteam.xml
{
  /// <summary>
  ///	<p>This class represents an element in an XML document.
  ///</summary>
  ///
  public class XMLElement
  {
    /// <summary>
    ///	<p>Gets the "local" name of this element.
    ///<p> If the XML document was parsed with the namespace processing feature
    /// disabled, this method returns the same string returned by the {@link
    /// #getQualifiedName()} method.
    ///<p> If the XML document was parsed with the namespace processing feature
    /// enabled, this method returns the element name without any namespace
    /// prefix.
    ///</summary>
    ///
    ///<returns>	 The element's local name.
    ///</returns>
    ///
    public virtual string getName()
    {
      return m_name;
    } //# getName

    /// <summary>
    ///	<p>Gets the qualified name of this element.
    ///<p> If the XML document was parsed with the namespace processing feature
    /// disabled, this method returns the same string returned by the {@link
    /// #getName()} method.
    ///<p> If the XML document was parsed with the namespace processing feature
    /// enabled, this method returns the element name as it appears in the
    /// document, namespace prefix included.
    ///</summary>
    ///
    ///<returns>	 The element's fully qualified name.
    ///</returns>
    ///
    public virtual string getQualifiedName()
    {
      return m_fullname;
    } //# getQualifiedName

    /// <summary>
    ///	<p>Gets an instance of all the child elements of this element only one
    /// level deep. An empty array is returned if this element does not have
    /// child elements.
    ///</summary>
    ///
    ///<returns>	 An array of child elements ({@link XMLElement}[]) or an empty array
    /// if this element does not have child elements.
    ///</returns>
    ///
    public virtual XMLElement[] getChildren()
    {
      // A fresh array is built on each call, so callers may change it without touching this
      // element's child list.
      if (m_children != null)
      {
        XMLElement[] children;
        int size;
        size = m_children.Count;
        children = new XMLElement[size];
        m_children.CopyTo(children);
        return children;
      }
      // The shared empty array is returned when no child was ever added; it has length zero, so
      // sharing it cannot leak changes.
      return NO_CHILDREN;
    } //# getChildren

    /// <summary>
    ///	<p>Gets an instance of all the child elements of this element that match
    /// the specified qualified name.
    ///</summary>
    ///
    ///<param name="name"> The qualified name of the child elements to return.
    ///
    ///</param>
    ///<returns>	 An array containing all child elements with the qualified name.
    ///An empty array is returned if no child elements are found.
    ///</returns>
    ///
    public virtual XMLElement[] getChildren(string name)
    {
      if (name == null)
      {
        Assert.nullArgument("String", "name");
      }
      // A name containing a colon never matches, so qualified names with a prefix always yield an
      // empty array here even though the comparison below uses the qualified name.
      if (m_children != null && name.IndexOf(":") < 0)
      {
        ArrayList found = new ArrayList();
        XMLElement child;
        for (IEnumerator children = m_children.GetEnumerator(); children.MoveNext();)
        {
          child = (XMLElement)children.Current;
          if (child.getQualifiedName() == name)
          {
            found.Add(child);
          }
        }
        XMLElement[] result;
        int size;
        size = found.Count;
        result = new XMLElement[size];
        found.CopyTo(result);
        return result;
      }
      return NO_CHILDREN;
    } //# getChildren

    /// <summary>
    ///	<p>Gets the first child element that matches the specified qualified name
    /// of this element only one level deep.
    ///</summary>
    ///
    ///<param name="name"> The qualified name of the child element to return.
    ///
    ///</param>
    ///<returns>	 The first child element with the qualified name, or null if no child
    /// elements are found.
    ///</returns>
    ///
    public virtual XMLElement getChild(string name)
    {
      if (name == null)
      {
        Assert.nullArgument("String", "name");
      }
      // Names with a colon are rejected up front; the match below is on the local name, so
      // "a:item" and "b:item" children both answer to "item" and the first added wins.
      if (m_children != null && name.IndexOf(":") < 0)
      {
        XMLElement child;
        for (IEnumerator children = m_children.GetEnumerator(); children.MoveNext();)
        {
          child = (XMLElement)children.Current;
          if (child.getName() == name)
          {
            return child;
          }
        }
      }
      return null;
    } //# getChild

    /// <summary>
    ///	<p>Gets a value of an attribute on this element.
    ///</summary>
    ///
    ///<param name="name"> The qualified name of the attribute to return.
    ///
    ///</param>
    ///<returns>	 The value of the specified attribute. Returns null if an attribute
    /// with the qualified name does not exist on this XML element.
    ///</returns>
    ///
    public virtual string getAttributeValue(string name)
    {
      if (name == null)
      {
        Assert.nullArgument("String", "name");
      }
      // Attribute lookup also refuses any name with a colon and returns null, even if such a key
      // was stored by setAttribute.
      if (m_attributes != null && name.IndexOf(":") < 0)
      {
        return (string)(m_attributes[name]);
      }
      return null;
    } //# getAttributeValue

    /// <summary>
    ///	<p>Gets all the attributes of this XML element.
    ///</summary>
    ///
    ///<returns>	 An array of attributes ({@link XMLAttribute}[]) configured for this
    /// element.
    ///</returns>
    ///
    public virtual XMLAttribute[] getAttributes()
    {
      if (m_attributes != null)
      {
        int nNumAttr = m_attributes.Count;
        XMLAttribute[] XMLAttrs = new XMLAttribute[nNumAttr];

        string name;
        string value;
        int ii = 0;

        // Attributes come out in hash table order, not document order, and each value is fetched
        // again by name.
        IEnumerator e = m_attributes.Keys.GetEnumerator();
        while (e.MoveNext())
        {
          name = (String)(e.Current);
          value = (string)(m_attributes[name]);
          XMLAttrs[ii++] = new XMLAttribute(this, name, value);
        } //# while
        return XMLAttrs;
      } //# if m_attributes != null

      return NO_ATTRIBUTES;
    } //# getAttributes

    /// <summary>
    ///	<p>Gets the text contained within this element. The text value of an
    /// element is not necessarily contained in a single string. For example, an
    /// element with a CDATA section, contains more than one set of text strings.
    /// This method provides a means for gathering all text values into a single
    /// string.
    ///</summary>
    ///
    ///<returns>	 The text contents of this element or an empty string is there is no
    /// text contained within this element.
    ///</returns>
    ///
    public virtual string getText()
    {
      // The builder is created only on the first appendText, so an element with no text yields an
      // empty string rather than null.
      if (m_text != null)
      {
        return m_text.ToString();
      }
      return "";
    } //# getText

    /// <summary>
    ///	<p>This member is for internal purposes only and should not be called
    /// directly by application code.
    ///<p> Constructs a new instance of the {@link XMLElement} class.
    ///</summary>
    ///
    internal XMLElement(string name)
    {
      // Every field is reset before the name is checked, so a failed null check leaves no partial
      // state.
      doClear();

      if (name == null)
      {
        Assert.nullArgument("String", "name");
      }

      m_fullname = name;
      m_name = m_fullname;

      // The local name is whatever follows the last colon; "ns:item" gives "item", and a name with
      // no colon keeps both names equal.
      int idx = m_name.LastIndexOf(":");
      if (idx >= 0)
      {
        m_name = m_name.Substring(idx + 1);
      }
    } //# Constructor

    /// <summary>
    ///	<p>This method is for internal purposes only and should not be called
    /// directly by application code.
    ///<p> Adds text to this element.
    ///</summary>
    ///
    ///<param name="text"> Text to add to this element.
    ///
    ///</param>
    internal virtual void appendText(string text)
    {
      if (text == null)
      {
        Assert.nullArgument("String", "text");
      }
      if (m_text == null)
      {
        m_text = new StringBuilder();
      }
      // Text pieces are concatenated in arrival order with no separator, so CDATA and plain runs
      // join into one string.
      m_text.Append(text);
    } //# appendText

    /// <summary>
    ///	<p>This method is for internal purposes only and should not be called
    /// directly by application code.
    ///<p> Adds a child element to this element.
    ///</summary>
    ///
    ///<param name="elt"> Child element to add to this element.
    ///
    ///</param>
    internal virtual void addChild(XMLElement elt)
    {
      if (elt == null)
      {
        Assert.nullArgument("Element");
      }
      if (m_children == null)
      {
        // Children keep insertion order, which getChild relies on to return the first match.
        m_children = new ArrayList(10);
      }
      m_children.Add(elt);
    } //# addChild

    /// <summary>
    ///	<p>This method is for internal purposes only and should not be called
    /// directly by application code.
    ///<p> Places an attribute in this element.
    ///</summary>
    ///
    ///<param name="name"> The name of the attribute.
    ///</param>
    ///<param name="value"> The value of the attribute.
    ///
    ///</param>
    internal virtual void setAttribute(string name, string value)
    {
      if (name == null)
      {
        Assert.nullArgument("String", "name");
      }
      if (value == null)
      {
        Assert.nullArgument("String", "value");
      }
      if (m_attributes == null)
      {
        m_attributes = new Hashtable(20);
      }
      // Setting the same name twice replaces the earlier value rather than adding a duplicate.
      m_attributes[name] = value;
    } //# setAttribute

    #region Implementation details

    // private static members
    private static string EMPTY;
    private static string NS;
    /// <summary>
    /// Shared zero-length results returned when an element has no children or no attributes.
    /// </summary>
    private static XMLElement[] NO_CHILDREN = new XMLElement[0];
    private static XMLAttribute[] NO_ATTRIBUTES = new XMLAttribute[0];

    // private data members
    private string m_name;
    private string m_fullname;
    private StringBuilder m_text;
    private ArrayList m_children;
    private Hashtable m_attributes;

    // private methods
    [EditorBrowsable(EditorBrowsableState.Never)]
    private void doClear()
    {
      m_name = null;
      m_fullname = null;
      m_text = null;
      m_children = null;
      m_attributes = null;
    }

    #endregion
  } //# XMLElement class
} //# namespace
