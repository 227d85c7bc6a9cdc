/*
 * Turns an XML query document into an XML response by walking the query tree and handing each
 * element, by its name, to a registered node processor. XmlQueryService.Execute parses the query,
 * checks for the xmlQuery root, picks the output encoding and passes the root to ProcessNode,
 * which looks up the processor and calls InternalProcessNode. A processor reads its attributes,
 * may evaluate an OCL expression against the current context element, and writes to the shared
 * XmlTextWriter. It recurses into its children through ProcessChildNodes, which calls back into
 * the service. Processor instances are shared per name, so their per-call state is swapped in and
 * restored around each node.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using Eco.ObjectRepresentation;
using Eco.Services;
using ValvoTix.EcoExtensions.Services.XmlQueryService;

namespace ValvoTix.EcoExtensions.Services.XmlQueryService 
{
  #region Exceptions
  /// <summary>
  /// Base of the errors this service raises. NodeProcessor is set only by the constructors that
  /// take one, and Execute passes null for root-level attribute errors.
  /// </summary>
  public abstract class XmlQueryServiceException : Exception
  {
    public readonly XmlNodeProcessor NodeProcessor;
    public XmlQueryServiceException(string message) : base(message)
    {
    }
    public XmlQueryServiceException(string message, Exception innerException) : base(message, innerException)
    {
    }
    public XmlQueryServiceException(XmlNodeProcessor nodeProcessor, string message) : base(message)
    {
      NodeProcessor = nodeProcessor;
    }
    public XmlQueryServiceException(XmlNodeProcessor nodeProcessor, string message, Exception innerException) : base(message, innerException)
    {
      NodeProcessor = nodeProcessor;
    }
  }

  /// <summary>
  /// Raised when an element name has no registered processor. NodeType may be a plain name, or a
  /// dotted path when it comes from a switch child.
  /// </summary>
  public class UnknownNodeTypeException : XmlQueryServiceException
  {
    public readonly string NodeType;
    public UnknownNodeTypeException(string nodeType) : base("Unknown node type: " + nodeType)
    {
      NodeType = nodeType;
    }
  }

  public class UnexpectedAttributeException : XmlQueryServiceException
  {
    public readonly string AttributeName;
    public UnexpectedAttributeException(XmlNodeProcessor nodeProcessor, string attributeName) : base(nodeProcessor, "Unexpected attribute: " + attributeName)
    {
      AttributeName = attributeName;
    }
  }

  public class UnexpectedAttributeValueException : XmlQueryServiceException
  {
    public readonly string AttributeName;
    public readonly string AttributeValue;
    public readonly string[] ExpectedValues;
    /// <summary>
    /// A null expectedValues array yields an empty expected-values list in the message instead of
    /// reaching String.Join.
    /// </summary>
    public UnexpectedAttributeValueException(XmlNodeProcessor nodeProcessor, string attributeName, string attributeValue, string[] expectedValues) : base(nodeProcessor, String.Format("Unexpected attribute value \"{0}\" in {1}.  Expected values are {2}", attributeName, attributeValue, expectedValues == null ? "" : String.Join(", ", expectedValues)))
    {
      AttributeName = attributeName;
      AttributeValue = attributeValue;
      ExpectedValues = expectedValues;
    }
  }
  public class RequiredAttributeMissingException : XmlQueryServiceException
  {
    public readonly string AttributeName;
    public RequiredAttributeMissingException(XmlNodeProcessor nodeProcessor, string attributeName) : base(nodeProcessor, "Required attribute missing: " + attributeName)
    {
      AttributeName = attributeName;
    }
  }

  public class ContextIsNotAListOfObjectsException : XmlQueryServiceException
  {
    public ContextIsNotAListOfObjectsException(XmlNodeProcessor nodeProcessor) : base(nodeProcessor, "Context is not an IObjectList")
    {
    }
  }
  public class InvalidExpressionException : XmlQueryServiceException
  {
    public InvalidExpressionException(XmlNodeProcessor nodeProcessor, string message) : base(nodeProcessor, message)
    {
    }
  }

  public class MissingRootNodeException : XmlQueryServiceException
  {
    public MissingRootNodeException() : base("Missing xmlQuery root node")
    {
    }
  }

  /// <summary>
  /// Each helper always throws. Callers use them as plain void calls inside if or switch branches,
  /// so the code after such a call is only reached when the check passed.
  /// </summary>
  public sealed class XmlQueryServiceExceptionThrower
  {
    public static void ThrowUnknownNodeTypeException(string nodeType)
    {
      throw new UnknownNodeTypeException(nodeType);
    }
    public static void ThrowUnexpectedAttributeException(XmlNodeProcessor nodeProcessor, string attributeName)
    {
      throw new UnexpectedAttributeException(nodeProcessor, attributeName);
    }
    public static void ThrowUnexpectedAttributeValueException(XmlNodeProcessor nodeProcessor, string attributeName, string attributeValue, string[] expectedValues)
    {
      throw new UnexpectedAttributeValueException(nodeProcessor, attributeName, attributeValue, expectedValues);
    }
    public static void ThrowRequiredAttributeMissingException(XmlNodeProcessor nodeProcessor, string attributeName)
    {
      throw new RequiredAttributeMissingException(nodeProcessor, attributeName);
    }
    public static void ThrowContextIsNotAListOfObjectsException(XmlNodeProcessor nodeProcessor)
    {
      throw new ContextIsNotAListOfObjectsException(nodeProcessor);
    }
    public static void ThrowInvalidExpressionException(XmlNodeProcessor nodeProcessor, string message)
    {
      throw new InvalidExpressionException(nodeProcessor, message);
    }
    public static void ThrowMissingRootNodeException()
    {
      throw new MissingRootNodeException();
    }
  }
  #endregion

  #region XmlNodeProcessors
  /// <summary>
  /// Base for the handler of one query element name. One instance is registered per name and reused
  /// for every matching node, including nodes nested inside each other. The fields below therefore
  /// hold only the state of the current call, and InternalProcessNode saves and restores them.
  /// </summary>
  public abstract class XmlNodeProcessor
  {
    IElement context;
    IEcoServiceProvider serviceProvider;
    XmlNode node;
    XmlTextWriter response;
    XmlQueryService xmlQueryService;

    protected IElement Context
    {
      get { return context; }
      set { context = value; }
    }
    protected IEcoServiceProvider ServiceProvider
    {
      get { return serviceProvider; }
      set { serviceProvider = value; }
    }

    protected XmlNode Node
    {
      get { return node; }
      set { node = value; }
    }

    protected XmlTextWriter Response
    {
      get { return response; }
      set { response = value; }
    }

    public XmlQueryService XmlQueryService
    {
      get { return xmlQueryService; }
      set { xmlQueryService = value; }
    }
    /// <summary>
    /// Runs before ProcessNode; element uses it to open its output element.
    /// </summary>
    protected virtual void BeforeProcessNode()
    {
    }
    /// <summary>
    /// Default: writes nothing itself and processes every child with the unchanged Context.
    /// </summary>
    protected virtual void ProcessNode()
    {
      ProcessChildNodes(Node);
    }
    /// <summary>
    /// Hands each child back to the service, which picks the processor for that child. The current
    /// Context is passed down, so children see whatever Context this processor has set by this
    /// point.
    /// </summary>
    protected virtual void ProcessChildNodes(XmlNode node)
    {
      if (Response == null)
        throw new NullReferenceException("Response");

      if (node == null)
        throw new NullReferenceException("node");

      foreach (XmlNode childNode in node.ChildNodes)
        XmlQueryService.ProcessNode(Context, childNode, Response);
    }
    protected virtual void AfterProcessNode()
    {
    }
    /// <summary>
    /// Entry point called by XmlQueryService.ProcessNode. The same instance can be re-entered for a
    /// nested node of the same name, for example element inside element. The current fields are
    /// saved first and put back in finally, so the outer call resumes with its own Node, Context
    /// and Response even when a nested call throws.
    /// </summary>
    internal void InternalProcessNode(XmlQueryService xmlQueryService, IEcoServiceProvider serviceProvider, IElement context, XmlNode node, XmlTextWriter response)
    {
      // Set up instance variables
      XmlQueryService xmlQueryServicePrevious = XmlQueryService;
      IEcoServiceProvider serviceProviderPrevious = ServiceProvider;
      IElement contextPrevious = Context;
      XmlNode nodePrevious = Node;
      XmlTextWriter responsePrevious = Response;

      XmlQueryService = xmlQueryService;
      ServiceProvider = serviceProvider;
      Context = context;
      Node = node;
      Response = response;

      // Process node
      try
      {
        // Before and After bracket what ProcessNode writes, for example a start and end tag. If
        // ProcessNode throws, AfterProcessNode does not run.
        BeforeProcessNode();
        ProcessNode();
        AfterProcessNode();
      }
      finally
      {
        // Restore instance variables
        XmlQueryService = xmlQueryServicePrevious;
        ServiceProvider = serviceProviderPrevious;
        Context = contextPrevious;
        Node = nodePrevious;
        Response = responsePrevious;
      }
    }

    /// <summary>
    /// Builds a backslash-separated path by prepending each node name while walking ParentNode up
    /// to the top. The XmlDocument itself is the last parent and is named #document. So a value
    /// inside an element inside xmlQuery gives \#document\xmlQuery\element\value. Node must be set,
    /// because the do-while reads it before any check.
    /// </summary>
    public string XmlPath
    {
      get
      {
        XmlNode node = Node;
        string path = "";

        do
        {
          path = "\\" + node.Name + path;
          node = node.ParentNode;
        }
        while (node != null);

        return path;
      }
    }
  }

  /// <summary>
  /// Wraps all output in an xmlResponse element. Its own attributes are read in Execute, not here.
  /// </summary>
  public class XmlQueryNodeProcessor : XmlNodeProcessor
  {
    protected override void BeforeProcessNode()
    {
      Response.WriteStartElement("xmlResponse");
    }
    protected override void AfterProcessNode()
    {
      Response.WriteEndElement();
    }
  }

  /// <summary>
  /// Replaces Context with the result of its expression, then processes the children against that
  /// result. With evaluateInPs=true the expression goes to the persistence service; otherwise the
  /// in-memory OCL service evaluates it.
  /// </summary>
  public class EcoRootNodeProcessor : XmlNodeProcessor
  {
    protected override void ProcessNode()
    {
      string expression = "";
      bool evaluateInPs = false;

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "expression": expression = attrib.Value; break;
          // Boolean.Parse accepts only true or false, ignoring case and surrounding whitespace.
          // Any other value throws FormatException, which reaches the caller unwrapped.
          case "evaluateInPs": evaluateInPs = Boolean.Parse(attrib.Value); break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      if (evaluateInPs)
      {
        // Evaluate expression in persistence service
        IOclPsService oclPsService = EcoServiceHelper.GetOclPsService(ServiceProvider);
        // Directly under xmlQuery, Context is still the null that Execute started with.
        Context = oclPsService.Execute(Context, expression);
      }
      else
      {
        // Evaluate expression in OCL service
        IOclService oclService = EcoServiceHelper.GetOclService(ServiceProvider);
        Context = oclService.Evaluate(Context, expression);
      }

      base.ProcessNode();
    }
  }

  /// <summary>
  /// Looks up one object by its external id and processes the children with that object as Context.
  /// </summary>
  public class EcoRootObjectNodeProcessor : XmlNodeProcessor
  {
    protected override void ProcessNode()
    {
      string objectId = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "objectId": objectId = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      IExternalIdService externalIdService = EcoServiceHelper.GetExternalIdService(ServiceProvider);

      // If the lookup or any child throws IndexOutOfRangeException, InvalidOperationException or
      // ArgumentException (including its subclasses), the rest of this subtree is skipped without
      // an error. Output that children wrote before the exception stays in the response.
      try
      {
        Context = externalIdService.ObjectForId(objectId);
        base.ProcessNode();
      }
      catch (IndexOutOfRangeException) { }
      catch (InvalidOperationException) { }
      catch (ArgumentException) { }
    }
  }

  /// <summary>
  /// Writes one attribute on the output element that is currently open. XmlTextWriter accepts
  /// attributes only right after a start tag, so this node must come before any content of that
  /// element.
  /// </summary>
  public class AttributeNodeProcessor : XmlNodeProcessor
  {
    protected override void ProcessNode()
    {
      string name = "";
      string expression = "";
      string nullRepresentation = "";
      string formatString = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "name": name = attrib.Value; break;
          case "expression": expression = attrib.Value; break;
          case "nullRepresentation": nullRepresentation = attrib.Value; break;
          case "formatString": formatString = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      // name and expression are required. nullRepresentation and formatString default to empty.
      if (name == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "name");

      if (expression == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "expression");

      // Evaluate expression in OCL service
      IOclService oclService = EcoServiceHelper.GetOclService(ServiceProvider);
      // This overwrites Context only for this call: InternalProcessNode restores it afterwards, so
      // sibling nodes still see the context of the parent.
      Context = oclService.Evaluate(Context, expression);

      // Add attribute to response
      string value;
      // A null result gives nullRepresentation. Otherwise formatString is spliced into a format
      // item: formatString "0.00" builds "{0:0.00}", and 3.14159 becomes "3.14" using the current
      // culture's decimal separator. Without formatString, ToString is used.
      if (Context.AsObject == null)
        value = nullRepresentation;
      else
        if (formatString == "")
        value = Context.AsObject.ToString();
      else
        value = String.Format("{0:" + formatString + "}", Context.AsObject);
      
      Response.WriteAttributeString(name, value);
    }
  }

  /// <summary>
  /// Requires Context to be an IObjectList. Runs all child nodes once per object in list order,
  /// with that object as Context.
  /// </summary>
  public class ForEachNodeProcessor : XmlNodeProcessor
  {
    protected override void ProcessNode()
    {
      IObjectList objectList = Context as IObjectList;
      if (objectList == null)
        XmlQueryServiceExceptionThrower.ThrowContextIsNotAListOfObjectsException(this);

      // Kept so that Context returns to the list once the loop ends or throws.
      IElement contextPrevious = Context;

      // Ensure list is fully populated before processing list
      IPersistenceService persistenceService = EcoServiceHelper.GetPersistenceService(ServiceProvider);
      // Asks the persistence service for every index in one call before iterating. A list of 5
      // requests indexes 0 to 4; an empty list gives 0 to -1.
      persistenceService.EnsureRange(objectList, 0, objectList.Count - 1);

      try
      {
        foreach (IObject listObject in objectList)
        {
          Context = listObject;
          ProcessChildNodes(Node);
        }
      }
      finally
      {
        // Restore Context
        Context = contextPrevious;
      }
    }
  }

  /// <summary>
  /// Opens an output element named by its required name attribute before the children run, and
  /// closes it after them. Attribute, value and nested element children therefore land inside it.
  /// </summary>
  public class ElementNodeProcessor : XmlNodeProcessor
  {
    protected override void BeforeProcessNode()
    {
      string name = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "name": name = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      if (name == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "name");

      // Write start of element node in response
      Response.WriteStartElement(name);
    }
    protected override void AfterProcessNode()
    {
      // Write end of element node in response
      Response.WriteEndElement();
    }
  }

  /// <summary>
  /// Processes the children, with Context unchanged, only when the expression yields boolean true.
  /// Any non-boolean result, null included, raises InvalidExpressionException.
  /// </summary>
  public class IfNodeProcessor : XmlNodeProcessor
  {
    protected override void ProcessNode()
    {
      string expression = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "expression": expression = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      if (expression == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "expression");

      // Evaluate expression in OCL service
      IOclService oclService = EcoServiceHelper.GetOclService(ServiceProvider);
      IElement result = oclService.Evaluate(Context, expression);
      if (!(result.AsObject is bool))
        // Result was not a boolean value
        XmlQueryServiceExceptionThrower.ThrowInvalidExpressionException(this, "Expression does not return a boolean");

      bool conditionTrue = (bool) result.AsObject;

      if (conditionTrue)
        // Process nodes within if element
        base.ProcessNode();
    }
  }

  /// <summary>
  /// Evaluates the expression to a byte array and writes it Base64- or BinHex-encoded between CDATA
  /// markers written raw.
  /// </summary>
  public class CDataNodeProcessor : XmlNodeProcessor
  {
    enum BinaryEncoding
    {
      Base64,
      BinHex
    }
    protected override void ProcessNode()
    {
      // BinHex applies when no encoding attribute is given.
      BinaryEncoding encoding = BinaryEncoding.BinHex;
      string expression = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "encoding": 
            switch (attrib.Value)
            {
              case "Base64": encoding = BinaryEncoding.Base64; break;
              case "BinHex":  encoding = BinaryEncoding.BinHex; break;
              default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeValueException(this, "encoding", attrib.Value, new string[] { "Base64, BinHex" }); break;
            }
            break;
          case "expression": expression = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      if (expression == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "expression");

      // Evaluate expression in OCL service
      IOclService oclService = EcoServiceHelper.GetOclService(ServiceProvider);
      Context = oclService.Evaluate(Context, expression);

      // Write CDATA
      Response.WriteRaw("<![CDATA[");

      // A null result leaves an empty <![CDATA[]]> in the output.
      if (Context.AsObject != null)
      {
        try
        {
          // A result that is not a byte[] makes this cast throw. By then the opening marker has
          // already been written.
          byte[] bytes = (byte[]) Context.AsObject;
          switch (encoding)
          {
            // Example: bytes {1, 2, 3} come out as AQID in Base64 and as 010203 in BinHex.
            case BinaryEncoding.Base64: Response.WriteBase64(bytes, 0, bytes.Length); break;
            case BinaryEncoding.BinHex: Response.WriteBinHex(bytes, 0, bytes.Length); break;
          }
        }
        catch (InvalidCastException) 
        {
          // Result was not a byte array
          XmlQueryServiceExceptionThrower.ThrowInvalidExpressionException(this, "Expression does not return an array of bytes");
        }
      }
      Response.WriteRaw("]]>");
    }
  }

  /// <summary>
  /// Writes the expression result as text content of the open element. Without nullRepresentation a
  /// null result writes "&lt;null&gt;". WriteString escapes it, so the raw XML holds
  /// &amp;lt;null&amp;gt;.
  /// </summary>
  public class ValueNodeProcessor : XmlNodeProcessor
  {
    protected override void ProcessNode()
    {
      string expression = "";
      string nullRepresentation = "<null>";
      string formatString = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "expression": expression = attrib.Value; break;
          case "nullRepresentation": nullRepresentation = attrib.Value; break;
          case "formatString": formatString = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      if (expression == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "expression");

      // Evaluate expression in OCL service
      IOclService oclService = EcoServiceHelper.GetOclService(ServiceProvider);
      Context = oclService.Evaluate(Context, expression);

      // Write value
      string value;
      if (Context.AsObject == null)
        value = nullRepresentation;
      else
        if (formatString == "")
        value = Context.AsObject.ToString();
      else
        value = String.Format("{0:" + formatString + "}", Context.AsObject);

      Response.WriteString(value);
    }
  }

  /// <summary>
  /// Evaluates its expression once, then tests the case children in document order and runs only
  /// the first one that matches. defaultCase runs only when no case matched, wherever it stands
  /// among the children.
  /// </summary>
  public class SwitchNodeProcessor : XmlNodeProcessor
  {
    /// <summary>
    /// Evaluates "self=" followed by the case expression, with the switch result as self. For
    /// example, a switch result of 3 and a case expression of 3 give self=3, which is true. A null
    /// or non-boolean result makes the unboxing cast throw.
    /// </summary>
    private bool CaseMatches(IOclService oclService, IElement switchElement, XmlNode caseNode)
    {
      string expression = null;

      foreach (XmlAttribute attrib in caseNode.Attributes)
      {
        switch (attrib.Name)
        {
          case "expression": expression = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, "case." + attrib.Name); break;
        }
      }

      // Absence is tested with null here, so expression="" is accepted and evaluated as just
      // "self=".
      if (expression == null)
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "case.value");

      IElement oclResult = oclService.Evaluate(switchElement, "self=" + expression);
      return (bool)oclResult.AsObject;
    }
    protected override void ProcessNode()
    {
      string expression = "";

      foreach (XmlAttribute attrib in Node.Attributes)
      {
        switch (attrib.Name)
        {
          case "expression": expression = attrib.Value; break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(this, attrib.Name); break;
        }
      }

      if (expression == "")
        XmlQueryServiceExceptionThrower.ThrowRequiredAttributeMissingException(this, "expression");

      // Evaluate expression in OCL service
      IOclService oclService = EcoServiceHelper.GetOclService(ServiceProvider);
      IElement switchElement = oclService.Evaluate(Context, expression);
      
      // Determine case and process node
      XmlNode caseDefaultNode = null;
      // Set on the first match and used to leave the loop, so later cases, even matching ones, are
      // never evaluated.
      bool processingCase = false;
      foreach (XmlNode node in Node.ChildNodes)
      {
        switch (node.Name)
        {
          case "case": 
            if (CaseMatches(oclService, switchElement, node))
            {
              ProcessChildNodes(node);
              processingCase = true;
            }
            break;
          case "defaultCase": caseDefaultNode = node; break;
          // Any other child throws once it is reached before a match, including an XML comment,
          // whose name is #comment. The message carries XmlPath plus the child name.
          default: XmlQueryServiceExceptionThrower.ThrowUnknownNodeTypeException(XmlPath + "." + node.Name); break;
        }
        if (processingCase)
          break;
      }
      if (!processingCase && caseDefaultNode != null)
        ProcessChildNodes(caseDefaultNode);
    }
  }
  #endregion

  /// <summary>
  /// Holds the table from names to processors and drives execution. The constructor registers ten
  /// built-in names; case and defaultCase are not among them and are handled only inside switch.
  /// RegisterNodeProcessor can later replace a built-in or add a name.
  /// </summary>
  public class XmlQueryService : IXmlQueryService
  {
    IEcoServiceProvider ServiceProvider;
    /// <summary>
    /// Keys are element names compared case-sensitively, so a query element must match a registered
    /// name exactly.
    /// </summary>
    Hashtable NodeProcessors;

    public XmlQueryService(IEcoServiceProvider serviceProvider)
    {
      if (serviceProvider == null)
        throw new ArgumentNullException("serviceProvider");

      // Register node processors 
      NodeProcessors = new Hashtable();

      ServiceProvider = serviceProvider;
      RegisterNodeProcessor("xmlQuery", new XmlQueryNodeProcessor());
      RegisterNodeProcessor("ecoRoot", new EcoRootNodeProcessor());
      RegisterNodeProcessor("ecoRootObject", new EcoRootObjectNodeProcessor());
      RegisterNodeProcessor("forEach", new ForEachNodeProcessor());
      RegisterNodeProcessor("element", new ElementNodeProcessor());
      RegisterNodeProcessor("cdata", new CDataNodeProcessor());
      RegisterNodeProcessor("attribute", new AttributeNodeProcessor());
      RegisterNodeProcessor("value", new ValueNodeProcessor());
      RegisterNodeProcessor("if", new IfNodeProcessor());
      RegisterNodeProcessor("switch", new SwitchNodeProcessor());
    }

    /// <summary>
    /// All recursion passes through here. An unknown name throws before anything is written for
    /// that node.
    /// </summary>
    internal void ProcessNode(IElement context, XmlNode node, XmlTextWriter response)
    {
      XmlNodeProcessor nodeProcessor = GetNodeProcessor(node.Name);
      nodeProcessor.InternalProcessNode(this, ServiceProvider, context, node, response);
    }

    public string Execute(string queryString)
    {
      if (queryString == null || queryString.Length == 0)
        throw new ArgumentNullException("queryString");

      // Parse the xml
      XmlDocument queryDocument = new XmlDocument();
      // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
      // query.
      queryDocument.XmlResolver = null;
      queryDocument.LoadXml(queryString);

      XmlNode queryDocumentElement = queryDocument.DocumentElement;

      if (queryDocumentElement == null)
        XmlQueryServiceExceptionThrower.ThrowMissingRootNodeException();

      // A root with the wrong name gets the same exception as a missing root.
      if (queryDocumentElement.Name != "xmlQuery")
        XmlQueryServiceExceptionThrower.ThrowMissingRootNodeException();

      // Create xml response
      Encoding encoding = Encoding.Default;

      // Process xml root node
      foreach (XmlAttribute attrib in queryDocumentElement.Attributes)
      {
        // encoding is the only root attribute allowed. Without it, Encoding.Default, which depends
        // on runtime and machine, is used both for writing and for reading back.
        switch (attrib.Name)
        {
          case "encoding": 
            switch (attrib.Value)
            {
              case "ASCII": encoding = Encoding.ASCII; break;
              case "BigEndianUnicode": encoding = Encoding.BigEndianUnicode; break;
              case "Unicode": encoding = Encoding.Unicode; break;
              case "UTF7": encoding = Encoding.UTF7; break;
              case "UTF8": encoding = Encoding.UTF8; break;
              case "UTF32": encoding = Encoding.UTF32; break;
              default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeValueException(null, "encoding", attrib.Value, new string[] { "ASCII, BigEndianUnicode, Unicode, UTF7, UTF8" }); break;
            }
            break;
          default: XmlQueryServiceExceptionThrower.ThrowUnexpectedAttributeException(null, attrib.Name); break;
        }
      }

      // Create an in-memory stream
      MemoryStream responseStream = new MemoryStream();
      // Writer and reader share one encoding so the bytes round-trip. WriteStartDocument records
      // this encoding in the XML declaration.
      XmlTextWriter responseXmlWriter = new XmlTextWriter(responseStream, encoding);

      // Write beginning of document
      responseXmlWriter.WriteStartDocument();

      // Process nodes
      ProcessNode(null, queryDocument.DocumentElement, responseXmlWriter);

      // Write end of document
      responseXmlWriter.WriteEndDocument();
      // XmlTextWriter buffers output, so without Flush the stream could be incomplete when it is
      // read from position 0.
      responseXmlWriter.Flush();

      // Convert to string
      responseStream.Position = 0;
      // StreamReader detects and skips a byte-order mark the writer may have written at the start
      // of the stream.
      StreamReader reader = new StreamReader(responseStream, encoding);

      return reader.ReadToEnd();
    }

    /// <summary>
    /// Assigning through the indexer replaces any processor already registered under the name
    /// rather than throwing.
    /// </summary>
    public void RegisterNodeProcessor(string nodeName, XmlNodeProcessor nodeProcessor)
    {
      if (nodeName == null || nodeName.Length == 0)
        throw new ArgumentException("nodeName required");

      if (nodeProcessor == null)
        throw new ArgumentNullException("nodeProcessor");

      NodeProcessors[nodeName] = nodeProcessor;
    }

    /// <summary>
    /// Throws UnknownNodeTypeException for an unregistered name. A null name makes
    /// Hashtable.ContainsKey throw ArgumentNullException first.
    /// </summary>
    public XmlNodeProcessor GetNodeProcessor(string nodeName)
    {
      if (!NodeProcessors.ContainsKey(nodeName))
        XmlQueryServiceExceptionThrower.ThrowUnknownNodeTypeException(nodeName);

      return (XmlNodeProcessor)NodeProcessors[nodeName];
    }
  }
}
