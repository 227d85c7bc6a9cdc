// Stands in for the modeling tool's automation server (Rose98): plain objects holding a model (packages, classes, attributes, operations, associations and the tools' properties of each item) that a program builds and the import reads.
using System;
using System.Collections.Generic;

namespace Rose98
{
	/// <summary>A collection of the tool: counted from 1.</summary>
	public class RoseCollection<T>
	{
		private readonly List<T> items = new List<T>();

		public short Count { get { return (short)items.Count; } }
		public T GetAt(short index) { return items[index - 1]; }
		public void Add(T item) { items.Add(item); }
	}

	public class RoseCategoryCollection : RoseCollection<IRoseCategory>, IRoseCategoryCollection { }
	public class RoseClassCollection : RoseCollection<IRoseClass>, IRoseClassCollection { }
	public class RoseAssociationCollection : RoseCollection<IRoseAssociation>, IRoseAssociationCollection { }
	public class RoseAttributeCollection : RoseCollection<IRoseAttribute>, IRoseAttributeCollection { }
	public class RoseOperationCollection : RoseCollection<IRoseOperation>, IRoseOperationCollection { }
	public class RoseParameterCollection : RoseCollection<IRoseParameter>, IRoseParameterCollection { }
	public class RosePropertyCollection : RoseCollection<IRoseProperty>, IRosePropertyCollection { }

	public class RoseRichType : IRoseRichType
	{
		public RoseRichType(short value, string name) { Value = value; Name = name; }
		public string Name { get; set; }
		public short Value { get; set; }
	}

	public class RoseProperty : IRoseProperty
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}

	/// <summary>
	/// An item of the model: its name, stereotype, documentation, unique id (12 hex digits, as the tool
	/// writes them) and the properties set on it for each tool. A property not set reads as empty.
	/// </summary>
	public class RoseItem : IRoseItem
	{
		private static long lastId = DateTime.Now.Ticks & 0xFFFFFFFFFFFF;
		private readonly string uniqueId;
		private readonly Dictionary<string, RosePropertyCollection> tools = new Dictionary<string, RosePropertyCollection>(StringComparer.OrdinalIgnoreCase);

		public RoseItem(string name)
		{
			Name = name;
			Stereotype = "";
			Documentation = "";
			uniqueId = ((++lastId) & 0xFFFFFFFFFFFF).ToString("X12");
		}

		public string Name { get; set; }
		public string Stereotype { get; set; }
		public string Documentation { get; set; }
		public string GetUniqueID() { return uniqueId; }

		private RoseProperty FindProperty(string theToolName, string thePropName)
		{
			RosePropertyCollection properties;
			if (tools.TryGetValue(theToolName, out properties))
				for (short i = 1; i <= properties.Count; i++)
					if (string.Compare(properties.GetAt(i).Name, thePropName, StringComparison.OrdinalIgnoreCase) == 0)
						return (RoseProperty)properties.GetAt(i);
			return null;
		}

		/// <summary>Sets the tool's property on this item.</summary>
		public bool OverrideProperty(string theToolName, string thePropName, string theValue)
		{
			RoseProperty property = FindProperty(theToolName, thePropName);
			if (property == null)
			{
				if (!tools.ContainsKey(theToolName))
					tools[theToolName] = new RosePropertyCollection();
				property = new RoseProperty();
				property.Name = thePropName;
				tools[theToolName].Add(property);
			}
			property.Value = theValue;
			return true;
		}

		/// <summary>
		/// A property that is not overridden reads as empty in this stub; the tool answers with the
		/// default value from the tool's property set.
		/// </summary>
		public string GetPropertyValue(string theToolName, string thePropName)
		{
			RoseProperty property = FindProperty(theToolName, thePropName);
			return property == null ? "" : property.Value;
		}

		public bool IsOverriddenProperty(string theToolName, string thePropName)
		{
			return FindProperty(theToolName, thePropName) != null;
		}

		/// <summary>
		/// Only properties set through OverrideProperty are listed here, and a tool with none gives
		/// an empty collection; the tool also lists the defaults of the tool's property set.
		/// </summary>
		public IRosePropertyCollection GetToolProperties(string theToolName)
		{
			RosePropertyCollection properties;
			return tools.TryGetValue(theToolName, out properties) ? properties : new RosePropertyCollection();
		}
	}

	/// <summary>A package (the tool's category).</summary>
	public class RoseCategory : RoseItem, IRoseCategory
	{
		private readonly RoseCategoryCollection categories = new RoseCategoryCollection();
		private readonly RoseClassCollection classes = new RoseClassCollection();
		private readonly RoseAssociationCollection associations = new RoseAssociationCollection();

		public RoseCategory(string name) : base(name) { }

		public IRoseCategoryCollection Categories { get { return categories; } }
		public IRoseClassCollection Classes { get { return classes; } }
		public IRoseAssociationCollection Associations { get { return associations; } }
		/// <summary>
		/// Fixed values in this stub: a package is never a controlled unit and is always loaded,
		/// whereas the tool reports each package's actual unit state.
		/// </summary>
		public bool IsControlled() { return false; }
		public bool IsLoaded() { return true; }

		public RoseCategory AddCategory(string theName)
		{
			RoseCategory result = new RoseCategory(theName);
			categories.Add(result);
			return result;
		}

		public RoseClass AddClass(string theName)
		{
			RoseClass result = new RoseClass(theName);
			classes.Add(result);
			return result;
		}

		/// <summary>An association in this package between the classes of its two roles.</summary>
		public RoseAssociation AddAssociation(string theName, RoseClass theClass1, string theRole1Name, RoseClass theClass2, string theRole2Name)
		{
			RoseAssociation result = new RoseAssociation(theName);
			result.Role1.Class = theClass1;
			result.Role1.Name = theRole1Name;
			result.Role2.Class = theClass2;
			result.Role2.Name = theRole2Name;
			associations.Add(result);
			return result;
		}
	}

	public class RoseClass : RoseItem, IRoseClass
	{
		private readonly RoseAttributeCollection attributes = new RoseAttributeCollection();
		private readonly RoseOperationCollection operations = new RoseOperationCollection();
		private readonly RoseClassCollection superclasses = new RoseClassCollection();

		public RoseClass(string name) : base(name) { }

		public bool Abstract { get; set; }
		public bool Persistence { get; set; }
		public IRoseAttributeCollection Attributes { get { return attributes; } }
		public IRoseOperationCollection Operations { get { return operations; } }
		/// <summary>The stand-in holds no state machines.</summary>
		public IRoseStateMachine StateMachine { get { return null; } }
		public IRoseClassCollection GetSuperclasses() { return superclasses; }

		public void AddSuperclass(RoseClass theParent) { superclasses.Add(theParent); }

		public RoseAttribute AddAttribute(string theName, string theType, string initVal)
		{
			RoseAttribute result = new RoseAttribute(theName);
			result.Type = theType;
			result.InitValue = initVal;
			attributes.Add(result);
			return result;
		}

		public RoseOperation AddOperation(string theName, string theReturnType)
		{
			RoseOperation result = new RoseOperation(theName);
			result.ReturnType = theReturnType;
			operations.Add(result);
			return result;
		}
	}

	/// <summary>Visibility (ExportControl): 0 public, 1 protected, 2 private.</summary>
	public class RoseAttribute : RoseItem, IRoseAttribute
	{
		private readonly RoseRichType exportControl = new RoseRichType(0, "PublicAccess");

		public RoseAttribute(string name) : base(name) { InitValue = ""; Type = ""; }

		public bool Derived { get; set; }
		public IRoseRichType ExportControl { get { return exportControl; } }
		public string InitValue { get; set; }
		public string Type { get; set; }
	}

	public class RoseOperation : RoseItem, IRoseOperation
	{
		private readonly RoseRichType exportControl = new RoseRichType(0, "PublicAccess");
		private readonly RoseParameterCollection parameters = new RoseParameterCollection();

		public RoseOperation(string name) : base(name) { ReturnType = ""; }

		public IRoseRichType ExportControl { get { return exportControl; } }
		public IRoseParameterCollection Parameters { get { return parameters; } }
		public string ReturnType { get; set; }

		public RoseParameter AddParameter(string theName, string theType)
		{
			RoseParameter result = new RoseParameter(theName);
			result.Type = theType;
			parameters.Add(result);
			return result;
		}
	}

	public class RoseParameter : RoseItem, IRoseParameter
	{
		public RoseParameter(string name) : base(name) { Type = ""; }
		public string Type { get; set; }
	}

	/// <summary>An end of an association. Containment: 0 unspecified, 1 by value, 2 by reference.</summary>
	public class RoseRole : RoseItem, IRoseRole
	{
		private readonly RoseRichType containment = new RoseRichType(0, "Unspecified");
		private readonly RoseRichType exportControl = new RoseRichType(0, "PublicAccess");
		private readonly RoseAttributeCollection keys = new RoseAttributeCollection();

		public RoseRole() : base("") { Cardinality = ""; Navigable = true; }

		public bool Aggregate { get; set; }
		public string Cardinality { get; set; }
		public IRoseClass Class { get; set; }
		public IRoseRichType Containment { get { return containment; } }
		public IRoseRichType ExportControl { get { return exportControl; } }
		public IRoseAttributeCollection Keys { get { return keys; } }
		public bool Navigable { get; set; }
		public object UseCase { get; set; }
	}

	public class RoseAssociation : RoseItem, IRoseAssociation
	{
		private readonly RoseRole role1 = new RoseRole();
		private readonly RoseRole role2 = new RoseRole();

		public RoseAssociation(string name) : base(name) { }

		public bool Derived { get; set; }
		public IRoseClass LinkClass { get; set; }
		public RoseRole Role1 { get { return role1; } }
		public RoseRole Role2 { get { return role2; } }
		IRoseRole IRoseAssociation.Role1 { get { return role1; } }
		IRoseRole IRoseAssociation.Role2 { get { return role2; } }
	}

	/// <summary>A model: its top package (the tool's logical view) and what it holds.</summary>
	public class RoseModel : RoseItem, IRoseModel
	{
		private readonly RoseCategory rootCategory = new RoseCategory("Logical View");

		public RoseModel() : base("") { }

		public RoseCategory RootCategory { get { return rootCategory; } }
		IRoseCategory IRoseModel.RootCategory { get { return rootCategory; } }

		public IRoseCategoryCollection GetAllCategories()
		{
			RoseCategoryCollection result = new RoseCategoryCollection();
			AddAll(rootCategory, result);
			return result;
		}

		private static void AddAll(IRoseCategory category, RoseCategoryCollection all)
		{
			all.Add(category);
			for (short i = 1; i <= category.Categories.Count; i++)
				AddAll(category.Categories.GetAt(i), all);
		}

		/// <summary>Keeps the model under the file name, where OpenModel finds it.</summary>
		public void SaveAs(string theFileName)
		{
			RoseApplicationClass.Save(theFileName, this);
		}
	}
}
