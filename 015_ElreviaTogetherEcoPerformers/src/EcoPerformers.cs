/*
 * Connects diagram entities to an Eco code model: it creates generalization links, association
 * links and class members, binds new nodes, and reads and writes class and dependency-link
 * properties. It also deletes links, lists a package's diagrams, and reconnects generalization
 * ends. Create and CanCreate pairs resolve each Entity to its Eco element through
 * EcoHelperImpl.FindEcoElement, and return null or false when the element is missing or of the
 * wrong kind. The property performers map property names through switch statements onto class
 * members, tagged values or doc comment entries, and return a PropertyAdapter on success or null
 * on failure. Dependency link data is stored in the client participant's doc comment under the
 * link's UIN, so reading, writing and deleting that data all go through the "Client" participant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.ModelBasics.BasicModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Eco.BrowserMode;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.EcoPerformers
{
    /**
    * Performs the generalization link creation.
    */
    public class ClassCreateGeneralizationLinkPerformer : ClassCreateLinkPerformer
    {
        /**
        * Creates a new generalization link. 
        *
        * @param pjcParent 
        * @param sChildMetaclass 
        * @param objTemplate Model element with properties
        * @param objSource
        * @param objDestination 
        * @return The unique name descriptor of the new element
        * <br><b>Pre: </b> getEcoElement(parent) instanceof EcoClass
        *
        */
        protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            // The parent must resolve to an EcoClass; otherwise the method returns null before any
            // child link is touched or any superclass is set.
            EcoClass parentEco = EcoHelperImpl.FindEcoElement(parent) as EcoClass;
            if (parentEco == null)
            {
                return null;
            }

            //If it destination is class, then delete all children generalization links
            if ("EcoClass".Equals(destination.getUniqueName().getMetaclass()))
            {
                // Existing generalization children of the parent that are not already deleted are
                // removed before the new superclass is assigned. The metaclass string is compared
                // exactly as written, space included, so the parent keeps at most the one link
                // made below.
                EntityEnumeration enumeration = parent.childEntities();
                while (enumeration.hasMoreElements())
                {
                    Entity child = enumeration.next();
                    if (!child.isDeleted() && "EcoGeneralization Link".Equals(child.getUniqueName().getMetaclass()))
                    {
                        child.delete();
                    }
                }
            }

            UniqueNameDescriptor ret = null;
            EcoClass destinationEco = EcoHelperImpl.FindEcoElement(destination) as EcoClass;
            if (destinationEco == null)
            {
                return null;
            }
            // Assigning SuperClass is what forms the generalization in the model. The returned
            // descriptor is built from parentEco.Generalization, read after the assignment.
            parentEco.SuperClass = destinationEco;
            ret = EcoUtil.CreateUNDescriptor(parentEco.Generalization);
            return ret;
        }

        /**
         * Tells wether a generalitation link can be created between the two entities.
         *
         * @param pjcParent The parent
         * @param objClient 
         * @param objSupplier 
         * @return A boolean representing the validity of the operation
         * <br><b>Pre: </b> pjcParent != null
         * <br><b>Pre: </b> getEcoElement(parent) instanceof EcoClass
         *
         */
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            // The base rule is checked first, and the checks here can only turn its true into
            // false, never the reverse. When the base rule passes and a destination is given, one
            // of the two branches below decides the final result.
            bool canCreate = base.CanCreate(parent, childMetaclass, template, source, destination);
            if (canCreate && destination != null)
            {
                // Sealed is compared as text against Boolean.TrueString, "True", which is the form
                // ClassPropertyPerformer.GetValue produces from codeClass.Sealed.ToString(). A
                // destination whose Sealed value is "True" therefore blocks a generalization. When
                // childMetaclass is not a generalization, the else branch still applies the class
                // checks.
                if (Metaclass.IsGeneralization(childMetaclass) && Boolean.TrueString == destination.getPropertyValue("Sealed"))
                {
                    canCreate = false;
                }
                else
                {
                    EcoClass parentClass = (EcoClass)EcoHelperImpl.FindEcoElement(parent);
                    EcoClass destinationClass = (EcoClass)EcoHelperImpl.FindEcoElement(destination);
                    // Both ends must be Eco classes, and the class may not generalize itself. The
                    // parent must have no Association, and the destination must not already
                    // inherit from the parent. Example: A inherits from B; asking B (parent) to
                    // generalize to A (destination) gives A.InheritsFrom(B) true, so the result is
                    // false and no cycle is formed.
                    canCreate = destinationClass != null && parentClass != null && !destinationClass.InheritsFrom(parentClass) && parentClass.Association == null && parentClass != destinationClass;
                }
            }
            return canCreate;
        }
    }

    /**
    * Performs the association link creation.
    */
    public class ClassCreateAssociationLinkPerformer : ClassCreateLinkPerformer
    {
        /**
        * Creates a new association link. 
        *
        * @param pjcParent 
        * @param sChildMetaclass 
        * @param objTemplate Model element with properties
        * @param objSource
        * @param objDestination 
        * @return The unique name descriptor of the new element
        * <br><b>Pre: </b> getEcoElement(parent) instanceof EcoClass
        * <br><b>Pre: </b> getEcoElement(destination) instanceof EcoClass
        *
        */
        protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            UniqueNameDescriptor newElement = null;

            // Both ends must resolve to an EcoClass; if either does not, the method returns null
            // and no association is added.
            EcoClass parentClass = EcoHelperImpl.FindEcoElement(parent) as EcoClass;
            if (parentClass == null)
            {
                return null;
            }

            EcoClass destinationClass = EcoHelperImpl.FindEcoElement(destination) as EcoClass;
            if (destinationClass == null)
            {
                return null;
            }

            // The association is added through the owner of the parent class, with the parent as
            // the first end and the destination as the second. The returned association's
            // descriptor identifies the new link.
            EcoAssociation association = parentClass.Owner.AddNewAssociation(parentClass, destinationClass);

            newElement = EcoUtil.CreateUNDescriptor(association);

            return newElement;
        }

        /**
         * Tells wether a link can be created between the two entities.
         *
         * @param pjcParent The parent
         * @param objClient 
         * @param objSupplier 
         * @return A boolean representing the validity of the operation
         * <br><b>Pre: </b> pjcParent != null
         *
         */
        override protected bool CanCreate(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
        {
            bool canCreate = false;
            // Beyond the base rule, only one case is refused: a link from an entity to the very
            // same entity (reference equality) whose unique-name metaclass is "Struct". A
            // self-association on any other metaclass is allowed.
            if (base.CanCreate(parent, childMetaclass, template, source, destination))
            {
                if (source != null && source == destination && "Struct".Equals(source.getUniqueName().getMetaclass()))
                {
                    canCreate = false;
                }
                else
                {
                    canCreate = true;
                }
            }
            return canCreate;
        }

    }

    /**
    * Binds newly created nodes to their eco model elements.
    *
    * @see ClassCreateClassPerformer
    * @see ClassCreateOperationPerformer
    * @see ClassCreateAttributePerformer
    */
    public abstract class EcoCreateNodePerformer : BasicCreateNodePerformer
    {

        /// <summary>
        /// Once a node exists, its Eco element is bound to the entity's unique-name ID through
        /// BindEcoObject. When the entity resolves to no Eco element, nothing is bound.
        /// </summary>
        protected override void bindModelElement(Entity entity)
        {
            EcoElement node = null;
            node = EcoHelperImpl.FindEcoElement(entity);
            if (node != null)
            {
                EcoHelperImpl.BindEcoObject(node, entity.getUniqueName().getID());
            }
        }
    }

    /**
    * Performs the creation of class members
    *
    * @see ClassCreateOperationPerformer
    * @see ClassCreateAttributePerformer
    */
    public abstract class ClassCreateNodePerformer : EcoCreateNodePerformer
    {

        /**
        * Creates a new element. 
        *
        * @param pjcParent 
        * @param objTemplate Model element with properties
        * <br><b>Pre: </b> getEcoElement(parent) instanceof EcoClass
        *
        */
        protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
        {
            // Members can only be added under a parent that resolves to an EcoClass; any other
            // parent yields null. The member itself is created by the subclass's
            // CreateUNDescriptor.
            EcoClass parentClass = EcoHelperImpl.FindEcoElement(parent) as EcoClass;
            if (parentClass == null)
            {
                return null;
            }

            UniqueNameDescriptor newElement = CreateUNDescriptor(parentClass, template);

            return newElement;
        }

        /// <summary>
        /// Subclasses add their kind of member to parentClass and return its descriptor; a null
        /// return means nothing was created.
        /// </summary>
        protected abstract UniqueNameDescriptor CreateUNDescriptor(EcoClass parentClass, Entity template);

    }

    /**
    * Performs the class creation
    */
    public class ClassCreateClassPerformer : ClassCreateNodePerformer
    {
        /**
        * Tells wether the entity can be created for the given entity and child metaclass.
        *
        * Nested classes are never created.
        *
        * @param pjcParent 
        * @param sChildMetaclass 
        * @param objTemplate Model element with properties
        * @return A boolean indicating the validity of the operation.
        *
        */
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template)
        {
            return false;
        }


        protected override UniqueNameDescriptor CreateUNDescriptor(EcoClass parentClass, Entity template)
        {
            // No class is created here, and the null result agrees with CanCreate refusing every
            // request.
            return null;
        }
    }

    /**
    * Performs the operation creation
    */
    public class ClassCreateOperationPerformer : ClassCreateNodePerformer
    {

        protected override UniqueNameDescriptor CreateUNDescriptor(EcoClass parentClass, Entity template)
        {
            UniqueNameDescriptor unDescriptor = null;

            //Checks the constructor value.
            string constructor = template != null ? template.getPropertyValue("Constructor") : Boolean.FalseString;
            // With no template the flag text defaults to "False", and a null property value also
            // counts as false. Only the exact, case-sensitive "True" asks for a constructor.
            // Example: a template whose Constructor value is "true" produces an ordinary method.
            bool boolconstructor = constructor != null ? Boolean.TrueString.Equals(constructor) : false;

            EcoElement newElement = SciUtils.AddNewMethod(parentClass, boolconstructor);
            // AddNewMethod can return null, and the descriptor then stays null, which signals that
            // no element was created.
            if (newElement != null)
            {
                unDescriptor = EcoUtil.CreateUNDescriptor(newElement);
            }

            return unDescriptor;
        }

    }


    /**
    * Performs the attribute creation
    */
    public class ClassCreateAttributePerformer : ClassCreateNodePerformer
    {
        protected override UniqueNameDescriptor CreateUNDescriptor(EcoClass parentClass, Entity template)
        {
            UniqueNameDescriptor unDescriptor = null;

            EcoUtil.FindCMElementByTemplateID("AttrTypeID", template);

            // The new attribute is added to parentClass, and its descriptor becomes the result of
            // Create.
            EcoElement newElement = SciUtils.AddNewAttribute(parentClass);

            unDescriptor = EcoUtil.CreateUNDescriptor(newElement);

            return unDescriptor;
        }
    }

    /**
     * Creates a reference in a diagram.
     */
    public class DiagramClassRefCreatePerformer : ReferenceCreatePerformer
    {
        public DiagramClassRefCreatePerformer()
        {
        }

        protected override void AfterReferenceCreate(Element origin, IDSElement referenceDSElement, PropertyMap template)
        {
            // The base handling runs first; the created reference element is then flagged as a
            // shortcut.
            base.AfterReferenceCreate(origin, referenceDSElement, template);

            referenceDSElement.IsShortcut = true;

        }


    }

    /**
    * Performs the CodeClass's property management.
    */
    public class ClassPropertyPerformer : SciPropertyPerformer
    {

        public ClassPropertyPerformer()
        {
        }

        protected override String GetValue(Element objElement, string sPropertyName)
        {
            string ret = "";
            // When the element resolves to no EcoClass, every property reads as an empty string.
            EcoClass codeClass = EcoUtil.FindCodeElement(objElement) as EcoClass;

            if (codeClass == null)
            {
                return ret;
            }

            // Properties accepted by PropIsTaggedValue are served from the tagged values, and the
            // switch below is skipped for them.
            if (PropIsTaggedValue(sPropertyName, codeClass))
            {
                return GetTaggedValue(sPropertyName, codeClass);
            }

            // Property names not listed in the switch fall through and return the empty string set
            // above.
            switch (sPropertyName)
            {
                case "$name":
                    ret = codeClass.Name;
                    break;
                case "@stereotype":
                    ret = codeClass.Stereotype;
                    break;
                case "$constraint":
                    ret = codeClass.Constraints;
                    break;
                case "$abstract":
                    ret = codeClass.GetSciElement().SciProperties[SciProperty.Abstract].ToString();
                    break;
                case "Sealed":
                    // The bool's ToString gives "True" or "False", which is the text that the
                    // generalization CanCreate compares against.
                    ret = codeClass.Sealed.ToString();
                    break;
                case "Alias":
                    // Alias is stored as the "Ts.Alias" tagged value, the same key that SetValue
                    // writes.
                    ret = codeClass.TaggedValues.GetTaggedValue("Ts.Alias");
                    break;
                case "association_id":
                    // association_id stays empty when the class has no Association. Otherwise it
                    // is the model ID kept in the association's UserData under KEY_MODELID.
                    if (codeClass.Association != null)
                    {
                        ret = codeClass.Association.UserData[EcoHelperImpl.KEY_MODELID].ToString();
                    }
                    break;
                case "persistent":
                case "@author":
                case "Version":
                case "Since":
                    // These four names are kept in the class's doc comment rather than in class
                    // members.
                    ret = SciUtils.GetDocCommentProperty(codeClass, sPropertyName);
                    break;
            }

            return ret;
        }

        protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue)
        {

            bool ret = true;

            // codeClass may be null here; only the $name branch below checks for that before using
            // it.
            EcoClass codeClass = EcoUtil.FindCodeElement(objElement) as EcoClass;

            // The length is measured after trimming, so a value of only spaces counts as empty.
            // Example: "  " gives size 0, so $abstract, Sealed and Visibility refuse it.
            string value = sPropValue.Trim();
            int size = value.Length;

            if (PropIsTaggedValue(sPropertyName, codeClass))
            {
                return true;
            }

            // This check stands apart from the chain below, but "$abstract" matches none of the
            // chain's names, so its size check stands as the result.
            if ("$abstract".Equals(sPropertyName))
            {
                ret = size > 0;
            }

            if ("Sealed".Equals(sPropertyName))
            {
                ret = size > 0;
            }
            else if ("Visibility".Equals(sPropertyName))
            {
                ret = size > 0;
            }
            else if ("@stereotype".Equals(sPropertyName))
            {
                ret = true;
            }
            else if ("$name".Equals(sPropertyName) && codeClass != null)
            {
                // Name validity is decided by the class itself, using the trimmed value. Names not
                // handled in this method are accepted by default.
                ret = codeClass.CanSetName(value);
            }

            return ret;
        }

        protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement, string sPropName, string sPropValue)
        {

            bool ret = false;
            // Values are stored trimmed, but the tagged-value path returns an adapter built from
            // the untrimmed sPropValue.
            String value = sPropValue.Trim();

            EcoClass ecoClass = EcoUtil.FindCodeElement(objElement) as EcoClass;

            // Tagged values are written by HandleTaggedValue and reported as success without any
            // of the checks below.
            if (PropIsTaggedValue(sPropName, ecoClass))
            {
                HandleTaggedValue(sPropName, value, ecoClass);
                return new PropertyAdapter(sPropName, sPropValue, objElement);
            }

            // Any exception raised in the switch, including one from a null ecoClass in a case
            // other than $name, is swallowed. ret then stays false, so the caller receives null.
            try
            {
                switch (sPropName)
                {
                    case "Alias":
                        ecoClass.TaggedValues.SetTaggedValue("Ts.Alias", value);
                        ret = true;
                        break;
                    case "$abstract":
                        // Only the exact text "True" sets the class abstract; any other text,
                        // "true" included, clears it.
                        ecoClass.GetSciElement().SciProperties[SciProperty.Abstract] = Boolean.TrueString.Equals(value);
                        ret = true;
                        break;
                    case "Sealed":
                        ecoClass.Sealed = Boolean.TrueString.Equals(value);
                        ret = true;
                        break;
                    case "@stereotype":
                        ecoClass.Stereotype = value;
                        ret = true;
                        break;
                    case "$constraint":
                        ecoClass.Constraints = value;
                        ret = true;
                        break;
                    case "$name":
                        // ret becomes true only when the name is accepted and actually differs.
                        // Example: renaming class "A" to "A" leaves ret false, so SetValue returns
                        // null even though the name is valid.
                        if (ecoClass != null && ecoClass.CanSetName(value))
                        {
                            if (ecoClass.Name != value)
                            {
                                //Changes in the diagram
                                if (ecoClass.Association != null)
                                {
                                    // When the class belongs to an association, the association's
                                    // model entity is renamed through its "$name" property before
                                    // the class itself is renamed.
                                    Entity entityAssoc = (Entity)EcoUtil.FindModelElement(ecoClass.Association);
                                    entityAssoc.setPropertyValue("$name", value);
                                }
                                ecoClass.Name = value;
                                ret = true;
                            }
                        }
                        break;
                    case "persistent":
                    case "@author":
                    case "Version":
                    case "Since":
                        // On success, value is replaced by what a PropertyAdapter built from it
                        // reports, and the returned adapter then carries that value.
                        ret = SciUtils.SetDocCommentProperty(ecoClass, sPropName, value);
                        if (ret)
                        {
                            value = new PropertyAdapter(sPropName, value, objElement).getValue();
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            // Failure is reported as null. Success returns an adapter holding the trimmed or
            // adapted value, not the raw input.
            if (!ret)
            {
                return null;
            }
            return new PropertyAdapter(sPropName, value, objElement);

        }
    }

    /**
     * Performs the default diagram's property management.
     */
    public class DefaultDiagramClassPropertyPerformer : DMDiagramPropertyPerformer
    {
        protected override string GetValue(Element objElement, string sPropName)
        {
            string ret = "";
            #region Switch
            switch (sPropName)
            {
                case "$name":
                    // A diagram takes its $name from its parent entity when it has one, and from
                    // its own unique name otherwise. All other properties come from the base
                    // performer.
                    Entity parent = objElement.getParent();
                    if (parent != null)
                    {
                        ret = parent.getPropertyValue(sPropName);
                    }
                    else
                    {
                        ret = objElement.getUniqueName().getName();
                    }
                    break;
                default:
                    ret = base.GetValue(objElement, sPropName);
                    break;
            }
            #endregion
            return ret;
        }
    }

    /**
    * Performs the delete of dependency link: removes the "Client" reference from the doc comment.
    *
    * @see GeneralizationLinkDeletePerformer
    */
    public class DependencyLinkDeletePerformer : SciDeletePerformer
    {
        #region delete
        /**
        * By default this metod returns true.
        *
        * @param objEntity the model element
        * @return boolean<br>
        */
        protected override bool CanDelete(Entity entity)
        {
            // Deleting a dependency link is always permitted.
            bool ret = true;
            return ret;
        }

        /**
        * Performs the deleting.
        *
        * @param objEntity the model element
        * @return true<br>
        */
        protected override bool Delete(Entity entity)
        {
            bool ret = true;
            // The link's data is stored in the client's doc comment under the link's UIN, and
            // setting that entry to null clears it. With no client nothing is changed, and true is
            // returned either way.
            EcoElement client = FindLinkParticipant(entity, "Client");
            if (client != null)
            {
                SciUtils.SetDocCommentProperty(client, entity.getUniqueName().getUin(), null);
            }
            return ret;
        }
        #endregion delete

    }

    /**
    * Performs the dependency link's property management.
    */
    public class DependencyLinkPropertyPerformer : SciPropertyPerformer
    {
        public DependencyLinkPropertyPerformer()
        {
        }

        protected override string GetValue(Element objElement, string sPropertyName)
        {
            string ret = "";

            Entity entity = objElement as Entity;
            // The UIN is the key under which this link's label, roles and stereotype are stored in
            // the client's doc comment.
            string UIN = objElement.getUniqueName().getUin();

            if (entity == null)
            {
                return ret;
            }

            EcoElement node = null;
            #region switch
            // Client and Supplier return the participant's name. @label, @clientRole,
            // @supplierRole and @stereotype are read from the client's doc comment under the
            // link's UIN. A missing participant or an unknown name yields an empty string.
            switch (sPropertyName)
            {
                case "$name":
                    ret = entity.getUniqueName().getName();
                    break;
                case "Client":
                    node = FindCodeParticipant(objElement, "Client");
                    if (node == null)
                    {
                        break;
                    }
                    ret = node.Name;
                    break;
                case "Supplier":
                    node = FindCodeParticipant(objElement, "Supplier");
                    if (node == null)
                    {
                        break;
                    }
                    ret = node.Name;
                    break;
                case "@label":
                case "@clientRole":
                case "@supplierRole":
                    node = FindCodeParticipant(objElement, "Client");
                    if (node == null)
                    {
                        break;
                    }
                    ret = SciUtils.GetDocCommentProperty(node, UIN, sPropertyName); ;
                    break;
                case "@stereotype":
                    node = FindCodeParticipant(objElement, "Client");
                    if (node != null)
                    {
                        ret = SciUtils.GetDocCommentProperty(node, UIN, sPropertyName);
                    }
                    break;
                default:
                    break;
            }
            #endregion

            return ret;
        }

        protected override bool CanSetValue(Element objElement, string sPropertyName, string sPropValue)
        {
            // Every name and every value is accepted here; SetValue decides what can actually be
            // stored.
            bool ret = true;

            string value = sPropValue.Trim();
            int size = value.Length;

            return ret;
        }

        protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement, string sPropName, string sPropValue)
        {

            bool ret = false;
            string value = sPropValue.Trim();

            // Without a resolvable client there is nowhere to store the value, so the method
            // returns null.
            EcoElement node = FindCodeParticipant(objElement, "Client");

            if (node == null)
            {
                return null;
            }

            try
            {
                string UIN = objElement.getUniqueName().getUin();
                #region switch
                // Only the four doc comment names are writable; any other name leaves ret false,
                // so null is returned. On success the adapter carries the untrimmed sPropValue,
                // while the trimmed value is what gets stored.
                switch (sPropName)
                {
                    case "@label":
                    case "@clientRole":
                    case "@supplierRole":
                        ret = SciUtils.SetDocCommentProperty(node, UIN, sPropName, value);
                        break;
                    case "@stereotype":
                        ret = SciUtils.SetDocCommentProperty(node, UIN, sPropName, value);
                        break;
                }
                #endregion
            }
            catch (Exception)
            {
            }
            if (!ret)
            {
                return null;
            }
            return new PropertyAdapter(sPropName, sPropValue, objElement);

        }
    }

    /**
     * Implements a performer that gets all referenced collections
     * of a certain package.
     * It will load the diagrams of the package and wrap them with descriptors,
     * creating the default package diagram when it is missing.
     */
    public class EcoChildRefCollectionsPerformer : ChildRefCollectionsPerformer
    {
        public EcoChildRefCollectionsPerformer()
        {
        }
        /// <summary>
        /// The path is built by recursing up through parents while they are "EcoPackage" or
        /// "Project", joining names with a backslash, root first. Example: project P containing
        /// package a, which contains package b, gives "P\a\b". An ancestor of any other metaclass
        /// returns null, which ends the path there.
        /// </summary>
        protected string GetProjectPackagePath(Entity objEntity)
        {
            String ret = null;

            if (objEntity != null)
            {
                String metaClass = objEntity.getUniqueName().getMetaclass();
                if (metaClass.Equals("EcoPackage") || metaClass.Equals("Project"))
                {
                    ret = objEntity.getUniqueName().getName();
                    if (ret != null)
                    {
                        String fatherRet = GetProjectPackagePath(objEntity.getParent());
                        if (fatherRet != null)
                        {
                            ret = fatherRet + "\\" + ret;
                        }
                    }
                }
            }
            return ret;
        }

        protected override ICollection GetChildReferenceCollections(Entity parent, bool onlyNew)
        {
            Hashset ret = new Hashset();
            String parentMetaClass = parent.getUniqueName().getMetaclass();
            // Parents that are neither packages nor projects get an empty set.
            if (!Metaclass.IsPackage(parentMetaClass) && !parentMetaClass.Equals("Project"))
                return ret;

            bool hasDefaultDiagram = false;

            String packagePath = GetProjectPackagePath(parent);

            IDSDiagramStorage diagramStorage = DSDiagramStorageAccess.getInstance();

            IEnumerator diagrams = diagramStorage.LoadPackageDiagrams(packagePath, parent.getUniqueName().getID(), null);

            while (diagrams.MoveNext())
            {
                IDSDiagram ds = diagrams.Current as IDSDiagram;

                // A diagram whose Id is not -1 is treated as already stored. It still counts
                // toward finding the default package diagram, but with onlyNew it is left out of
                // the result.
                if (ds.Id != -1)
                {
                    if ("Package Diagram".Equals(ds.getProperty("$metaclass")))
                    {
                        hasDefaultDiagram = true;
                    }
                    if (onlyNew)
                    {
                        continue;
                    }
                }

                if (ds != null)
                {

                    DesignUniqueNameDescriptorAdapter descriptor = new DesignUniqueNameDescriptorAdapter(ds);
                    // Each package diagram in the result gets the parent's ID as its auto source
                    // ID, and is recorded as the default diagram.
                    if ("Package Diagram".Equals(ds.getProperty("$metaclass")))
                    {
                        descriptor.setAutoSourceId(parent.getUniqueName().getID());
                        hasDefaultDiagram = true;
                    }
                    ret.Add(descriptor);
                }
            }

            // When no package diagram was found, one is created. A project uses
            // DiagramName.DEFAULT as its name and any other parent uses its $name; nothing is
            // created when the name is null.
            if (!hasDefaultDiagram)
            {
                string name = "Project".Equals(parent.getPropertyValue("$metaclass")) ?
                    DiagramName.DEFAULT :
                    parent.getPropertyValue("$name");

                if (name != null)
                {
                    IDSDiagram defaultDiagram = diagramStorage.CreateDiagram(parent.getUniqueName().getID(), name, "Package Diagram");

                    if (defaultDiagram != null)
                    {
                        // The created diagram is marked with $defaultDiagram "True" and returned
                        // with the same auto source ID as a loaded package diagram.
                        defaultDiagram.setProperty("$defaultDiagram", Boolean.TrueString);
                        DesignUniqueNameDescriptorAdapter descriptor = new DesignUniqueNameDescriptorAdapter(defaultDiagram, "Package Diagram");
                        descriptor.setAutoSourceId(parent.getUniqueName().getID());
                        ret.Add(descriptor);
                    }
                }
            }

            return ret;
        }
    }

    /**
    * Performs the delete of generalization link: sets the "SuperClass" of the subclass to null.
    *
    * @see DependencyLinkDeletePerformer
    */
    public class GeneralizationLinkDeletePerformer : SciDeletePerformer
    {
        public GeneralizationLinkDeletePerformer()
        {
        }

        #region delete
        /**
        * By default this metod returns true.
        *
        * @param objEntity the model element
        * @return boolean<br>
        */
        protected override bool CanDelete(Entity entity)
        {
            bool ret = true;
            return ret;
        }

        /**
        * Performs the deleting
        *
        * @param objEntity the model element
        * @return true<br>
        */
        protected override bool Delete(Entity entity)
        {
            bool ret = true;

            // The Client end is the subclass and the Supplier end is the superclass. The
            // superclass is cleared only when both ends resolve, and the result is true either
            // way.
            EcoClass client = FindLinkParticipant(entity, "Client") as EcoClass; //SubClass
            EcoClass supplier = FindLinkParticipant(entity, "Supplier") as EcoClass; //SuperClass

            if (client != null && supplier != null)
            {
                client.SuperClass = null;   //subclass
            }
            return ret;

        }
        #endregion delete
    }


    /**
    * Performs the generalization link's participant management.
    */
    public class GeneralizationLinkPerformer : BasicLinkPerformer
    {
        public GeneralizationLinkPerformer()
        {
        }

        /// <summary>
        /// The source is the subclass's UIN and the destination below is the superclass's UIN. This
        /// matches Create, where the parent becomes the subclass. Either one is null when it cannot
        /// be resolved.
        /// </summary>
        protected override string GetSource(Element link)
        {
            string source = null;
            EcoGeneralization ecoGen = EcoUtil.FindCodeElement(link) as EcoGeneralization;
            if (ecoGen != null)
            {
                EcoClass subClass = ecoGen.SubClass;
                if (subClass != null)
                {
                    source = EcoUtil.CreateUNDescriptor(subClass).getUin();
                }
            }
            return source;
        }

        protected override string GetDestination(Element link)
        {
            String destination = null;
            EcoGeneralization ecoGen = EcoUtil.FindCodeElement(link) as EcoGeneralization;

            if (ecoGen != null)
            {
                EcoClass superClass = ecoGen.SuperClass;
                if (superClass != null)
                {
                    destination = EcoUtil.CreateUNDescriptor(superClass).getUin();
                }
            }

            return destination;
        }

        /// <summary>
        /// A reconnection is allowed only when the subclass end stays the same. The new superclass
        /// must then have no Association and must not inherit from the subclass. Example: link A to
        /// B moved to A to C is allowed when C does not inherit from A. Moving only the subclass
        /// end, changing both ends, or joining an entity to itself is refused.
        /// </summary>
        protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
        {
            if (newSource.Equals(newDest))
            {
                return false;
            }

            EcoClass subClass = (EcoClass)EcoHelperImpl.FindEcoElement(newSource);
            EcoClass superClass = (EcoClass)EcoHelperImpl.FindEcoElement(newDest);
            EcoGeneralization generalization = (EcoGeneralization)EcoHelperImpl.FindEcoElement(link);

            if (generalization.SubClass == subClass)
            {
                return generalization != null && !superClass.InheritsFrom(generalization.SubClass) && superClass.Association == null;
            }
            else if (generalization.SuperClass == superClass)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Whichever end still matches is kept and the other end is replaced. When neither end
        /// matches, nothing changes and false is returned.
        /// </summary>
        protected override bool SetParticipants(Entity link, Entity newSource, Entity newDest)
        {
            EcoClass subClass = (EcoClass)EcoHelperImpl.FindEcoElement(newSource);
            EcoClass superClass = (EcoClass)EcoHelperImpl.FindEcoElement(newDest);
            EcoGeneralization generalization = (EcoGeneralization)EcoHelperImpl.FindEcoElement(link);

            //Changing directions
            if (generalization.SubClass == subClass)
            {
                generalization.SuperClass = superClass;
                return true;
            }
            else if (generalization.SuperClass == superClass)
            {
                generalization.SubClass = subClass;
                return true;
            }
            return false;
        }
    }
}
