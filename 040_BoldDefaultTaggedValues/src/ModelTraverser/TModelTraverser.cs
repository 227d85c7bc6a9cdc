/*
 * Walks an Eco model-layer space package by package, passing each class, association and nested
 * package to overridable hooks, and each class's attributes, methods and association ends to
 * further hooks that do nothing here, so subclasses supply the real work. ProcessModel stores the
 * space before walking, and the EcoSpace property returns null until it has run. The helper
 * methods reshape the model: they give classes without a superclass a named one, create link
 * classes for persistent, non-derived associations that are not embedded on either single end,
 * turn CRLF-separated text into constraints, and find or delete tagged values by tag.
 */
using System;

using Eco;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;

namespace ModelTraverser
{
	public class TModelTraverser
	{
		/// <summary>
		/// Starts true in the constructor and is only read or written through AdjustEmbedFlag here.
		/// </summary>
		internal bool fAdjustEmbedFlag;
		internal EcoModelLayerSpace fEcoSpace;

		public TModelTraverser()
		{
			fAdjustEmbedFlag = true;
		}

		[System.ComponentModel.Browsable(false)]
		public bool AdjustEmbedFlag
		{
			get { return fAdjustEmbedFlag; }
			set { fAdjustEmbedFlag = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public EcoModelLayerSpace EcoSpace
		{
			get { return fEcoSpace; }
		}

		/// <summary>
		/// A null counts as "", so a missing tagged value equals an empty string; the ordinal
		/// compare is case-sensitive, so "true" does not equal "True".
		/// </summary>
		private static bool StringsEqual(string left, string right)
		{
			return string.CompareOrdinal(left ?? "", right ?? "") == 0;
		}

		protected internal void MakeVirtualDerived(ModelElement me, Class owner)
		{
		}

		/// <summary>
		/// Each CRLF-separated line becomes one Constraint named by the text before the first '='
		/// and with the text after it as body, for example "MaxAge=age &lt; 10" gives name "MaxAge"
		/// and body "age &lt; 10". An empty line is skipped, any other line with no '=' throws
		/// IndexOutOfRangeException, and text after a second '=' stays part of the body.
		/// </summary>
		protected internal void ConvertConstraints(Class c, string constraintString)
		{
			char[] separator = new char[] { '=' };
			while (!string.IsNullOrEmpty(constraintString))
			{
				string line;
				int lineEnd = constraintString.IndexOf("\r\n");
				if (lineEnd == -1)
				{
					line = constraintString;
					constraintString = "";
				}
				else
				{
					line = constraintString.Substring(0, lineEnd);
					// Skips both CR and LF; text split only by a bare LF stays in one line, and
					// its later lines end up in that line's body.
					constraintString = constraintString.Substring(lineEnd + 2);
				}
				if (line.Length == 0)
					continue;
				Constraint constraint = new Constraint(c.AsIObject().ServiceProvider);
				// The constraint is added before its line is split, so a line without '=' leaves
				// an unnamed constraint on the class when the exception is thrown.
				c.Constraint.Add(constraint);
				string[] parts = line.Split(separator, 2);
				constraint.Name = parts[0];
				constraint.Body = new Expression(parts[1]);
			}
		}

		protected internal void SetLinkClassSuperClass(EcoModelLayerSpace es, string superClassName)
		{
			Class superClass = GetClassByName(es, superClassName);
			if (superClass != null)
			{
				// Picks classes that belong to an association and have no superclass; the target
				// itself is left out so it never becomes its own superclass.
				IObjectList classes = (IObjectList)es.Ocl.Evaluate("Class.allInstances->select(c|c.Association->notEmpty and c.SuperClass->isEmpty)");
				foreach (object item in classes)
				{
					IObject obj = item as IObject;
					if (!object.Equals(obj.AsObject, superClass))
					{
						((Class)obj.AsObject).Superclass = superClass;
					}
				}
			}
		}

		protected internal void SetDefaultSuperClass(EcoModelLayerSpace es, string superClassName)
		{
			Class superClass = GetClassByName(es, superClassName);
			if (superClass != null)
			{
				// Every class without a superclass, not only link classes, gets the given one; an
				// unknown name changes nothing.
				IObjectList classes = (IObjectList)es.Ocl.Evaluate("Class.allInstances->select(c|c.SuperClass->isEmpty)");
				foreach (object item in classes)
				{
					IObject obj = item as IObject;
					if (!object.Equals(obj.AsObject, superClass))
					{
						((Class)obj.AsObject).Superclass = superClass;
					}
				}
			}
		}

		protected internal void SetRootClass(EcoModelLayerSpace es, string RootClassName)
		{
			Class rootClass = GetClassByName(es, RootClassName);
			if (rootClass != null)
			{
				// Clearing the root's superclass makes it top-level, and the equality check below
				// keeps it from pointing at itself.
				rootClass.Superclass = null;

				IObjectList associations = es.Extents.AllInstances(typeof(Association));
				foreach (object item in associations)
				{
					IObject obj = item as IObject;
					Association association = (Association)obj.AsObject;
					// Link classes are created before the superclass pass, so they have no
					// superclass yet and the query below also gives them the root.
					if (IsIndirectAssociation(association) && association.Class == null)
					{
						Class linkClass = new Class(es);
						linkClass.Name = association.Name;
						// For example, an association with id "A1" gets a link class with id
						// "A1_class".
						linkClass.id = association.id + "_class";
						linkClass.Package_ = association.Package_;
						linkClass.Association = association;
					}
				}

				IObjectList classes = (IObjectList)es.Ocl.Evaluate("Class.allInstances->select(c|c.SuperClass->isEmpty)");
				foreach (object item in classes)
				{
					IObject obj = item as IObject;
					if (!object.Equals(obj.AsObject, rootClass))
					{
						((Class)obj.AsObject).Superclass = rootClass;
					}
				}
			}
		}

		protected internal Class GetClassByName(EcoModelLayerSpace es, string Name)
		{
			// The name is placed in an OCL string literal, so "Person" gives select(Name =
			// 'Person')->First.
			return (Class)es.Ocl.Evaluate("Class.allInstances->select(Name = '" + Name + "')->First").AsObject;
		}

		protected internal TaggedValue FindTaggedValue(ModelElement me, string tag)
		{
			for (int i = 0; i < me.TaggedValue.Count; i++)
			{
				if (StringsEqual(me.TaggedValue[i].Tag, tag))
					return me.TaggedValue[i];
			}
			return null;
		}

		protected internal void RemoveTaggedValue(ModelElement me, string tag)
		{
			TaggedValue taggedValue = FindTaggedValue(me, tag);
			// Searching again after each delete removes every duplicate tag without walking a list
			// that is being changed.
			while (taggedValue != null)
			{
				taggedValue.AsIObject().Delete();
				taggedValue = FindTaggedValue(me, tag);
			}
		}

		protected internal bool IsIndirectAssociation(Association a)
		{
			bool persistent = StringsEqual(a.GetTaggedValue("persistence"), "persistent");
			bool derived = StringsEqual(a.GetTaggedValue(Eco.UmlRt.UmlTaggedValues.Derived.Tag), "True");
			// For example, a persistent association whose 0..1 end has Embed "True" is not
			// indirect; ends with many multiplicity never count as embedded.
			return persistent && !derived
				&& !IsEmbeddedSingleEnd(a.AssociationEnd[0])
				&& !IsEmbeddedSingleEnd(a.AssociationEnd[1]);
		}

		private static bool IsEmbeddedSingleEnd(AssociationEnd ae)
		{
			return Eco.UmlRt.Impl.MultiplicityImpl.GetMultiplicity(ae.Multiplicity).IsSingle
				&& StringsEqual(ae.GetTaggedValue(Eco.UmlRt.EcoTaggedValues.Embed.Tag), "True");
		}

		protected internal virtual void ProcessPackage(Package p)
		{
			foreach (object item in p.OwnedElement)
			{
				ModelElement element = item as ModelElement;
				// Nested packages recurse; any other element type is ignored.
				if (element is Class)
					ProcessClass((Class)element);
				else if (element is Association)
					ProcessAssociation((Association)element);
				else if (element is Package)
					ProcessPackage((Package)element);
			}
		}

		protected internal virtual void ProcessClass(Class c)
		{
			// Attributes and methods are handled before association ends; other feature kinds are
			// ignored.
			foreach (object item in c.Feature)
			{
				Feature feature = item as Feature;
				if (feature is Eco.ModelLayer.Attribute)
					ProcessAttribute((Eco.ModelLayer.Attribute)feature);
				else if (feature is Method)
					ProcessMethod((Method)feature);
			}
			foreach (object item in c.AssociationEnd)
			{
				ProcessAssociationEnd(item as AssociationEnd);
			}
		}

		protected internal virtual void ProcessMethod(Method m)
		{
		}

		protected internal virtual void ProcessAttribute(Eco.ModelLayer.Attribute a)
		{
		}

		protected internal virtual void ProcessAssociation(Association a)
		{
		}

		protected internal virtual void ProcessAssociationEnd(AssociationEnd ae)
		{
		}

		public virtual void ProcessModel(EcoModelLayerSpace es)
		{
			fEcoSpace = es;
			Package[] packages = es.TopLevelPackages;
			if (packages != null)
			{
				foreach (Package package in packages)
				{
					ProcessPackage(package);
				}
			}
		}
	}
}
