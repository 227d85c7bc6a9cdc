using System;
using System.Collections;

namespace Elrevia.Together.EcoDiagram.Util
{
  using System;
  using System.Collections;
  using Elrevia.Studio.Together;
  using Elrevia.Together.OpenAPI3.Diagram.Final;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Enums;
  using Elrevia.Together.OpenAPI3.Model.Utils;

  public abstract class ActionUtils
  {
    #region Nested Dependency Helpers

    interface IDependencyHolder
    {
      void AddDependency(Element source, Element destination);

      void RemoveDependency(Element source, Element destination);

      ElementEnumeration DependentElements(Element source);
    }

    /// <summary>
    /// Class helps to store elements dependency (one-to-many).
    /// </summary>
    class Storage : Hashtable
    {
      public void Add(Element key, Element val)
      {
        Hashtable values = Get(key);
        values[val] = val;
      }

      /// <summary>
      /// Drops the key once its last value is removed, so no empty sets remain. An unknown key does
      /// nothing.
      /// </summary>
      public void Remove(Element key, Element val)
      {
        if (this[key] is Hashtable)
        {
          Hashtable values = this[key] as Hashtable;
          values.Remove(val);
          if (values.Keys.Count == 0)
          {
            Remove(key);
          }
        }
      }

      /// <summary>
      /// Returns a new list, which is empty for an unknown key. Changing it does not change the
      /// storage.
      /// </summary>
      public IList GetValues(Element key)
      {
        ArrayList result = new ArrayList();
        if (this[key] is Hashtable)
        {
          Hashtable values = this[key] as Hashtable;
          result.AddRange(values.Keys);
        }
        return result;
      }

      /// <summary>
      /// Creates an empty set for the key on first use.
      /// </summary>
      private Hashtable Get(Element key)
      {
        Hashtable values = this[key] as Hashtable;
        if (values == null)
        {
          values = new Hashtable();
          this[key] = values;
        }
        return values;
      }

    }
    #endregion

    /// <summary>
    /// This method returns class or struct or interface or delegate element that is pointed by objects
    /// instantiation link.
    /// If model element has more than one instantiation link only first link destination is returned.
    /// If a model element is not an instances holder or does not have any instantiation links null is returned.
    /// </summary>
    /// <param name="element">element</param>
    public static Entity GetInstantiatedClass(Element element)
    {
      Entity ret = null;
      Entity entity = ModelSearchHelper.GetEntity(element);
      if (entity != null)
      {
        // Look through all relations of entity: 
        EntityEnumeration entityEnum = entity.children();
        while (entityEnum.hasMoreElements())
        {
          Entity link = entityEnum.next();
          if (link.isDeleted() == false && CheckInstantiatesLink(link) == true)
          {
            ret = ((Link)link).Destination as Entity;
            break;
          }
        }
      }

      return ret;
    }

    public static bool CheckInstantiatesLink(Entity link)
    {
      bool returnValue = false;

      // Only dependency links qualify, and their target must be an instantiable type.
      if (link != null && "Dependency Link".Equals(link.getUniqueName().getMetaclass()))
      {
        Element dest = ((Link)link).Destination;
        if (dest != null)
        {
          returnValue = CanBeInstantiateByObject(dest);
        }
      }

      return returnValue;
    }

    /// <summary>
    /// True for classes, interfaces, structs, delegates, modules and enums. False for null or any
    /// other metaclass.
    /// </summary>
    public static bool CanBeInstantiateByObject(Element element)
    {
      bool returnValue = false;
      if (element != null)
      {
        string metaclass = element.getUniqueName().getMetaclass();
        switch (metaclass)
        {
          case "Class":
          case "Interface":
          case "Struct":
          case "Delegate":
          case "Module":
          case "Enum":
            returnValue = true;
            break;
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Checks if specified element has a corresponding shortcut on the specified diagram.
    /// </summary>
    /// <returns> true if shortcut is present on the diagram </returns>
    public static bool IsShortcutPresentOnDiagram(Element objElement, ReferenceCollection diagram)
    {
      bool result = false;
      if (objElement != null && diagram != null)
      {
        ReferenceEnumeration refEnum = diagram.references();
        while (refEnum.hasMoreElements())
        {
          Reference shortcut = refEnum.next();
          // Matched by unique-name ID, not by reference identity. The reference must also carry
          // Shortcut equal to "True", which is case-sensitive.
          if (shortcut.getEntity().getUniqueName().getID() == objElement.getUniqueName().getID()
                && bool.TrueString.Equals(shortcut.getPropertyValue("Shortcut")))
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Every operation does nothing, and DependentElements returns null rather than an empty
    /// enumeration.
    /// </summary>
    class DependencyHolder : IDependencyHolder
    {
      #region IDependencyHolder interface implementation
      public void AddDependency(Element source, Element destination)
      {
        return;
      }

      public void RemoveDependency(Element source, Element destination)
      {
        return;
      }

      public ElementEnumeration DependentElements(Element source)
      {
        return null;
      }
      #endregion
    }
  }
}
