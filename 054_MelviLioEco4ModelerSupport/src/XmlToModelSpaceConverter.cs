/*
 * Turns an XML model description into an Eco model-layer space and then into a runtime type
 * system, all inside the constructor. The constructor loads a type dictionary from
 * EcoDataTypes.xml, creates an active model space with one package, and hands the XML to
 * BuildModel, which walks classes (with their attributes, operations, constraints and state
 * machines) and then associations. During the walk, the name-to-class map and the
 * pending-superclass map are shared state: classes must be imported before associations because
 * ends and association classes are looked up by name. Unrecognized nodes, attributes and boolean
 * values are collected as text and shown in one message box, while malformed XML, unknown lookup
 * names and bad enum values throw. After the walk, non-navigable ends are renamed, the model is
 * converted, and the space is deactivated in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using Eco.ModelLayer;
using Eco.UmlRt;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Attribute = Eco.ModelLayer.Attribute;
using VisibilityKind = Eco.ModelLayer.VisibilityKind;

namespace MelviLio.Eco4Modeler.Support
{
    /// <summary>
    /// All work happens in the constructor. When it returns, the public fields hold the model
    /// space, the trigger method and expected return type names read from the root element, the
    /// type dictionary and the converted type system.
    /// </summary>
    class XmlToModelSpaceConverter : IDisposable
    {
        /// <summary>
        /// Created and set active by the constructor. The constructor's finally block sets it
        /// inactive again, so it is inactive once construction ends, whether construction succeeded
        /// or threw.
        /// </summary>
        public EcoModelLayerSpace EcoModelLayerSpace;
        /// <summary>
        /// Stays empty unless the root element carries a triggerMethod attribute. The lookup is
        /// case-sensitive, unlike the lowercased matching used for child nodes.
        /// </summary>
        public string TriggerMethodName = "";
        /// <summary>
        /// Stays empty unless the root element carries an expectedReturnType attribute, matched
        /// case-sensitively.
        /// </summary>
        public string ExpectedReturnTypeName = "";

        /// <summary>
        /// Every imported class and association gets this package as its Package_. It is named
        /// EcoModelerOclPackage in the constructor.
        /// </summary>
        Package Package;
        /// <summary>
        /// Receives one line per unrecognized node, attribute or boolean value. If it is non-empty
        /// once the model is built, its whole text is shown in a message box before conversion, and
        /// conversion still goes ahead.
        /// </summary>
        StringBuilder errors = new StringBuilder();

        /// <summary>
        /// Maps class name to class and is filled as each class's name attribute is read. It
        /// resolves superclasses, association classes and association-end targets. The finally
        /// block clears it, so it is empty after construction.
        /// </summary>
        Dictionary<string, Class>    ImportedClasses;
        /// <summary>
        /// Maps each class to the parent name given by its parentClass attribute. The links are
        /// resolved only after every class exists, so a parent declared later in the XML still
        /// resolves.
        /// </summary>
        Hashtable                 AncestorClasses;
    
        /// <summary>
        /// Collects ends whose isNavigable attribute parsed as false. They are renamed only after
        /// the whole model is built, because the new name needs the other end's participant and
        /// name, and the other end may not have been read yet.
        /// </summary>
        private List<AssociationEnd> nonnavigableAssocEnds = new List<AssociationEnd>();

        /// <summary>
        /// Loaded from EcoDataTypes.xml and possibly extended with an UnknownType entry. It is
        /// passed both to the model space and to the final conversion.
        /// </summary>
        public TypeDictionary TypeDictionary;
        /// <summary>
        /// The result of converting the built model space. It stays null if construction throws
        /// before the conversion runs.
        /// </summary>
        public IEcoTypeSystem TypeSystem;

        private void LogError(string msg) 
        { 
            errors.AppendLine(msg); 
        }

        /// <summary>
        /// Lowercases the attribute name but keeps the value as written. For example,
        /// Abstract="yes" on a class logs "Unknown attribute class.abstract = yes".
        /// </summary>
        private void LogUnknownAttribute (string parentName, XmlAttribute attr)
        {
            errors.AppendLine(string.Format("Unknown attribute {0}.{1} = {2}", parentName, attr.Name.ToLower(), attr.Value));
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed input, and that exception propagates out of the
        /// constructor. The root name check is case-sensitive, while child node names are compared
        /// lowercased.
        /// </summary>
        private void BuildModel(string modelXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(modelXml);

            XmlNode ecoModelNode = doc.DocumentElement;

            if (ecoModelNode.Name != "ecoModel")
                throw new Exception("ecoModel expected as root node but found " + ecoModelNode.Name);

            if (ecoModelNode.Attributes["triggerMethod"] != null)
                TriggerMethodName = ecoModelNode.Attributes["triggerMethod"].Value;
            if (ecoModelNode.Attributes["expectedReturnType"] != null)
                ExpectedReturnTypeName = ecoModelNode.Attributes["expectedReturnType"].Value;

            XmlNode classesNode = null;
            XmlNode associationsNode = null;

            // If the root has several classes or associations nodes, only the last of each kind is
            // imported, because each match overwrites the earlier one.
            foreach (XmlNode node in ecoModelNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "classes":
                        classesNode = node;
                        break;
                    case "associations":
                        associationsNode = node;
                        break;
                    default:
                        LogError("Unknown node ecoModel." + node.Name);
                        break;
                }
            }

            // Classes go first because association ends and association classes look classes up by
            // name in ImportedClasses. Looking up a class that has not been imported throws
            // KeyNotFoundException.
            if (classesNode != null)
                ImportClasses(classesNode);

            if (associationsNode != null)
                ImportAssociations(associationsNode);
        }

        /// <summary>
        /// Null or empty input maps to Public. Matching ignores case, so "Protected Internal"
        /// becomes Protected. Any value not listed throws NotImplementedException instead of being
        /// logged.
        /// </summary>
        private VisibilityKind GetVisibilityKind(string value)
        {
            if (string.IsNullOrEmpty(value))
                return VisibilityKind.Public;

            switch (value.ToLower())
            {
                case "public":
                case "default":
                    return VisibilityKind.Public;
                case "protected":
                case "protected internal":
                    return VisibilityKind.Protected;
                case "internal":
                    return VisibilityKind.Internal;
                case "private":
                    return VisibilityKind.Private;
                default:
                    throw new NotImplementedException("Unexpected visibility kind: " + value);
            }
        }

        /// <summary>
        /// Runs in two passes: first every class node is imported, then superclass links are set
        /// from AncestorClasses.
        /// </summary>
        private void ImportClasses(XmlNode classesNode)
        {
            foreach (XmlNode node in classesNode.ChildNodes)
            {
                ImportClass(node);
            }

            // Example: class B with parentClass="A" listed before class A still gets A as its
            // superclass here. A parent name with no matching class leaves Superclass unset and
            // logs nothing.
            foreach (Class c in AncestorClasses.Keys)
            {
                string name = (string)AncestorClasses[c];
                if (ImportedClasses.ContainsKey(name))
                {
                    c.Superclass = ImportedClasses[name];
                }
            }
        }

        /// <summary>
        /// Each constraint node must carry both expression and name attributes. A missing one makes
        /// the indexer return null, and reading its Value throws NullReferenceException.
        /// </summary>
        private void ImportConstraints(Class newClass, XmlNode constraintsNode)
        {
            Constraint constraint;

            foreach (XmlNode node in constraintsNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "constraint":
                        constraint = new Constraint(EcoModelLayerSpace);
                        constraint.Body = new Expression(node.Attributes["expression"].Value);
                        constraint.Name = node.Attributes["name"].Value;
                        newClass.Constraint.Add(constraint);
                        break;
                    default:
                        LogError("Unknown node: formernames." + node.Name);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the XML attributes first, so the class is named and registered before its children
        /// are imported.
        /// </summary>
        private void ImportClass(XmlNode classNode)
        {
            Class newClass = new Class(EcoModelLayerSpace);
            newClass.Package_ = Package;

            foreach (XmlAttribute attr in classNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        newClass.Name = attr.Value;
                        // Dictionary.Add throws ArgumentException if a class with the same name
                        // was already imported. A class with no name attribute is never
                        // registered, so nothing can refer to it by name.
                        ImportedClasses.Add(newClass.Name, newClass);

                        break;
                    case "parentclass":
                        AncestorClasses.Add(newClass, attr.Value);
                        break;
                    default:
                        LogUnknownAttribute("class", attr);
                        break;
                }
            }

            // If a class holds several statemachine nodes, only the one read last is kept and
            // built.
            ImportedStateMachine importedStateMachine = null;

            foreach (XmlNode node in classNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "statemachine":
                        importedStateMachine = ImportStateMachine(newClass, node);
                        break;
                    case "operations":
                        ImportOperations(newClass, node);
                        break;
                    case "attributes":
                        ImportAttributes(newClass, node);
                        break;
                    case "constraints":
                        ImportConstraints(newClass, node);
                        break;
                    default:
                        LogError("Unknown node class." + node.Name);
                        break;
                }
            }

            // The state machine is built only after every child node is processed. Operations and
            // attributes that come after the statemachine node in the XML therefore already exist
            // on the class when BuildStateMachine runs.
            if (importedStateMachine != null)
                importedStateMachine.BuildStateMachine(EcoModelLayerSpace, Package, newClass);
        }

        private void ImportOperations(Class parentClass, XmlNode operationsNode)
        {
            foreach (XmlNode node in operationsNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "operation":
                        ImportOperation(parentClass, node);
                        break;
                    default:
                        LogError("Unexpected node operations." + node.Name);
                        break;
                }
            }
        }

        /// <summary>
        /// The owner is set before any attribute is read, so the method belongs to the class even
        /// if it has no name attribute.
        /// </summary>
        private void ImportOperation(Class parentClass, XmlNode operationNode)
        {
            Method newOperation = new Method(EcoModelLayerSpace);
            newOperation.Owner = parentClass;

            foreach (XmlAttribute attr in operationNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        newOperation.Name = attr.Value;
                        break;
                    case "isquery":
                        newOperation.IsQuery = parseBool("operation", attr);
                        break;
                    case "istrigger":
                        // The tagged value holds bool.ToString() output. For example,
                        // isTrigger="TRUE" stores "True", and an unparseable value is logged and
                        // stores "False".
                        newOperation.SetTaggedValue(EcoTaggedValues.IsTrigger.Tag, parseBool("operation", attr).ToString());
                        break;
                    case "returntype":
                        // Any casing of "void" skips the return parameter. Any other text becomes
                        // the type of a new return parameter.
                        if (attr.Value.ToLower() != "void")
                        {
                            Parameter rt = new Parameter(EcoModelLayerSpace);
                            rt.SetParameterType(attr.Value);
                            rt.Kind = ParameterDirectionKind.ReturnParameter;
                            newOperation.ReturnParameter = rt;
                        }
                        break;
                    default:
                        LogUnknownAttribute("operation", attr);
                        break;
                }
            }

            foreach (XmlNode node in operationNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "parameters":
                        ImportParameters(newOperation, node);
                        break;
                    default:
                        LogError("Unknown node: operation." + node.Name);
                        break;
                }
            }
        }

        private void ImportParameters(Method parentOperation, XmlNode parametersNode)
        {
            foreach (XmlNode node in parametersNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "parameter":
                        ImportParameter(parentOperation, node);
                        break;
                    default:
                        LogError("Unknown node: parameters." + node.Name);
                        break;
                }
            }
        }

        /// <summary>
        /// Only the name and type attributes are read; the parameter's direction kind is not set
        /// here. The Trace line writes each parameter name to the diagnostics trace listeners.
        /// </summary>
        private void ImportParameter(Method parentOperation, XmlNode parameterNode)
        {
            Parameter newParameter = new Parameter(EcoModelLayerSpace);
            newParameter.BehavioralFeature = parentOperation;

            foreach (XmlAttribute attr in parameterNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        newParameter.Name = attr.Value;
                        System.Diagnostics.Trace.WriteLine("**** " + newParameter.Name);
                        break;
                    case "type":
                        newParameter.SetParameterType(attr.Value);
                        break;
                    default:
                        LogUnknownAttribute("parameter", attr);
                        break;
                }
            }
        }

        private void ImportAttributes(Class parentClass, XmlNode attributesNode)
        {
            foreach (XmlNode node in attributesNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "attribute":
                        ImportAttribute(parentClass, node);
                        break;
                    default:
                        LogError("Unknown node: atttributes." + node.Name);
                        break;
                }
            }
        }

        /// <summary>
        /// Enum.Parse matches the value against AggregationKind member names case-sensitively. A
        /// value that matches no member throws ArgumentException, which is not logged.
        /// </summary>
        private AggregationKind StringToAggregationKind(string value)
        {
            return (AggregationKind)Enum.Parse(typeof(AggregationKind), value);
        }

        /// <summary>
        /// Unlike GetVisibilityKind, this never throws. Any value other than public, protected or
        /// private, including "internal", falls back to Public.
        /// </summary>
        private VisibilityKind StringToVisibility(string value)
        {
            switch (value.ToLower())
            {
                case "public":
                    return VisibilityKind.Public;
                case "protected":
                    return VisibilityKind.Protected;
                case "private":
                    return VisibilityKind.Private;
            }
            return VisibilityKind.Public;
        }


        /// <summary>
        /// Accepts "true" or "false" in any casing. Anything else, such as "yes", "1" or an empty
        /// string, is logged and treated as false.
        /// </summary>
        private bool parseBool(string parentName, XmlAttribute attr)
        {
            if (attr.Value.ToLower() == "false")
                return false;
            if (attr.Value.ToLower() == "true")
                return true;

            LogError(string.Format("Unknown attribute value {0}.{1} = {2}", parentName, attr.Name, attr.Value));
            return false;
        }

        /// <summary>
        /// Joins the value attributes of formerName children with ", ". For example, values OldA
        /// and OldB give "OldA, OldB". An empty formerNames node still sets the tag, to an empty
        /// string. A formerName node without a value attribute throws NullReferenceException.
        /// </summary>
        private void ImportFormerNames(ModelElement me, XmlNode formerNamesNode)
        {
            StringBuilder tag = new StringBuilder();
            foreach (XmlNode node in formerNamesNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "formername":
                        if (tag.Length != 0) tag.Append(", ");
                        tag.Append(node.Attributes["value"].Value);
                        break;
                    default:
                        LogError("Unknown node: formernames." + node.Name);
                        break;
                }
            }
            me.SetTaggedValue(EcoTaggedValues.FormerNames.Tag, tag.ToString());
        }

        /// <summary>
        /// Child nodes are read before the XML attributes, so former names are tagged before the
        /// name is set. Within the attribute loop, later attributes override earlier ones that
        /// write the same tag.
        /// </summary>
        private void ImportAttribute(Class parentClass, XmlNode attributeNode)
        {
            Eco.ModelLayer.Attribute newAttribute = new Attribute(EcoModelLayerSpace);
            newAttribute.Owner = parentClass;

            foreach (XmlNode node in attributeNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "formernames":
                        ImportFormerNames(newAttribute, node);
                        break;
                    default:
                        LogError("Unknown node: attribute." + node.Name);
                        break;
                }
            }

            foreach (XmlAttribute attr in attributeNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        newAttribute.Name = attr.Value;
                        break;
                    case "type":
                        newAttribute.AttributeType = attr.Value;
                        break;
                    case "isstateattribute":
                        newAttribute.SetTaggedValue(EcoTaggedValues.IsStateAttribute.Tag,
                            parseBool("attribute", attr).ToString());
                        break;
                    case "persistent":
                        // persistent="true" tags the attribute as persistent, and false or any
                        // unparseable value tags it transient.
                        newAttribute.SetTaggedValue("persistence", bool2persistence(parseBool("attribute", attr)));
                        break;
                    case "visibility":
                        newAttribute.Visibility = StringToVisibility(attr.Value);
                        break;
                    case "columnname":
                        newAttribute.SetTaggedValue(EcoTaggedValues.ColumnName.Tag, attr.Value);
                        break;
                    case "saveaction":
                        newAttribute.SetTaggedValue("Eco.SaveAction", attr.Value);
                        break;
                    // Setting derivationOcl also sets Derived to "true". A derived="false"
                    // attribute placed after it in the element overwrites that, because attributes
                    // are processed in document order.
                    case "derivationocl":
                        newAttribute.SetTaggedValue(EcoTaggedValues.DerivationOCL.Tag, attr.Value);
                        newAttribute.SetTaggedValue(UmlTaggedValues.Derived.Tag, "true");
                        break;
                    case "derived":
                        // The text is copied as written, without boolean parsing, unlike
                        // isStateAttribute and persistent.
                        newAttribute.SetTaggedValue(UmlTaggedValues.Derived.Tag, attr.Value);
                        break;
                    case "allownull":
                        newAttribute.SetTaggedValue(EcoTaggedValues.AllowNULL.Tag, attr.Value);
                        break;
                    case "length":
                        newAttribute.SetTaggedValue(EcoTaggedValues.Length.Tag, attr.Value);
                        break;
                    case "initialvalue":
                        newAttribute.InitialValue = attr.Value;
                        break;
                    case "defaultdbvalue":
                        newAttribute.SetTaggedValue(EcoTaggedValues.DefaultDBValue.Tag, attr.Value);
                        break;
                    default:
                        LogUnknownAttribute("attribute", attr);
                        break;
                }
            }
        }

        private void ImportAssociations(XmlNode associationsNode)
        {
            foreach (XmlNode node in associationsNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "association":
                        ImportAssociation(node);
                        break;
                    default:
                        LogError("Unknown node associations." + node.Name);
                        break;
                }
            }
        }
        
        private string bool2persistence (bool value)
        {
            // The mapping is direct: persistent="true" yields "persistent" and
            // persistent="false" yields "transient". Both the attribute and the association
            // tagged values go through this helper, so a change here flips both.
            return value ? "persistent" : "transient";
        }

        /// <summary>
        /// An association with several associationEnd children gets one end per child. The renaming
        /// of non-navigable ends in the constructor relies on OtherEnd being set, which needs the
        /// association to have two ends.
        /// </summary>
        private void ImportAssociation(XmlNode associationNode)
        {
            Association association = new Association(EcoModelLayerSpace);
            association.Package_ = Package;

            foreach (XmlAttribute attr in associationNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        association.Name = attr.Value;
                        break;
                    case "associationclass":
                        // An empty associationClass value means no association class. A non-empty
                        // name that was never imported throws KeyNotFoundException.
                        if (attr.Value != "")
                        {
                            Class associationClass = ImportedClasses[attr.Value];
                            association.Class = associationClass;
                        }
                        break;
                    case "persistent":
                        association.SetTaggedValue("persistence", bool2persistence(parseBool("association", attr)));
                        break;
                    case "derived":
                        association.SetTaggedValue(UmlTaggedValues.Derived.Tag, attr.Value);
                        break;

                    default:
                        LogUnknownAttribute("association", attr);
                        break;
                }
            }


            foreach (XmlNode node in associationNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "associationend":
                        ImportAssociationEnd(association, node);
                        break;
                    case "formernames":
                        ImportFormerNames(association, node);
                        break;
                    default:
                        LogError("Unknown node association." + node.Name);
                        break;
                }
            }
        }

        /// <summary>
        /// The end is linked to its association before any attribute is read, so the derivationOcl
        /// case can reach the association through it.
        /// </summary>
        private void ImportAssociationEnd(Association association, XmlNode associationEndNode)
        {
            AssociationEnd associationEnd = new AssociationEnd(EcoModelLayerSpace);
            associationEnd.Association = association;

            foreach (XmlAttribute attr in associationEndNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        associationEnd.Name = attr.Value;
                        break;
                    case "multiplicity":
                        associationEnd.Multiplicity = attr.Value;
                        break;
                    case "isnavigable":
                        // The end is queued for renaming only when the parsed value is false. An
                        // unparseable value also parses as false, so such an end is queued as
                        // well.
                        associationEnd.IsNavigable = parseBool("associationEnd", attr);
                        if (!associationEnd.IsNavigable)
                            nonnavigableAssocEnds.Add(associationEnd);
                        break;
                    case "targetclass":
                        // The target class must already be imported, because an unknown name
                        // throws KeyNotFoundException. This is why associations are imported after
                        // all classes.
                        associationEnd.Participant = ImportedClasses[attr.Value];
                        break;
                    case "isembedded":
                        associationEnd.SetTaggedValue(EcoTaggedValues.Embed.Tag, parseBool("associationend", attr).ToString());
                        break;
                    case "columnname":
                        associationEnd.SetTaggedValue(EcoTaggedValues.ColumnName.Tag, attr.Value);
                        break;
                    case "deleteaction":
                        // The value "default", in any casing, sets no tag, so the end keeps
                        // whatever delete action applies when the tag is absent. Other values are
                        // stored verbatim.
                        if (attr.Value.ToLower() != "default")
                            associationEnd.SetTaggedValue("Eco.DeleteAction", attr.Value);
                        break;
                    case "saveaction":
                        if (attr.Value.ToLower() != "default")
                            associationEnd.SetTaggedValue("Eco.SaveAction", attr.Value);
                        break;
                    case "ordered":
                        // An unparseable value parses as false, so the end becomes unordered.
                        if (parseBool("associationend", attr))
                            associationEnd.Ordering = OrderingKind.x_ordered;
                        else
                            associationEnd.Ordering = OrderingKind.x_unordered;
                        break;

                    case "derivationocl":
                        associationEnd.SetTaggedValue(EcoTaggedValues.DerivationOCL.Tag, attr.Value);
                        // The Derived tag goes on the whole association, not on this end.
                        associationEnd.Association.SetTaggedValue(UmlTaggedValues.Derived.Tag, "true");
                        break;

                    case "aggregation":
                        associationEnd.Aggregation = StringToAggregationKind(attr.Value);
                        break;
                    default:
                        LogUnknownAttribute("associationend", attr);
                        break;
                }
            }

            foreach (XmlNode node in associationEndNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "formernames":
                        ImportFormerNames(associationEnd, node);
                        break;
                    default:
                        LogError("Unknown node: attribute." + node.Name);
                        break;
                }
            }
        }

        /// <summary>
        /// The name and stateAttribute values are read from the node's attributes. Namespace
        /// declarations for xsd and xsi are accepted silently instead of being logged.
        /// </summary>
        private ImportedStateMachine ImportStateMachine(Class classifier, XmlNode stateMachineNode)
        {
            string name = null;
            string stateAttribute = null;
            foreach (XmlAttribute attr in stateMachineNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        name = attr.Value;
                        break;
                    case "stateattribute":
                        stateAttribute = attr.Value;
                        break;
                    case "xmlns:xsd":
                    case "xmlns:xsi":
                        break;
                    default:
                        LogUnknownAttribute("statemachine", attr);
                        break;
                }
            }

            ImportedStateMachine importedStateMachine = new ImportedStateMachine("", stateAttribute);
            // Fills the root region from the statemachine node's transitions and vertexes
            // children. Nested regions reuse the same routine.
            ImportStateDefinitionHolder(importedStateMachine.RootRegion, stateMachineNode);
            return importedStateMachine;
        }

        /// <summary>
        /// Is called for the root region and for every nested region. Recursion runs vertex, then
        /// regions, then region, then this method again, so state nesting can be of any depth.
        /// </summary>
        private void ImportStateDefinitionHolder(ImportedStateDefinitionHolder stateDefinitionHolder, XmlNode stateDefinitionNode)
        {
            foreach (XmlNode node in stateDefinitionNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "transitions":
                        ImportTransitions(stateDefinitionHolder, node);
                        break;
                    case "vertexes":
                        ImportVertexes(stateDefinitionHolder, node);
                        break;
                    default:
                        LogError("Unknown option: " + node.Name.ToLower());
                        break;
                }
            }
        }

        private void ImportTransitions(ImportedStateDefinitionHolder stateDefinitionHolder, XmlNode transitionsNode)
        {
            foreach (XmlNode node in transitionsNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "transition":
                        ImportTransition(stateDefinitionHolder, node);
                        break;
                    default:
                        LogError("Unknown option: " + node.Name.ToLower());
                        break;
                }
            }
        }

        /// <summary>
        /// A missing source or target stays null, and a missing guard, trigger or effect stays an
        /// empty string.
        /// </summary>
        private void ImportTransition(ImportedStateDefinitionHolder stateDefinitionHolder, XmlNode transitionNode)
        {
            string sourceVertexName = null;
            string targetVertexName = null;
            string guard = "";
            string trigger = "";
            string effect = "";

            foreach (XmlAttribute attr in transitionNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "source":
                        sourceVertexName = attr.Value;
                        break;
                    case "target":
                        targetVertexName = attr.Value;
                        break;
                    case "guard":
                        guard = attr.Value;
                        break;
                    case "trigger":
                        trigger = attr.Value;
                        break;
                    case "effect":
                        effect = attr.Value;
                        break;
                    default:
                        LogError("Unknown option: " + attr.Name.ToLower());
                        break;
                }

            }

            // The new transition is not kept here; only the holder passed to its constructor
            // receives it.
            new ImportedTransition(stateDefinitionHolder, sourceVertexName, targetVertexName, trigger, guard, effect);
        }

        private void ImportVertexes(ImportedStateDefinitionHolder stateDefinitionHolder, XmlNode vertexesNode)
        {
            foreach (XmlNode node in vertexesNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "vertex":
                        ImportVertex(stateDefinitionHolder, node);
                        break;
                    default:
                        LogError("Unknown option: " + node.Name.ToLower());
                        break;
                }
            }
        }

        /// <summary>
        /// Fields default the same way as in transitions: name and kind stay null if missing, and
        /// entry, exit and representation stay empty strings.
        /// </summary>
        private void ImportVertex(ImportedStateDefinitionHolder stateDefinitionHolder, XmlNode vertexNode)
        {
            string name = null;
            string kind = null;
            string entry = "";
            string exit = "";
            string representation = "";
            foreach (XmlAttribute attr in vertexNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        name = attr.Value;
                        break;
                    case "kind":
                        kind = attr.Value;
                        System.Diagnostics.Trace.WriteLine("*** Vertex attribute name = " + attr.Value);
                        break;
                    case "entry":
                        entry = attr.Value;
                        break;
                    case "exit":
                        exit = attr.Value;
                        break;
                    case "representation":
                        representation = attr.Value;
                        break;
                    default:
                        LogError("Unknown option: " + attr.Name.ToLower());
                        break;
                }

            }
            // Enum.Parse matches the kind case-sensitively against VertexKind member names. A
            // missing kind attribute throws ArgumentNullException, and an unmatched name throws
            // ArgumentException.
            Eco.Internal.StateMachineTransport.VertexKind vertexKind = (Eco.Internal.StateMachineTransport.VertexKind)Enum.Parse(typeof(Eco.Internal.StateMachineTransport.VertexKind), kind);

            ImportedVertex importedVertex = new ImportedVertex(stateDefinitionHolder,
                name, vertexKind, entry, exit, representation);

            // Child regions are read after the vertex is constructed, so each nested region is
            // created with this vertex as its parent.
            foreach (XmlNode node in vertexNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "regions":
                        ImportRegions(importedVertex, node);
                        break;
                    default:
                        LogError("Unknown option: " + node.Name.ToLower());
                        break;
                }
            }
        }
        private void ImportRegions(ImportedVertex vertex, XmlNode regionNode)
        {
            foreach (XmlNode node in regionNode.ChildNodes)
            {
                switch (node.Name.ToLower())
                {
                    case "region":
                        ImportRegion(vertex, node);
                        break;
                    default:
                        LogError("Unknown option: " + node.Name.ToLower());
                        break;
                }
            }
        }

        /// <summary>
        /// The name and stateAttribute stay null when absent. The region is created under the
        /// vertex before its own transitions and vertexes are imported into it.
        /// </summary>
        private void ImportRegion(ImportedVertex vertex, XmlNode regionNode)
        {
            string name = null;
            string stateAttribute = null;
            foreach (XmlAttribute attr in regionNode.Attributes)
            {
                switch (attr.Name.ToLower())
                {
                    case "name":
                        name = attr.Value;
                        break;
                    case "stateattribute":
                        stateAttribute = attr.Value;
                        break;
                    default:
                        LogError("Unknown option: " + attr.Name.ToLower());
                        break;
                }
            }

            ImportedStateRegion importedStateDefinition = new ImportedStateRegion(vertex, name, stateAttribute);
            ImportStateDefinitionHolder(importedStateDefinition, regionNode);
        }
        /// <summary>
        /// Only sets the model space inactive; the constructor's finally block has already done the
        /// same, so this call repeats it.
        /// </summary>
        public void Dispose()
        {
            EcoModelLayerSpace.Active = false;
        }

        /// <summary>
        /// Runs the whole conversion. Failures such as malformed XML, unknown class names or bad
        /// enum values propagate to the caller after the finally block runs.
        /// </summary>
        public XmlToModelSpaceConverter(string modelXml, Type defaultType)
        {
            ImportedClasses = new Dictionary<string, Class>();
            AncestorClasses = new Hashtable();

            try
            {
                TypeDictionary = new TypeDictionary();
                TypeDictionaryReader reader = new TypeDictionaryReader();
                // The type file is read from the application's base directory, not from the
                // current working directory.
                reader.ReadFromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EcoDataTypes.xml"), TypeDictionary);

                // When a default type is given, it is registered under the name UnknownType and
                // made the dictionary's DefaultType.
                if (defaultType != null)
                {
                    TypeDictionaryEntry entry = new TypeDictionaryEntry("UnknownType", TypeDictionary);
                    entry.Type = defaultType;
                    TypeDictionary.AddType(entry);
                    TypeDictionary.DefaultType = entry;
                }

                EcoModelLayerSpace = new EcoModelLayerSpace(TypeDictionary, null);
                // The space is activated before the package and all model elements are created in
                // it. It is deactivated again only in the finally block.
                EcoModelLayerSpace.Active = true;

                Package = new Package(EcoModelLayerSpace);
                Package.Name = "EcoModelerOclPackage";

                BuildModel(modelXml);

                // Example: a non-navigable end named items whose other end is owner on class Order
                // becomes items_Order_owner. An end with no name becomes _Order_owner.
                foreach (AssociationEnd associationEnd in nonnavigableAssocEnds)
                {
                    associationEnd.Name = associationEnd.Name + "_" + associationEnd.OtherEnd.Participant.Name + '_' + associationEnd.OtherEnd.Name;
                }

                // The message box is modal and blocks the calling thread until it is closed. After
                // that, conversion runs even when errors were logged.
                if (errors.Length > 0)
                    System.Windows.Forms.MessageBox.Show(errors.ToString());

                ModelLayerToUmlRt conv = new ModelLayerToUmlRt();
                TypeSystem = conv.ConvertModel(EcoModelLayerSpace, TypeDictionary);
            }
            finally
            {
                // The finally block runs on success and on failure. Clearing here means later code
                // cannot resolve classes by name through these maps.
                ImportedClasses.Clear();
                AncestorClasses.Clear();
                EcoModelLayerSpace.Active = false;
            }

        } // XmlToModelSpaceConverter

    } // XmlToModelSpaceConverter
} // MelviLio.Eco4Modeler.Support
