/*
 * Turns an NPersist domain map into C# source text for the ECO framework, built entirely by string
 * concatenation. NPersistToEcoCode writes the namespace, a package class that lists each class map
 * and one empty association class per distinct association name, then appends the output of
 * NPersistClassToEcoCode for each class map. One usedAssocEnds table is shared by all those
 * per-class calls, so the end index written into each association attribute depends on the order
 * of domainMap.ClassMaps. Association names come from GetAssociationName with the caller's
 * takenAssociationNames table, and ConvertArrayType rewrites Visual Basic array type names into C#
 * form.
 */
using System; 
using System.Collections; 
using System.Data.OleDb; 
using System.Data.SqlClient; 
using System.Data.Odbc; 
using System.Data.SqlTypes; 
using System.Text; 
using Microsoft.VisualBasic; 
using BraraNia.NPersist.Framework; 
using BraraNia.NPersist.Framework.Attributes; 
using BraraNia.NPersist.Framework.Mapping; 
 
namespace BraraNia.ObjectMapper.Tools { 
		public class NPersistToEcoCodeCs 
			: EcoCodeGenerator 
		{ 
			public NPersistToEcoCodeCs()
			{ 

			}

			/// <summary>
			/// Returns the whole generated file as one string. The namespace is RootNamespace
			/// followed directly by Name and "Classes" with no separator added, e.g. root "Acme"
			/// and name "Sales" give "AcmeSalesClasses", so any dot must already be part of
			/// RootNamespace.
			/// </summary>
			public override string NPersistToEcoCode(BraraNia.NPersist.Framework.Mapping.IDomainMap domainMap, 
				ref System.Collections.Hashtable takenAssociationNames) 
			{ 
				System.Collections.ArrayList usedAssocNames;
				System.Text.StringBuilder strBldr;
				BraraNia.NPersist.Framework.Mapping.IClassMap classMap;
				string result;
 
				strBldr = new System.Text.StringBuilder();
				// Holds lower-cased association names, so "OrderLine" and "orderline" count as one
				// association and only one empty class is written for them.
				usedAssocNames = new System.Collections.ArrayList();

				strBldr.Append("namespace " + domainMap.RootNamespace + domainMap.Name + "Classes {\r\n");
						
				strBldr.Append(GetTabs(0) + "using System;\r\n");
				strBldr.Append(GetTabs(0) + "using System.ComponentModel;\r\n");
				strBldr.Append(GetTabs(0) + "using System.Collections;\r\n");
				strBldr.Append(GetTabs(0) + "using Elrevia.Eco.Services;\r\n");
				strBldr.Append(GetTabs(0) + "using Elrevia.Eco.ObjectRepresentation;\r\n");
				strBldr.Append(GetTabs(0) + "using Elrevia.Eco.ObjectImplementation;\r\n");
				strBldr.Append(GetTabs(0) + "using Elrevia.Eco.UmlRt;\r\n");
				strBldr.Append(GetTabs(0) + "using Elrevia.Eco.UmlCodeAttributes;\r\n");

				strBldr.Append(GetTabs(0) + "[UmlElement(\"Package\")]\r\n");
				// One ownedElement attribute per class map ties that generated class to the
				// package class.
				foreach(BraraNia.NPersist.Framework.Mapping.IClassMap tempLoopVar_classMap in domainMap.ClassMaps)
				{
					classMap = tempLoopVar_classMap;
					strBldr.Append(GetTabs(0) + "[UmlMetaAttribute(\"ownedElement\", typeof(" + classMap.Name + "))]\r\n");
				}

				strBldr.Append(GetTabs(0) + "public class " + domainMap.Name + "ClassesPackage {\r\n");
				strBldr.Append("\r\n");

				bool anyAssocNames;
				anyAssocNames = false;
				foreach(BraraNia.NPersist.Framework.Mapping.IClassMap tempLoopVar_ClassMap in domainMap.ClassMaps)
				{
					classMap = tempLoopVar_ClassMap;
					foreach (BraraNia.NPersist.Framework.Mapping.IPropertyMap propertyMap in classMap.PropertyMaps)
					{
						// Only reference properties define associations; a name reached again from
						// another property or class is skipped by the check below.
						if (propertyMap.ReferenceType != ReferenceTypeEnum.None)
						{
							bool includeAssociation;
							string associationName;
							includeAssociation = true;
							associationName = GetAssociationName(
								propertyMap, takenAssociationNames);

							if (!usedAssocNames.Contains(associationName.ToLower()))
							{
								usedAssocNames.Add(associationName.ToLower());
							} 
							else
							{
								includeAssociation = false;
							}

							if (includeAssociation)
							{
								strBldr.Append(GetTabs(1) + "[UmlElement(\"Association\")]\r\n");
								strBldr.Append(GetTabs(1) + "public class " + associationName + "{\r\n");
								strBldr.Append(GetTabs(1) + "}\r\n");
								strBldr.Append("\r\n");
								anyAssocNames = true;
							}
						}
					}
				} 
				// Each association class ends with a blank "\r\n"; cutting two characters drops
				// the last one so the package's closing brace follows directly. With no
				// associations the blank line after the package header stays.
				if (anyAssocNames) 
				{ 
					System.Text.StringBuilder tempLoopVar_strBldr = strBldr; 
					tempLoopVar_strBldr.Length = tempLoopVar_strBldr.Length - 2; 
				} 
				strBldr.Append(GetTabs(0) + "}\r\n"); 
				// Shared across all NPersistClassToEcoCode calls: the first class that reaches an
				// association path claims end index 0 and every later one gets 1.
				Hashtable usedAssocEnds = new Hashtable();
				foreach(BraraNia.NPersist.Framework.Mapping.IClassMap tempLoopVar_classMap2 in domainMap.ClassMaps)
				{
					classMap = tempLoopVar_classMap2;
					strBldr.Append(NPersistClassToEcoCode(classMap, usedAssocEnds,
						takenAssociationNames));
				}
				strBldr.Append("}\r\n"); 

				result = strBldr.ToString();
				return result;
			} 
			
			/// <summary>
			/// Emits one class: a typed list adapter, the ECO content plumbing, index-based member
			/// access, public properties with UML attributes, and the I&lt;Name&gt;List interface
			/// after the class body. Only non-inherited property maps are used, and each gets its
			/// index from its position in that list, so every loop below must walk the list in the
			/// same order and advance tempIndex for every property.
			/// </summary>
			public string NPersistClassToEcoCode(BraraNia.NPersist.Framework.Mapping.IClassMap classMap, Hashtable usedAssocEnds,
				Hashtable takenAssociationNames) 
			{ 
				string associationName;
				// Despite its name this counts the properties that receive a setter, i.e. the
				// writable ones after the rules applied below.
				long readableProperties = 0;
				string result;
				System.Text.StringBuilder strBldr;
				string str;
				int tempIndex;
				bool isReadOnly;
				int memberCount;
				string multiplicity;
				BraraNia.NPersist.Framework.Mapping.IPropertyMap propertyMap;
				System.Collections.ArrayList list;
				BraraNia.NPersist.Framework.Mapping.IClassMap inheritedClassMap;
				BraraNia.NPersist.Framework.Mapping.IClassMap refClassMap;
				string associationPath;
				
				inheritedClassMap = classMap.GetInheritedClassMap(); 
				list = new System.Collections.ArrayList();
				strBldr = new System.Text.StringBuilder();

				strBldr.Append(GetTabs(0) + "[UmlElement]\r\n");
				strBldr.Append(GetTabs(0) + "public class " + classMap.Name + " : ");
				if (inheritedClassMap == null) 
				{ 
					strBldr.Append("object"); 
				} 
				else 
				{ 
					strBldr.Append(inheritedClassMap.Name); 
				} 
				// Base type is the inherited class map's name, or object for a root class;
				// ILoopBack is added in both cases.
				strBldr.Append(", ILoopBack {"); 
				strBldr.Append("\r\n");
				strBldr.Append("\r\n");

				foreach(BraraNia.NPersist.Framework.Mapping.IPropertyMap tempLoopVar_propertyMap in classMap.GetNonInheritedPropertyMaps())
				{
					propertyMap = tempLoopVar_propertyMap;
					list.Add(propertyMap);
				}

				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				// Nested adapter casting Adaptee items to this class; only the indexer,
				// constructor, Add, Contains, IndexOf, Insert and Remove are written here, while
				// the interface below also lists Count, Clear and RemoveAt.
				strBldr.Append(GetTabs(1) + "public class " + classMap.Name + "ListAdapter : ObjectListAdapter, I" + classMap.Name + "List {\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(2) + "public " + classMap.Name + " this[int index] {get {return (" + 
					classMap.Name + ")Adaptee[index];} set {Adaptee[index] = (" + classMap.Name + 
					")value;} }\r\n");
				strBldr.Append(GetTabs(2) + "public " + classMap.Name + "ListAdapter(IList source) : \r\n");
				strBldr.Append(GetTabs(4) + "base(source) {\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(2) + "public int Add(" + classMap.Name + " value) {\r\n");
				strBldr.Append(GetTabs(3) + "return this.Adaptee.Add(value);\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(2) + "public bool Contains(" + classMap.Name + " value) {\r\n");
				strBldr.Append(GetTabs(3) + "return this.Adaptee.Contains(value);\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(2) + "public int IndexOf(" + classMap.Name + " value) {\r\n");
				strBldr.Append(GetTabs(3) + "return this.Adaptee.IndexOf(value);\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(2) + "public void Insert(int index, " + classMap.Name + " value) {\r\n");
				strBldr.Append(GetTabs(3) + "this.Adaptee.Insert(index, value);\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(2) + "public void Remove(" + classMap.Name + " value) {\r\n");
				strBldr.Append(GetTabs(3) + "this.Adaptee.Remove(value);\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append("\r\n");

				strBldr.Append("\r\n");				
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append("\r\n");

				strBldr.Append(GetTabs(1) + "#region AutoGenerated ECO code\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "public IObject AsIObject() {\r\n");
				strBldr.Append(GetTabs(2) + "return this._content.AsIObject();\r\n");
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "protected IContent _content;\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "public " + classMap.Name + "(IContent content) {\r\n");
				strBldr.Append(GetTabs(2) + "this._content = content;\r\n");
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				// FirstMember is 0 for a root class and follows the base class's members for a
				// subclass, since only non-inherited properties are listed;
				// MemberCount is that list's size.
				if (inheritedClassMap == null)
				{
					strBldr.Append(GetTabs(1) + "protected internal const int " + classMap.Name + "FirstMember = 0;\r\n");
				}
				else
				{
					// For example, base A with three own properties has AFirstMember 0 and
					// AMemberCount 3, so subclass B gets BFirstMember 3 and its second property
					// uses index 4.
					strBldr.Append(GetTabs(1) + "protected internal const int " + classMap.Name + "FirstMember = (" +
						inheritedClassMap.Name + "." + inheritedClassMap.Name + "FirstMember + " +
						inheritedClassMap.Name + "." + inheritedClassMap.Name + "MemberCount);\r\n");
				}
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "protected internal const int " + classMap.Name + "MemberCount = " +
					list.Count.ToString() + ";\r\n");
				strBldr.Append("\r\n");

				tempIndex = 0;
				foreach(BraraNia.NPersist.Framework.Mapping.IPropertyMap tempLoopVar_propertyMap2 in list)
				{
					propertyMap = tempLoopVar_propertyMap2;
					// Rules shared with two later loops: ManyToOne references are always writable
					// even when IsReadOnly is set, and collections become IList and read-only.
					// Changing one copy of these rules without the others would make setters and
					// switch cases disagree.
					str = propertyMap.DataType;
					isReadOnly = propertyMap.IsReadOnly;
					if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyToOne)
					{
						isReadOnly = false;
					}
					if (propertyMap.IsCollection)
					{
						str = "IList";
						isReadOnly = true;
					}
					str = ConvertArrayType(str);

					strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
					strBldr.Append(GetTabs(1) + "protected " + str + " _" + propertyMap.Name + " {\r\n");
					strBldr.Append(GetTabs(2) + "get {\r\n");
					// Each backing property reads slot FirstMember plus its position from
					// _content; the property at position 2 of class B above reads BFirstMember +
					// 2, i.e. slot 5.
					strBldr.Append(GetTabs(3) + "return ((" + str + ")(this._content.get_MemberByIndex((" + classMap.Name + "FirstMember + " + tempIndex.ToString() + "))));\r\n");
					strBldr.Append(GetTabs(2) + "}\r\n");
					if (!isReadOnly) {
						strBldr.Append(GetTabs(2) + "set {\r\n");
						strBldr.Append(GetTabs(3) + "this._content.set_MemberByIndex((" + classMap.Name + "FirstMember + " 
							+ tempIndex.ToString() + "), ((object)(value)));\r\n");
						strBldr.Append(GetTabs(2) + "}\r\n");
					}
					strBldr.Append(GetTabs(1) + "}\r\n");
					strBldr.Append("\r\n");
					tempIndex = tempIndex + 1; 
				}

				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "public virtual object get_MemberByIndex(int index) {\r\n");
				// With no members the switch is omitted and every index throws, or goes to the
				// base class's accessor for a subclass.
				if (list.Count > 0) { 
					strBldr.Append(GetTabs(2) + "switch(index)\r\n");
					strBldr.Append(GetTabs(2) + "{\r\n");
					tempIndex = 0;
					foreach(BraraNia.NPersist.Framework.Mapping.IPropertyMap tempLoopVar_propertyMap3 in list)
					{
						propertyMap = tempLoopVar_propertyMap3;
						// Cases return the public property, not the underscore one, so for a
						// reference collection the caller receives the list adapter built by that
						// getter.
						strBldr.Append(GetTabs(3) + "case " + classMap.Name + "FirstMember + " + tempIndex.ToString() + ":\r\n");
						strBldr.Append(GetTabs(5) + "return this." + propertyMap.Name + ";\r\n");
						tempIndex = tempIndex + 1; 
					}
					strBldr.Append(GetTabs(3) + "default:\r\n");
					// A root class has no lower slots, so unknown indices throw; a subclass passes
					// them to its base class.
					strBldr.Append(GetTabs(5) + ((inheritedClassMap == null) ? "throw new System.IndexOutOfRangeException();\r\n" : "return base.get_MemberByIndex(index);\r\n"));
					strBldr.Append(GetTabs(2) + "}\r\n");
				} 
				else { 
					strBldr.Append(GetTabs(2) + ((inheritedClassMap == null) ? "throw new System.IndexOutOfRangeException();\r\n" : "return base.get_MemberByIndex(index);\r\n"));
				} 
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append("\r\n");

				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "public virtual void set_MemberByIndex(int index, object value) {\r\n");
				// Applies the same writability rules once only to decide whether set_MemberByIndex
				// needs a switch at all.
				foreach(BraraNia.NPersist.Framework.Mapping.IPropertyMap tempLoopVar_propertyMap4 in list)
				{
					propertyMap = tempLoopVar_propertyMap4;
					isReadOnly = propertyMap.IsReadOnly;
					if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyToOne)
					{
						isReadOnly = false;
					}
					if (propertyMap.IsCollection)
					{
						isReadOnly = true;
					}
					if (!isReadOnly) {
						readableProperties = readableProperties + 1; 
					}
				}

				// Counts writable properties first, because a switch with no cases would leave
				// only a default; with none writable, set_MemberByIndex just throws for every
				// index, or goes to the base class's accessor for a subclass.
				if (readableProperties > 0) 
				{
					strBldr.Append(GetTabs(2) + "switch(index)\r\n");
					strBldr.Append(GetTabs(2) + "{\r\n");
					tempIndex = 0;
					foreach(BraraNia.NPersist.Framework.Mapping.IPropertyMap tempLoopVar_propertyMap5 in list)
					{
						propertyMap = tempLoopVar_propertyMap5;
						str = propertyMap.DataType;
						isReadOnly = propertyMap.IsReadOnly;
						if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyToOne)
						{
							isReadOnly = false;
						}
						if (propertyMap.IsCollection)
						{
							str = "IList";
							isReadOnly = true;
						}
						str = ConvertArrayType(str);

						// Read-only properties get no case, but tempIndex still advances for them,
						// keeping each case label equal to the slot used by the getter switch and
						// the backing properties.
						if (!isReadOnly) {
							strBldr.Append(GetTabs(3) + "case " + classMap.Name + "FirstMember + " + tempIndex.ToString() + 
								":\r\n");
							strBldr.Append(GetTabs(5) + "this." + propertyMap.Name + " = (" + str + ")value;\r\n");
							strBldr.Append(GetTabs(5) + "break;\r\n");
						} 
						tempIndex = tempIndex + 1; 
					}
					strBldr.Append(GetTabs(3) + "default:\r\n");
					// For a subclass the default forwards the index and value to the base class
					// and then breaks out of the switch; a root class throws instead.
					strBldr.Append(GetTabs(5) + ((inheritedClassMap == null) ? "throw new System.IndexOutOfRangeException();\r\n" : "base.set_MemberByIndex(index, value);\r\n" + GetTabs(5) + "break;\r\n"));
					strBldr.Append(GetTabs(2) + "}\r\n");
				} else { 
					strBldr.Append(GetTabs(2) + ((inheritedClassMap == null) ? "throw new System.IndexOutOfRangeException();\r\n" : "base.set_MemberByIndex(index, value);\r\n"));
				}
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				// Initialize creates _content through the IInternalObjectContentFactory service
				// only when it is still null, so the IContent constructor's content is kept;
				// Deinitialize hands content back through CreateContentFailed and clears it.
				strBldr.Append(GetTabs(1) + "protected void Initialize(IEcoServiceProvider serviceProvider) {\r\n");
				strBldr.Append(GetTabs(2) + "if ((this._content == null)) {\r\n");
				strBldr.Append(GetTabs(3) + "IInternalObjectContentFactory factory = ((IInternalObjectContentFactory)(serviceProvider.GetEcoService(typeof(IInternalObjectContentFactory))));\r\n");
				strBldr.Append(GetTabs(3) + "this._content = factory.CreateContent(this);\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(1) + "protected void Deinitialize(IEcoServiceProvider serviceProvider) {\r\n");
				strBldr.Append(GetTabs(2) + "if ((this._content != null)) {\r\n");
				strBldr.Append(GetTabs(3) + "IInternalObjectContentFactory factory = ((IInternalObjectContentFactory)(serviceProvider.GetEcoService(typeof(IInternalObjectContentFactory))));\r\n");
				strBldr.Append(GetTabs(3) + "factory.CreateContentFailed(this._content, this);\r\n");
				strBldr.Append(GetTabs(3) + "this._content = null;\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append(GetTabs(1) + "}\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "#endregion Autogenerated ECO code\r\n");
				strBldr.Append("\r\n");
				strBldr.Append(GetTabs(1) + "[EcoAutoMaintained]\r\n");
				// The service-provider constructor initializes first, and if the try body throws,
				// Deinitialize releases the content before the exception is rethrown.
				strBldr.Append(GetTabs(1) + "public " + classMap.Name + "(IEcoServiceProvider serviceProvider) {\r\n");
				strBldr.Append(GetTabs(2) + "this.Initialize(serviceProvider);\r\n");
				strBldr.Append(GetTabs(2) + "try {\r\n");
				strBldr.Append(GetTabs(3) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append(GetTabs(2) + "catch (System.Exception)\r\n");
				strBldr.Append(GetTabs(2) + "{\r\n");
				strBldr.Append(GetTabs(3) + "this.Deinitialize(serviceProvider);\r\n");
				strBldr.Append(GetTabs(3) + "throw;\r\n");
				strBldr.Append(GetTabs(2) + "}\r\n");
				strBldr.Append(GetTabs(1) + "}\r\n");

				tempIndex = 0;
				foreach(BraraNia.NPersist.Framework.Mapping.IPropertyMap tempLoopVar_propertyMap6 in list)
				{
					propertyMap = tempLoopVar_propertyMap6;
					str = propertyMap.DataType;
					isReadOnly = propertyMap.IsReadOnly;
					if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyToOne)
					{
						isReadOnly = false;
					}
					// Plain collections stay IList; reference collections use the referenced
					// class's I<Name>List qualified by that class's own domain name, and when
					// GetReferencedClassMap returns null the mapped DataType is kept.
					if (propertyMap.IsCollection)
					{
						if (propertyMap.ReferenceType == ReferenceTypeEnum.None)
						{
							str = "IList";
						} 
						else 
						{
							refClassMap = propertyMap.GetReferencedClassMap();
							if (refClassMap != null )
								str = refClassMap.DomainMap.Name + "Classes." + "I" + refClassMap.Name + "List";
						}
						isReadOnly = true;
					}
					str = ConvertArrayType(str);
					// Reference properties are tagged AssociationEnd; every property carries its
					// slot index FirstMember plus position, the same value used by the switches
					// above.
					strBldr.Append(GetTabs(1) + "[UmlElement(");
					if (propertyMap.ReferenceType != ReferenceTypeEnum.None) 
					{ 
						strBldr.Append("\"AssociationEnd\", "); 
					} 
					strBldr.Append("Index=(" + classMap.Name + "." + classMap.Name + "FirstMember + " + 
						tempIndex.ToString() + "))]\r\n");
					strBldr.Append(GetTabs(1) + "[EcoAutoMaintained]\r\n");
					if (propertyMap.ReferenceType == ReferenceTypeEnum.None) 
					{ 
						// The auto-increase check comes first, so a property that is both
						// auto-increase and identity gets DbAssign, never Freeze.
						if (propertyMap.GetColumnMap().IsAutoIncrease) 
						{ 
							strBldr.Append(GetTabs(1) + "[UmlTaggedValue(\"Eco.SaveAction\", \"DbAssign\")]\r\n"); 
						} 
						else if (propertyMap.IsIdentity) 
						{ 
							strBldr.Append(GetTabs(1) + "[UmlTaggedValue(\"Eco.SaveAction\", \"Freeze\")]\r\n"); 
						} 
					} 
					if (propertyMap.ReferenceType != ReferenceTypeEnum.None) 
					{ 
						if (!propertyMap.IsCollection)
						{
							associationName = GetAssociationName(propertyMap, takenAssociationNames); 
							// A single reference with cascading create or delete gets multiplicity
							// "1", otherwise "0..1"; any collection gets "0..*".
							if (propertyMap.CascadingCreate || propertyMap.CascadingDelete) 
							{ 
								multiplicity = "1"; 
							} 
							else 
							{ 
								multiplicity = "0..1"; 
							} 
						} 
						else 
						{ 
							multiplicity = "0..*"; 
							associationName = GetAssociationName(propertyMap, takenAssociationNames);
						} 

						associationPath = classMap.DomainMap.Name + "ClassesPackage." + associationName;
						
						// E.g. if two properties in different classes yield the same association
						// name, the one whose class comes first in ClassMaps is written with
						// Index=0 and the other with Index=1.
						if (usedAssocEnds[associationPath] == null)
						{
							memberCount = 0;
							usedAssocEnds.Add(associationPath, 1);
						}
						else
						{
							memberCount = 1;
						}
			
						strBldr.Append(GetTabs(1) + "[UmlMetaAttribute(\"association\", typeof(" + associationPath + "), Index=" +
							memberCount.ToString() + ")]\r\n");
						strBldr.Append(GetTabs(1) + "[UmlMetaAttribute(\"multiplicity\", \"" + multiplicity + "\")]\r\n");
						if (propertyMap.ReferenceType == ReferenceTypeEnum.ManyToOne) 
						{ 
							// Checks the map's own IsReadOnly, since the adjusted flag was forced
							// to false for every ManyToOne reference above.
							if (propertyMap.IsReadOnly) 
							{ 
								strBldr.Append(GetTabs(1) + "[UmlTaggedValue(\"Eco.Embed\", \"False\")]\r\n"); 
							} 
						} 
					} 
					strBldr.Append(GetTabs(1) + "public " + str + " " + propertyMap.Name + " {\r\n");
					strBldr.Append(GetTabs(2) + "get {\r\n");
					strBldr.Append(GetTabs(3) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute \r\n");

					if (propertyMap.ReferenceType != ReferenceTypeEnum.None
						&& propertyMap.IsCollection) 
					{ 
						// Each read builds a new adapter over the stored IList, naming the adapter
						// from ItemType and this class's domain name rather than the referenced
						// class's domain.
						strBldr.Append(GetTabs(3) + "return new " + classMap.DomainMap.Name + "Classes." + 
							propertyMap.ItemType + "." + propertyMap.ItemType + "ListAdapter(this._" + 
							propertyMap.Name + ");\r\n"); 
					} 
					else 
					{ 
						strBldr.Append(GetTabs(3) + "return this._" + propertyMap.Name + ";\r\n"); 
					} 
					strBldr.Append(GetTabs(2) + "}\r\n");
					// The setter follows the adjusted flag, so it is written for ManyToOne
					// references even when mapped read-only, and never for collections.
					if (!isReadOnly) {
						strBldr.Append(GetTabs(2) + "set {\r\n");
						// The user-code marker comments are written only for value properties, not
						// for references.
						if (propertyMap.ReferenceType == ReferenceTypeEnum.None)
						{
							strBldr.Append(GetTabs(3) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute \r\n");
						}
						strBldr.Append(GetTabs(3) + "this._" + propertyMap.Name + " = value;\r\n");
						if (propertyMap.ReferenceType == ReferenceTypeEnum.None) 
						{ 
							strBldr.Append(GetTabs(3) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute \r\n"); 
						} 
						strBldr.Append(GetTabs(2) + "}\r\n");
					} 
					strBldr.Append(GetTabs(1) + "}\r\n");
					strBldr.Append("\r\n");
					tempIndex = tempIndex + 1;
				} 
				strBldr.Append(GetTabs(0) + "}\r\n"); 
				// The list interface is declared after the class has closed, at namespace level,
				// while the adapter implementing it stays nested inside the class.
				strBldr.Append(GetTabs(0) + "[UmlCollection(typeof(" + classMap.Name + "))]\r\n");
				strBldr.Append(GetTabs(0) + "[EcoAutoGenerated]\r\n");
				strBldr.Append(GetTabs(0) + "public interface I" + classMap.Name + "List {\r\n");

				strBldr.Append(GetTabs(1) + classMap.Name + " this[int index] {get; set; }\r\n");
				strBldr.Append(GetTabs(1) + "int Count { get; }\r\n");
				strBldr.Append(GetTabs(1) + "void Clear();\r\n");
				strBldr.Append(GetTabs(1) + "void RemoveAt(int index);\r\n");
				strBldr.Append(GetTabs(1) + "int Add(" + classMap.Name + " value);\r\n");
				strBldr.Append(GetTabs(1) + "bool Contains(" + classMap.Name + " value);\r\n");
				strBldr.Append(GetTabs(1) + "int IndexOf(" + classMap.Name + " value);\r\n");
				strBldr.Append(GetTabs(1) + "void Insert(int index, " + classMap.Name + " value);\r\n");
				strBldr.Append(GetTabs(1) + "void Remove(" + classMap.Name + " value);\r\n");
				strBldr.Append(GetTabs(0) + "}\r\n");


				result = strBldr.ToString(); 
				return result;
			} 

			protected string ConvertArrayType(string str) 
			{ 
				// Rewrites a trailing "()" into "[]", e.g. "Byte()" becomes "Byte[]"; strings of
				// two characters or fewer, including "()" itself, are returned unchanged, and the
				// match is case-sensitive binary.
				if (Strings.Len(str) > 2 && Strings.StrComp(Strings.Right(str, 2), "()", CompareMethod.Binary) == 0) 
				{ 
					str = Strings.Left(str, Strings.Len(str) - 2) + "[]"; 
				} 
				return str;
			} 
		} 
} 
