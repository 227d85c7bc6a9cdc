/*
 * Generates the text of one Delphi source unit for the ECO framework from an NPersist domain map.
 * NPersistToEcoCode writes the unit header, the forward declarations and a package class with one
 * nested association type per distinct association name. It then calls
 * NPersistClassToEcoInterfaceCode for every class map to fill the interface section, and
 * NPersistClassToEcoCode for every class map to fill the implementation section. The two per-class
 * methods must agree on member numbering: a class's own non-reference properties take indexes
 * FirstMember + 0, 1, ..., and its own references follow them. usedAssocEnds is shared by all
 * interface calls of one run, and ConvertArrayType maps property type names to the form used in
 * the emitted declarations.
 */
using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;
using System;
using System.Collections;
namespace BraraNia.ObjectMapper.Tools
{
	/// <summary>
	/// Emits Delphi syntax only. The ByteArray alias that ConvertArrayType maps byte arrays to is
	/// declared in the unit header written by NPersistToEcoCode.
	/// </summary>
	public class NPersistToEcoCodeDelphi : EcoCodeGenerator
	{
		#region NPersistToEcoCode
		/// <summary>
		/// Builds the whole unit in one StringBuilder, writing the sections in the order a Delphi
		/// unit needs: uses, forward declarations, package class, class declarations, then
		/// implementation. Each pass walks domainMap.ClassMaps from a fresh enumerator, so every
		/// section lists classes in the same order. takenAssociationNames is handed unchanged to
		/// every GetAssociationName call here and in NPersistClassToEcoInterfaceCode, so both see
		/// one table.
		/// </summary>
		public override string NPersistToEcoCode(IDomainMap domainMap, ref System.Collections.Hashtable takenAssociationNames)
		{
			IClassMap classMap;
			string str;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			// Holds lower-cased association names already declared in the package. It is used to
			// skip a second nested type whose name differs only in case.
			ArrayList usedAssociationNames = new ArrayList();
			IEnumerator enumerator = default;
			string associationName;
			bool assocaitionAdded;
			IPropertyMap propertyMap;
			// Keyed by the package-qualified association name. It is created once per unit and
			// passed to every NPersistClassToEcoInterfaceCode call, so association-end numbering
			// starts fresh for each generated unit.
			Hashtable usedAssocEnds = new Hashtable();
			// The unit name joins RootNamespace, the domain name and 'CoreClasses' with no
			// separator added. For example, root 'My.' and name 'Shop' give 'My.ShopCoreClasses'.
			stringBuilder.Append("unit " + domainMap.RootNamespace + ((IMap)(domainMap)).Name + "CoreClasses;\r\n");
			stringBuilder.Append("\r\n");
			stringBuilder.Append("interface\r\n");
			stringBuilder.Append("\r\n");
			stringBuilder.Append("uses\r\n");
			stringBuilder.Append((GetTabs(0) + "System.ComponentModel,\r\n"));
			stringBuilder.Append((GetTabs(0) + "System.Collections,\r\n"));
			stringBuilder.Append((GetTabs(0) + "Elrevia.Eco.Services,\r\n"));
			stringBuilder.Append((GetTabs(0) + "Elrevia.Eco.ObjectRepresentation,\r\n"));
			stringBuilder.Append((GetTabs(0) + "Elrevia.Eco.ObjectImplementation,\r\n"));
			stringBuilder.Append((GetTabs(0) + "Elrevia.Eco.UmlRt,\r\n"));
			stringBuilder.Append((GetTabs(0) + "Elrevia.Eco.UmlCodeAttributes;\r\n"));
			stringBuilder.Append("\r\n");
			stringBuilder.Append("type\r\n");
			// ConvertArrayType produces ByteArray for 'System.Byte[]', so property declarations
			// anywhere in the unit can use this alias.
			stringBuilder.Append((GetTabs(0) + "ByteArray = array of Byte;\r\n"));
			try {
				// Forward class declarations let any class's interface section name any other
				// class before that class's full declaration appears further down.
				enumerator = domainMap.ClassMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					classMap = ((IClassMap)(enumerator.Current));
					stringBuilder.Append(GetTabs(0) + ((IMap)(classMap)).Name + " = class;\r\n");
				}
			}
			finally {
				// The enumerator variable is reused by every pass below. It is disposed only when
				// it implements IDisposable.
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			try {
				enumerator = domainMap.ClassMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					classMap = ((IClassMap)(enumerator.Current));
					// Forward-declares each I<Name>List interface, because collection properties
					// are typed with these interfaces before NPersistClassToEcoInterfaceCode
					// declares each one in full.
					stringBuilder.Append(GetTabs(0) + "I" + ((IMap)(classMap)).Name + "List = interface;\r\n");
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// These attributes are written before the package class header, so they attach to it:
			// one UmlElement('Package') plus one ownedElement entry per class map.
			stringBuilder.Append((GetTabs(0) + "[UmlElement(\'Package\')]\r\n"));
			try {
				enumerator = domainMap.ClassMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					classMap = ((IClassMap)(enumerator.Current));
					stringBuilder.Append(GetTabs(0) + "[UmlMetaAttribute(\'ownedElement\', TypeOf(" + ((IMap)(classMap)).Name + "))]\r\n");
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// The package class name, domain name + 'ClassesPackage', is the same prefix that
			// NPersistClassToEcoInterfaceCode puts on association names in its TypeOf references.
			stringBuilder.Append(GetTabs(0) + ((IMap)(domainMap)).Name + "ClassesPackage = class\r\n");
			stringBuilder.Append((GetTabs(0) + "public\r\n"));
			try {
				enumerator = domainMap.ClassMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					classMap = ((IClassMap)(enumerator.Current));
					IEnumerator propertyEnumerator = default;
					try {
						propertyEnumerator = classMap.PropertyMaps.GetEnumerator();
						while (propertyEnumerator.MoveNext()) {
							propertyMap = ((IPropertyMap)(propertyEnumerator.Current));
							// Only reference properties yield association types; plain attributes
							// are skipped in this pass.
							if ((propertyMap.ReferenceType != ReferenceTypeEnum.None)) {
								assocaitionAdded = true;
								associationName = GetAssociationName(propertyMap, takenAssociationNames);
								// The duplicate check is case-insensitive. If 'OrderLines' and
								// 'orderlines' both come back, only the first spelling gets a
								// nested type, since Delphi identifiers ignore case and a second
								// declaration would clash.
								if (!usedAssociationNames.Contains(Microsoft.VisualBasic.Strings.LCase(associationName))) {
									usedAssociationNames.Add(Microsoft.VisualBasic.Strings.LCase(associationName));
								}
								else {
									assocaitionAdded = false;
								}
								if (assocaitionAdded) {
									// Each association opens its own nested 'type' block inside
									// the package class and declares an empty class marked
									// UmlElement('Association'). The class body stays empty; it
									// only serves as a TypeOf target for association-end
									// attributes.
									stringBuilder.Append((GetTabs(1) + "type\r\n"));
									stringBuilder.Append((GetTabs(2) + "[UmlElement(\'Association\')]\r\n"));
									stringBuilder.Append(GetTabs(2) + associationName + " = class\r\n");
									stringBuilder.Append((GetTabs(2) + "end;\r\n"));
								}
							}
						}
					}
					finally {
						if ((propertyEnumerator is IDisposable)) {
							((System.IDisposable)(propertyEnumerator)).Dispose();
						}
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			stringBuilder.Append("\r\n");
			// Marks the package class as required at runtime through an assembly-level attribute
			// placed between the package and the class declarations.
			stringBuilder.Append(GetTabs(0) + "[assembly: RuntimeRequiredAttribute(TypeOf(" + ((IMap)(domainMap)).Name + "ClassesPackage))]\r\n");
			stringBuilder.Append("\r\n");
			try {
				enumerator = domainMap.ClassMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					classMap = ((IClassMap)(enumerator.Current));
					// Each call reads and extends usedAssocEnds, so the association-end Index
					// values written for a class depend on where that class falls in ClassMaps.
					stringBuilder.Append(NPersistClassToEcoInterfaceCode(classMap, usedAssocEnds, takenAssociationNames));
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// Every class declaration comes before this keyword and every class's method bodies
			// come after it, matching the two halves of a Delphi unit.
			stringBuilder.Append("implementation\r\n");
			try {
				enumerator = domainMap.ClassMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					classMap = ((IClassMap)(enumerator.Current));
					stringBuilder.Append(NPersistClassToEcoCode(classMap));
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			stringBuilder.Append("\r\n");
			stringBuilder.Append("end.\r\n");
			
			str = stringBuilder.ToString();
			return str;
		}
		#endregion
		#region NPersistClassToEcoCode
		/// <summary>
		/// Returns the implementation-section bodies for one class. These cover AsIObject (root
		/// only), both constructors, the index-based member accessors, Initialize and Deinitialize,
		/// the nested list adapter's methods, and get/set pairs for every own property. It uses no
		/// shared table, so its output depends only on classMap and the maps reachable from it.
		/// </summary>
		public string NPersistClassToEcoCode(IClassMap classMap) {
			long nonReferenceProperties = 0;
			string codeToAppend;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			string dataType = default;
			int i;
			bool isReadOnly;
			IPropertyMap propertyMap;
			ArrayList nonInheritedPropertyMaps;
			IClassMap refClassMap = default;
			IEnumerator enumerator = default;
			// A null inherited map marks a root class. This decides, in both member-by-index
			// bodies, between raising IndexOutOfRangeException and deferring to the inherited
			// accessor.
			IClassMap inheritedClassMap = classMap.GetInheritedClassMap();
			nonInheritedPropertyMaps = new ArrayList();
			stringBuilder.Append("{$REGION \'Autogenerated ECO code\'}\r\n");
			stringBuilder.Append("\r\n");
			// Implements IObject if root
			if ((classMap.GetInheritedClassMap() == null)) {
				// Only root classes declare AsIObject in the interface section, so derived classes
				// inherit this body rather than getting their own.
				stringBuilder.Append("function " + ((IMap)(classMap)).Name + ".AsIObject: IObject;\r\n");
				stringBuilder.Append("begin\r\n");
				stringBuilder.Append((GetTabs(0) + "Result := Self._content.AsIObject;\r\n"));
				stringBuilder.Append("end;\r\n");
				stringBuilder.Append("\r\n");
			}
			// This constructor wraps content supplied by the caller. It does not go through
			// Initialize, so no factory is consulted.
			stringBuilder.Append("constructor " + ((IMap)(classMap)).Name + ".Create(content: IContent);\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "inherited Create;\r\n"));
			stringBuilder.Append((GetTabs(0) + "Self._content := content;\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");
			try {
				// Copies the own property maps into an ArrayList, so the same list can be
				// enumerated many times below in one fixed order.
				enumerator = classMap.GetNonInheritedPropertyMaps().GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					nonInheritedPropertyMaps.Add(propertyMap);
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			stringBuilder.Append("function " + ((IMap)(classMap)).Name + ".get_MemberByIndex(index: Integer): System.Object;\r\n");
			stringBuilder.Append("begin\r\n");
			// With no own properties, the body only raises IndexOutOfRangeException, or defers to
			// the inherited accessor, and emits no case statement. An empty case would not give a
			// meaningful body.
			if ((nonInheritedPropertyMaps.Count > 0)) {
				// Cases are numbered in two passes with one counter: non-reference properties
				// first, references second. This order must match the get__ accessors below and
				// the Index values in the interface section. For example, own properties Name
				// (attribute), Owner (reference) and Age (attribute) give Name = FirstMember+0,
				// Age = FirstMember+1 and Owner = FirstMember+2.
				stringBuilder.Append((GetTabs(0) + "case index of\r\n"));
				i = 0;
				IEnumerator attributeEnumerator = default;
				try {
					attributeEnumerator = nonInheritedPropertyMaps.GetEnumerator();
					while (attributeEnumerator.MoveNext()) {
						propertyMap = ((IPropertyMap)(attributeEnumerator.Current));
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
							stringBuilder.Append(GetTabs(1) + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + ":\r\n");
							// Attribute values are cast to System.Object, while reference values
							// in the next pass are returned as they are.
							stringBuilder.Append(GetTabs(2) + "result := System.Object(self." + ((IMap)(propertyMap)).Name + ");\r\n");
							i = (i + 1);
						}
					}
				}
				finally {
					if ((attributeEnumerator is IDisposable)) {
						((System.IDisposable)(attributeEnumerator)).Dispose();
					}
				}
				IEnumerator referenceEnumerator = default;
				try {
					referenceEnumerator = nonInheritedPropertyMaps.GetEnumerator();
					while (referenceEnumerator.MoveNext()) {
						propertyMap = ((IPropertyMap)(referenceEnumerator.Current));
						if ((propertyMap.ReferenceType != ReferenceTypeEnum.None)) {
							stringBuilder.Append(GetTabs(1) + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + ":\r\n");
							stringBuilder.Append(GetTabs(3) + "result := self." + ((IMap)(propertyMap)).Name + ";\r\n");
							i = (i + 1);
						}
					}
				}
				finally {
					if ((referenceEnumerator is IDisposable)) {
						((System.IDisposable)(referenceEnumerator)).Dispose();
					}
				}
				stringBuilder.Append((GetTabs(1) + "else\r\n"));
				// Indexes outside this class's own range go to the base class's accessor. A root
				// class has no base to defer to, so it raises.
				stringBuilder.Append(GetTabs(2) + ((inheritedClassMap == null) ? "raise System.IndexOutOfRangeException.Create();\r\n" : "result := inherited get_MemberByIndex(index);\r\n"));
				stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			}
			else {
				stringBuilder.Append(GetTabs(0) + ((inheritedClassMap == null) ? "raise System.IndexOutOfRangeException.Create();\r\n" : "result := inherited get_MemberByIndex(index);\r\n"));
			}
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");
			stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".set_MemberByIndex(index: Integer; value: System.Object);\r\n");
			stringBuilder.Append("begin\r\n");
			// Add up members that we actually support set for
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					// A member counts as settable by the same rules used below: a OneToOne
					// reference is writable even when flagged read-only, and any collection is
					// read-only.
					isReadOnly = propertyMap.IsReadOnly;
					if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
						isReadOnly = false;
					}
					if (propertyMap.IsCollection) {
						isReadOnly = true;
					}
					if (!isReadOnly) {
						nonReferenceProperties = (nonReferenceProperties + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// With zero settable members, every index raises IndexOutOfRangeException or goes to
			// the inherited accessor.
			if ((nonReferenceProperties > 0)) {
				stringBuilder.Append((GetTabs(0) + "case index of\r\n"));
				i = 0;
				IEnumerator attributeEnumerator = default;
				try {
					attributeEnumerator = nonInheritedPropertyMaps.GetEnumerator();
					while (attributeEnumerator.MoveNext()) {
						propertyMap = ((IPropertyMap)(attributeEnumerator.Current));
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
							dataType = propertyMap.DataType;
							isReadOnly = propertyMap.IsReadOnly;
							if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
								isReadOnly = false;
							}
							if (propertyMap.IsCollection) {
								dataType = "IList";
								isReadOnly = true;
							}
							dataType = ConvertArrayType(dataType);
							if (!isReadOnly) {
								stringBuilder.Append(GetTabs(1) + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + ":\r\n");
								stringBuilder.Append(GetTabs(3) + "self." + ((IMap)(propertyMap)).Name + " := " + dataType + "(value);\r\n");
							}
							// The counter also advances for read-only members, so each settable
							// member keeps the index it has in get_MemberByIndex. Read-only
							// members simply get no case and fall through to the else branch.
							i = (i + 1);
						}
					}
				}
				finally {
					if ((attributeEnumerator is IDisposable)) {
						((System.IDisposable)(attributeEnumerator)).Dispose();
					}
				}
				IEnumerator referenceEnumerator = default;
				try {
					referenceEnumerator = nonInheritedPropertyMaps.GetEnumerator();
					while (referenceEnumerator.MoveNext()) {
						propertyMap = ((IPropertyMap)(referenceEnumerator.Current));
						if ((propertyMap.ReferenceType != ReferenceTypeEnum.None)) {
							isReadOnly = propertyMap.IsReadOnly;
							if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
								isReadOnly = false;
							}
							// Collection references are typed as the referenced class's
							// I<Name>List interface and never get a setter case.
							if (propertyMap.IsCollection) {
								refClassMap = propertyMap.GetReferencedClassMap();
								if ((refClassMap != null)) {
									dataType = ("I" + (((IMap)(refClassMap)).Name + "List"));
								}
								isReadOnly = true;
							}
							else {
								// Single references are cast to the class qualified by domain name
								// + 'CoreClasses', for example 'ShopCoreClasses.Customer' for
								// domain Shop.
								dataType = ((IMap)(classMap.DomainMap)).Name + "CoreClasses." + propertyMap.DataType;
								// A single reference is settable unless it is read-only, and a
								// OneToOne reference is settable whatever its read-only flag says.
								isReadOnly = (propertyMap.IsReadOnly && (propertyMap.ReferenceType != ReferenceTypeEnum.OneToOne));
							}
							dataType = ConvertArrayType(dataType);
							if (!isReadOnly) {
								stringBuilder.Append(GetTabs(1) + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + ":\r\n");
								stringBuilder.Append(GetTabs(3) + "self." + ((IMap)(propertyMap)).Name + " := " + dataType + "(value);\r\n");
							}
							i = (i + 1);
						}
					}
				}
				finally {
					if ((referenceEnumerator is IDisposable)) {
						((System.IDisposable)(referenceEnumerator)).Dispose();
					}
				}
				stringBuilder.Append((GetTabs(1) + "else\r\n"));
				// As in the getter, unknown indexes pass up to the base class, or raise in a root
				// class.
				stringBuilder.Append(GetTabs(2) + ((inheritedClassMap == null) ? "raise System.IndexOutOfRangeException.Create();\r\n" : "inherited set_MemberByIndex(index, value);\r\n"));
				stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			}
			else {
				stringBuilder.Append(GetTabs(0) + ((inheritedClassMap == null) ? "raise System.IndexOutOfRangeException.Create();\r\n" : "inherited set_MemberByIndex(index, value);\r\n"));
			}
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");
			stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".Initialize(serviceProvider: IEcoServiceProvider);\r\n");
			stringBuilder.Append("var\r\n");
			stringBuilder.Append((GetTabs(0) + "factory: IInternalObjectContentFactory;\r\n"));
			stringBuilder.Append("begin\r\n");
			// Initialize creates content only when none is set, so an object built through
			// Create(content) keeps the content it was given. The factory is fetched from the
			// service provider on each call.
			stringBuilder.Append((GetTabs(0) + "if (Self._content = nil) then\r\n"));
			stringBuilder.Append((GetTabs(0) + "begin\r\n"));
			stringBuilder.Append(GetTabs(1) + "factory := (IInternalObjectContentFactory(serviceProvider.GetEcoService(TypeOf(IInternalObjectContentFactory))));\r\n");
			stringBuilder.Append((GetTabs(1) + "Self._content := factory.CreateContent(Self);\r\n"));
			stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");
			stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".Deinitialize(serviceProvider: IEcoServiceProvider);\r\n");
			stringBuilder.Append("var\r\n");
			stringBuilder.Append((GetTabs(0) + "factory: IInternalObjectContentFactory;\r\n"));
			stringBuilder.Append("begin\r\n");
			// Deinitialize undoes Initialize: it hands the content back to the factory through
			// CreateContentFailed and then clears _content.
			stringBuilder.Append((GetTabs(0) + "if (Self._content <> nil) then\r\n"));
			stringBuilder.Append((GetTabs(0) + "begin\r\n"));
			stringBuilder.Append(GetTabs(1) + "factory := (IInternalObjectContentFactory(serviceProvider.GetEcoService(TypeOf(IInternalObjectContentFactory))));\r\n");
			stringBuilder.Append((GetTabs(1) + "factory.CreateContentFailed(Self._content, Self);\r\n"));
			stringBuilder.Append((GetTabs(1) + "Self._content := nil;\r\n"));
			stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("{$ENDREGION}\r\n");
			stringBuilder.Append("\r\n");
			// The service-provider constructor runs Initialize, then any user code inside
			// try/except. On an exception it calls Deinitialize before re-raising, so content
			// created for a failed construction is not left attached.
			stringBuilder.Append("constructor " + ((IMap)(classMap)).Name + ".Create(serviceProvider: IEcoServiceProvider);\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "inherited Create;\r\n"));
			stringBuilder.Append((GetTabs(0) + "Self.Initialize(serviceProvider);\r\n"));
			stringBuilder.Append((GetTabs(0) + "try\r\n"));
			stringBuilder.Append(GetTabs(1) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute\r\n");
			stringBuilder.Append(GetTabs(1) + "// from the declaration in the interface section\r\n");
			stringBuilder.Append((GetTabs(0) + "except\r\n"));
			stringBuilder.Append((GetTabs(1) + "on System.Exception do\r\n"));
			stringBuilder.Append((GetTabs(1) + "begin\r\n"));
			stringBuilder.Append((GetTabs(2) + "Self.Deinitialize(serviceProvider);\r\n"));
			stringBuilder.Append((GetTabs(2) + "raise;\r\n"));
			stringBuilder.Append((GetTabs(1) + "end;\r\n"));
			stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");
			// The list adapter is a nested type, so its methods are qualified as
			// Class.ClassListAdapter. Each one forwards to Adaptee, and get_Item casts the stored
			// item back to the class type.
			stringBuilder.Append("constructor " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.Create(source: IList);\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "inherited Create(source);\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");
			
			stringBuilder.Append("function " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.Add(value: " + ((IMap)(classMap)).Name + "): Integer;\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "Result := Self.Adaptee.Add(value);\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			stringBuilder.Append("function " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.Contains(value: " + ((IMap)(classMap)).Name + "): Boolean;\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "Result := Self.Adaptee.Contains(value);\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			stringBuilder.Append("function " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.IndexOf(value: " + ((IMap)(classMap)).Name + "): Integer;\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "Result := Self.Adaptee.IndexOf(value);\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.Insert(index: Integer; value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "Self.Adaptee.Insert(index, value);\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.Remove(value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "Self.Adaptee.Remove(value);\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			stringBuilder.Append("function " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.get_Item(index: Integer): " + ((IMap)(classMap)).Name + ";\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append(GetTabs(0) + "Result := " + ((IMap)(classMap)).Name + "(Adaptee[index]);\r\n");
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "ListAdapter.set_Item(index: Integer; value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append("begin\r\n");
			stringBuilder.Append((GetTabs(0) + "Adaptee[index] := value;\r\n"));
			stringBuilder.Append("end;\r\n");
			stringBuilder.Append("\r\n");

			// Read/write attributes and references
			i = 0;
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
						dataType = propertyMap.DataType;
						isReadOnly = propertyMap.IsReadOnly;
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
							isReadOnly = false;
						}
						if (propertyMap.IsCollection) {
							dataType = "IList";
							isReadOnly = true;
						}
						dataType = ConvertArrayType(dataType);
						// get__X reads the value from the content object by index and casts it to
						// dataType. The matching set__X is written only for writable members, and
						// it boxes the value to System.Object.
						stringBuilder.Append("function " + ((IMap)(classMap)).Name + ".get__" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
						stringBuilder.Append("begin\r\n");
						stringBuilder.Append(GetTabs(0) + "Result := (" + dataType + "(Self._content.get_MemberByIndex((" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + "))));\r\n");
						stringBuilder.Append("end;\r\n");
						stringBuilder.Append("\r\n");
						if (!isReadOnly) {
							stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".set__" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
							stringBuilder.Append("begin\r\n");
							stringBuilder.Append(GetTabs(0) + "Self._content.set_MemberByIndex((" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + "), (System.Object(Value)));\r\n");
							stringBuilder.Append("end;\r\n");
							stringBuilder.Append("\r\n");
						}
						i = (i + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType != ReferenceTypeEnum.None)) {
						isReadOnly = propertyMap.IsReadOnly;
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
							isReadOnly = false;
						}
						if (propertyMap.IsCollection) {
							dataType = "IList";
							isReadOnly = true;
						}
						else {
							// At this private level, non-collection references are typed with the
							// domain-qualified class name and collections are typed as plain
							// IList.
							dataType = ((IMap)(classMap.DomainMap)).Name + "CoreClasses." + propertyMap.DataType;
						}
						dataType = ConvertArrayType(dataType);
						stringBuilder.Append("function " + ((IMap)(classMap)).Name + ".get__" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
						stringBuilder.Append("begin\r\n");
						stringBuilder.Append(GetTabs(0) + "Result := (" + dataType + "(Self._content.get_MemberByIndex((" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + "))));\r\n");
						stringBuilder.Append("end;\r\n");
						stringBuilder.Append("\r\n");
						if (!isReadOnly) {
							stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".set__" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
							stringBuilder.Append("begin\r\n");
							stringBuilder.Append(GetTabs(0) + "Self._content.set_MemberByIndex((" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + "), (System.Object(Value)));\r\n");
							stringBuilder.Append("end;\r\n");
							stringBuilder.Append("\r\n");
						}
						i = (i + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// Public accessors for references read and write the private _X property, so they
			// still go through get__X/set__X and the content index. A collection is wrapped in the
			// referenced class's ListAdapter to expose the typed list interface.
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType != ReferenceTypeEnum.None)) {
						isReadOnly = propertyMap.IsReadOnly;
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
							isReadOnly = false;
						}
						if (propertyMap.IsCollection) {
							refClassMap = propertyMap.GetReferencedClassMap();
							if ((refClassMap != null)) {
								dataType = ("I" + (((IMap)(refClassMap)).Name + "List"));
							}
							isReadOnly = true;
						}
						else {
							dataType = ((IMap)(classMap.DomainMap)).Name + "CoreClasses." + propertyMap.DataType;
						}
						dataType = ConvertArrayType(dataType);
						stringBuilder.Append("function " + ((IMap)(classMap)).Name + ".get_" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
						stringBuilder.Append("begin\r\n");
						stringBuilder.Append(GetTabs(0) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute\r\n");
						stringBuilder.Append(GetTabs(0) + "// from the property declaration in the interface section\r\n");
						if (propertyMap.IsCollection) {
							if ((refClassMap != null)) {
								// The adapter is named through the referenced class's own domain
								// name + 'CoreClasses', then the class, then its nested
								// ListAdapter type.
								stringBuilder.Append(GetTabs(0) + "Result := " + ((IMap)(refClassMap.DomainMap)).Name + "CoreClasses." + ((IMap)(refClassMap)).Name + "." + ((IMap)(refClassMap)).Name + "ListAdapter.Create(Self._" + ((IMap)(propertyMap)).Name + ");\r\n");
							}
						}
						else {
							stringBuilder.Append(GetTabs(0) + "Result := Self._" + ((IMap)(propertyMap)).Name + ";\r\n");
						}
						stringBuilder.Append("end;\r\n");
						stringBuilder.Append("\r\n");
						if (!isReadOnly) {
							stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".set_" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
							stringBuilder.Append("begin\r\n");
							// Only non-collection references reach this setter, since collections
							// were forced read-only above.
							stringBuilder.Append(GetTabs(0) + "Self._" + ((IMap)(propertyMap)).Name + " := Value;\r\n");
							stringBuilder.Append("end;\r\n");
							stringBuilder.Append("\r\n");
						}
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// Non referecnes
			try {
				// Public accessors for attributes also go through _X. Their setter body carries
				// the user-code markers both before and after the assignment.
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
						dataType = propertyMap.DataType;
						isReadOnly = propertyMap.IsReadOnly;
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
							isReadOnly = false;
						}
						if (propertyMap.IsCollection) {
							dataType = "IList";
							isReadOnly = true;
						}
						dataType = ConvertArrayType(dataType);
						stringBuilder.Append("function " + ((IMap)(classMap)).Name + ".get_" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
						stringBuilder.Append("begin\r\n");
						stringBuilder.Append(GetTabs(0) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute\r\n");
						stringBuilder.Append(GetTabs(0) + "// from the property declaration in the interface section\r\n");
						stringBuilder.Append(GetTabs(0) + "Result := Self._" + ((IMap)(propertyMap)).Name + ";\r\n");
						stringBuilder.Append("end;\r\n");
						stringBuilder.Append("\r\n");
						if (!isReadOnly) {
							stringBuilder.Append("procedure " + ((IMap)(classMap)).Name + ".set_" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
							stringBuilder.Append("begin\r\n");
							stringBuilder.Append(GetTabs(0) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute\r\n");
							stringBuilder.Append(GetTabs(0) + "// from the property declaration in the interface section\r\n");
							stringBuilder.Append(GetTabs(0) + "Self._" + ((IMap)(propertyMap)).Name + " := Value;\r\n");
							stringBuilder.Append(GetTabs(0) + "// If you add user code here, please remove the [EcoAutoMaintained] attribute\r\n");
							stringBuilder.Append(GetTabs(0) + "// from the property declaration in the interface section\r\n");
							stringBuilder.Append("end;\r\n");
							stringBuilder.Append("\r\n");
						}
						i = (i + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			codeToAppend = stringBuilder.ToString();
			return codeToAppend;
		}
		#endregion
		#region NPersistClassToEcoInterfaceCode
		/// <summary>
		/// Returns the interface-section declarations for one class. It writes the typed
		/// I&lt;Name&gt;List interface, then the class itself: private index-based properties,
		/// FirstMember/MemberCount constants, member-by-index methods, the nested ListAdapter,
		/// public properties carrying ECO attributes, and the lifecycle methods. It reads and adds
		/// to usedAssocEnds, so calls for the classes of one unit must share the same table.
		/// </summary>
		public string NPersistClassToEcoInterfaceCode(IClassMap classMap, System.Collections.Hashtable usedAssocEnds, System.Collections.Hashtable takenAssociationNames) {
			string associationName;
			long nonReferenceProperties = 0;
			string codeToAppend;
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			string dataType;
			int i = 0;
			bool isReadOnly;
			int idx;
			string multiplicity;
			IPropertyMap propertyMap;
			ArrayList nonInheritedPropertyMaps;
			IClassMap refClassMap;
			IEnumerator enumerator = default;
			IClassMap inheritedClassMap = classMap.GetInheritedClassMap();
			nonInheritedPropertyMaps = new ArrayList();
			stringBuilder.Append(GetTabs(0) + "[UmlCollection(TypeOf(" + ((IMap)(classMap)).Name + "))]\r\n");
			stringBuilder.Append((GetTabs(0) + "[EcoAutoGenerated]\r\n"));
			// This interface gives collection properties typed Item access by index. The nested
			// ListAdapter declared below implements it.
			stringBuilder.Append(GetTabs(0) + "I" + ((IMap)(classMap)).Name + "List = interface\r\n");
			stringBuilder.Append((GetTabs(1) + "function get_Count: Integer;\r\n"));
			stringBuilder.Append(GetTabs(1) + "function get_Item(index: Integer): " + ((IMap)(classMap)).Name + ";\r\n");
			stringBuilder.Append(GetTabs(1) + "procedure set_Item(index: Integer; Value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append((GetTabs(1) + "property Count: Integer read get_Count;\r\n"));
			stringBuilder.Append(GetTabs(1) + "property Item[index: Integer]: " + ((IMap)(classMap)).Name + " read get_Item write set_Item; default;\r\n");
			stringBuilder.Append((GetTabs(1) + "procedure Clear;\r\n"));
			stringBuilder.Append((GetTabs(1) + "procedure RemoveAt(index: Integer);\r\n"));
			stringBuilder.Append(GetTabs(1) + "function Add(value: " + ((IMap)(classMap)).Name + "): Integer;\r\n");
			stringBuilder.Append(GetTabs(1) + "function Contains(value: " + ((IMap)(classMap)).Name + "): Boolean;\r\n");
			stringBuilder.Append(GetTabs(1) + "function IndexOf(value: " + ((IMap)(classMap)).Name + "): Integer;\r\n");
			stringBuilder.Append(GetTabs(1) + "procedure Insert(index: Integer; value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append(GetTabs(1) + "procedure Remove(value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			stringBuilder.Append((GetTabs(0) + "[UmlElement]\r\n"));
			// Root classes derive from System.Object and other classes from their base class map's
			// name. Every class also lists ILoopBack.
			stringBuilder.Append(GetTabs(0) + ((IMap)(classMap)).Name + " = class(");
			if ((inheritedClassMap == null)) {
				stringBuilder.Append("System.Object");
			}
			else {
				stringBuilder.Append(((IMap)inheritedClassMap).Name);
			}
			stringBuilder.Append(", ILoopBack)");
			stringBuilder.Append("\r\n");
			stringBuilder.Append((GetTabs(0) + "strict protected\r\n"));
			stringBuilder.Append((GetTabs(1) + "[EcoAutoGenerated]\r\n"));
			stringBuilder.Append((GetTabs(1) + "_content: IContent;\r\n"));
			// Add up the non inherited members to see how we're doing
			try {
				enumerator = classMap.GetNonInheritedPropertyMaps().GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					nonInheritedPropertyMaps.Add(propertyMap);
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// Read/write attributes and references
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					dataType = propertyMap.DataType;
					isReadOnly = propertyMap.IsReadOnly;
					if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
						isReadOnly = false;
					}
					if (propertyMap.IsCollection) {
						dataType = "IList";
						isReadOnly = true;
					}
					dataType = ConvertArrayType(dataType);
					// Every own property, attribute or reference, gets a private _X property read
					// through get__X. The write part is added only when the member is writable
					// after the OneToOne and collection rules.
					stringBuilder.Append(GetTabs(1) + "function get__" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
					if (!isReadOnly) {
						stringBuilder.Append(GetTabs(1) + "procedure set__" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
					}
					stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
					stringBuilder.Append(GetTabs(1) + "property _" + ((IMap)(propertyMap)).Name + ": " + dataType + " read get__" + ((IMap)(propertyMap)).Name);
					if ((!isReadOnly)) {
						stringBuilder.Append((" write set__" + (((IMap)(propertyMap)).Name)));
					}
					stringBuilder.Append(";\r\n");
					i = (i + 1);
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			stringBuilder.Append((GetTabs(0) + "protected\r\n"));
			// Member indexes start at 0 for a root class, and after the base class's members for a
			// derived class. The count covers only this class's own properties.
			stringBuilder.Append(GetTabs(1) + "const " + ((IMap)(classMap)).Name + "FirstMember = " + ((inheritedClassMap == null) ? "0" : ((IMap)(inheritedClassMap)).Name + "." + ((IMap)(inheritedClassMap)).Name + "MemberCount") + ";\r\n");
			// For example, base A with 3 own properties gives AFirstMember = 0 and AMemberCount =
			// 3. B derived from A with 2 own properties gives BFirstMember = A.AMemberCount = 3
			// and BMemberCount = 5, so B's accessors handle indexes 3 and 4 and pass 0 to 2 on to
			// A.
			stringBuilder.Append(GetTabs(1) + "const " + ((IMap)(classMap)).Name + "MemberCount = (" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(nonInheritedPropertyMaps.Count) + ");\r\n");
			stringBuilder.Append((GetTabs(0) + "public\r\n"));
			// Implements IObject if root
			if ((classMap.GetInheritedClassMap() == null)) {
				stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				stringBuilder.Append((GetTabs(1) + "function AsIObject: IObject;\r\n"));
			}
			stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
			stringBuilder.Append((GetTabs(1) + "constructor Create(content: IContent); overload;\r\n"));
			// A root class introduces the member-by-index accessors as virtual, and a derived
			// class overrides them. The implementation bodies then call inherited for indexes the
			// class does not own.
			if ((classMap.GetInheritedClassMap() == null)) {
				stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				stringBuilder.Append(GetTabs(1) + "function get_MemberByIndex(index: Integer): System.Object; virtual;\r\n");
				stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				stringBuilder.Append(GetTabs(1) + "procedure set_MemberByIndex(index: Integer; value: System.Object); virtual;\r\n");
			}
			else {
				stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				stringBuilder.Append(GetTabs(1) + "function get_MemberByIndex(index: Integer): System.Object; override;\r\n");
				stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
				stringBuilder.Append(GetTabs(1) + "procedure set_MemberByIndex(index: Integer; value: System.Object); override;\r\n");
			}
			stringBuilder.Append(GetTabs(1) + "type\r\n");
			stringBuilder.Append(GetTabs(2) + "[EcoAutoGenerated]\r\n");
			// ListAdapter inherits ObjectListAdapter and implements the class's own list
			// interface. Its bodies are written by NPersistClassToEcoCode.
			stringBuilder.Append(GetTabs(2) + ((IMap)(classMap)).Name + "ListAdapter = class(ObjectListAdapter, I" + ((IMap)(classMap)).Name + "List)\r\n");
			stringBuilder.Append((GetTabs(2) + "public\r\n"));
			stringBuilder.Append((GetTabs(3) + "constructor Create(source: IList);\r\n"));
			stringBuilder.Append(GetTabs(3) + "function Add(value: " + ((IMap)(classMap)).Name + "): Integer;\r\n");
			stringBuilder.Append(GetTabs(3) + "function Contains(value: " + ((IMap)(classMap)).Name + "): Boolean;\r\n");
			stringBuilder.Append(GetTabs(3) + "function IndexOf(value: " + ((IMap)(classMap)).Name + "): Integer;\r\n");
			stringBuilder.Append(GetTabs(3) + "procedure Insert(index: Integer; value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append(GetTabs(3) + "procedure Remove(value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append(GetTabs(3) + "function get_Item(index: Integer): " + ((IMap)(classMap)).Name + ";\r\n");
			stringBuilder.Append(GetTabs(3) + "procedure set_Item(index: Integer; value: " + ((IMap)(classMap)).Name + ");\r\n");
			stringBuilder.Append((GetTabs(2) + "end;\r\n"));
			// Counts own non-reference properties, because reference Index values start right
			// after them, matching the numbering in get_MemberByIndex.
			nonReferenceProperties = 0;
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
						nonReferenceProperties = (nonReferenceProperties + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			i = 0;
			idx = 0;
			try {
				// References
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType != ReferenceTypeEnum.None)) {
						dataType = propertyMap.DataType;
						isReadOnly = propertyMap.IsReadOnly;
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
							isReadOnly = false;
						}
						if (propertyMap.IsCollection) {
							if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
								dataType = "IList";
							}
							else {
								refClassMap = propertyMap.GetReferencedClassMap();
								if ((refClassMap != null)) {
									dataType = ("I" + (((IMap)(refClassMap)).Name + "List"));
								}
							}
							isReadOnly = true;
						}
						dataType = ConvertArrayType(dataType);
						stringBuilder.Append(GetTabs(1) + "function get_" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
						if ((!isReadOnly)) {
							stringBuilder.Append(GetTabs(1) + "procedure set_" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
						}
						stringBuilder.Append(GetTabs(1) + "[UmlElement(\'AssociationEnd\', ");
						// For example, with 2 own attributes the first reference gets
						// Index=(FirstMember + 2) and the next one FirstMember + 3.
						stringBuilder.Append("Index=(" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromLong((nonReferenceProperties + i)) + "))]\r\n");
						stringBuilder.Append(GetTabs(1) + "[EcoAutoMaintained]\r\n");
						if (!propertyMap.IsCollection) {
							associationName = GetAssociationName(propertyMap, takenAssociationNames);
							// A non-collection end is '1' when either cascade flag is set, and
							// '0..1' otherwise. The non-short-circuit | reads both flags.
							// Collections are always '0..*'.
							if ((propertyMap.CascadingCreate 
										| propertyMap.CascadingDelete)) {
								multiplicity = "1";
							}
							else {
								multiplicity = "0..1";
							}
						}
						else {
							multiplicity = "0..*";
							associationName = GetAssociationName(propertyMap, takenAssociationNames);
						}
						// Qualifying the name with the package class name points TypeOf at the
						// nested association types declared by NPersistToEcoCode.
						associationName = ((IMap)classMap.DomainMap).Name 
									+ ("ClassesPackage." + associationName);
						// The first end of a given association met in this unit records the name
						// and gets Index=0; any later end with the same name gets Index=1. Three
						// ends sharing one name would therefore get 0, 1, 1.
						if ((usedAssocEnds[associationName] == null)) {
							idx = 0;
							usedAssocEnds.Add(associationName, 1);
						}
						else {
							idx = 1;
						}
						stringBuilder.Append(GetTabs(1) + "[UmlMetaAttribute(\'association\', TypeOf(" + associationName + "), Index=" + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(idx) + ")]\r\n");
						stringBuilder.Append(GetTabs(1) + "[UmlMetaAttribute(\'multiplicity\', \'" + multiplicity + "\')]\r\n");
						// A read-only OneToOne reference still has a setter under the OneToOne
						// rule above, and it is additionally tagged Eco.Embed False.
						if (((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne) 
									&& propertyMap.IsReadOnly)) {
							stringBuilder.Append(GetTabs(1) + "[UmlTaggedValue(\'Eco.Embed\', \'False\')]\r\n");
						}
						stringBuilder.Append(GetTabs(1) + "property " + ((IMap)(propertyMap)).Name + ": " + dataType + " read get_" + ((IMap)(propertyMap)).Name);
						if ((!isReadOnly)) {
							stringBuilder.Append((" write set_" + (((IMap)(propertyMap)).Name)));
						}
						stringBuilder.Append(";\r\n");
						i = (i + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			i = 0;
			try {
				enumerator = nonInheritedPropertyMaps.GetEnumerator();
				while (enumerator.MoveNext()) {
					propertyMap = ((IPropertyMap)(enumerator.Current));
					if ((propertyMap.ReferenceType == ReferenceTypeEnum.None)) {
						dataType = propertyMap.DataType;
						isReadOnly = propertyMap.IsReadOnly;
						if ((propertyMap.ReferenceType == ReferenceTypeEnum.OneToOne)) {
							isReadOnly = false;
						}
						if (propertyMap.IsCollection) {
							dataType = "IList";
							isReadOnly = true;
						}
						dataType = ConvertArrayType(dataType);
						stringBuilder.Append(GetTabs(1) + "function get_" + ((IMap)(propertyMap)).Name + ": " + dataType + ";\r\n");
						if ((!isReadOnly)) {
							stringBuilder.Append(GetTabs(1) + "procedure set_" + ((IMap)(propertyMap)).Name + "(Value: " + dataType + ");\r\n");
						}
						// Attributes are numbered from FirstMember + 0 in own-property order,
						// ahead of all references.
						stringBuilder.Append(GetTabs(1) + "[UmlElement(" + "Index=(" + ((IMap)(classMap)).Name + "." + ((IMap)(classMap)).Name + "FirstMember + " + Microsoft.VisualBasic.CompilerServices.StringType.FromInteger(i) + "))]\r\n");
						stringBuilder.Append(GetTabs(1) + "[EcoAutoMaintained]\r\n");
						// An auto-increasing column is tagged DbAssign. Failing that, an identity
						// property is tagged Freeze, and other attributes get no SaveAction tag.
						if (propertyMap.GetColumnMap().IsAutoIncrease) {
							stringBuilder.Append(GetTabs(1) + "[UmlTaggedValue(\'Eco.SaveAction\', \'DbAssign\')]\r\n");
						}
						else {
							if (propertyMap.IsIdentity) {
								stringBuilder.Append(GetTabs(1) + "[UmlTaggedValue(\'Eco.SaveAction\', \'Freeze\')]\r\n");
							}
						}
						stringBuilder.Append(GetTabs(1) + "property " + ((IMap)(propertyMap)).Name + ": " + dataType + " read get_" + ((IMap)(propertyMap)).Name);
						if ((!isReadOnly)) {
							stringBuilder.Append((" write set_" + (((IMap)(propertyMap)).Name)));
						}
						stringBuilder.Append(";\r\n");
						i = (i + 1);
					}
				}
			}
			finally {
				if ((enumerator is IDisposable)) {
					((System.IDisposable)(enumerator)).Dispose();
				}
			}
			// Initialize and Deinitialize are strict protected. They are reached through the
			// service-provider constructor, whose body NPersistClassToEcoCode writes.
			stringBuilder.Append((GetTabs(0) + "strict protected\r\n"));
			stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
			stringBuilder.Append(GetTabs(1) + "procedure Initialize(serviceProvider: IEcoServiceProvider);\r\n");
			stringBuilder.Append(GetTabs(1) + "[EcoAutoGenerated]\r\n");
			stringBuilder.Append(GetTabs(1) + "procedure Deinitialize(serviceProvider: IEcoServiceProvider);\r\n");
			stringBuilder.Append((GetTabs(0) + "public\r\n"));
			stringBuilder.Append(GetTabs(1) + "[EcoAutoMaintained]\r\n");
			stringBuilder.Append(GetTabs(1) + "constructor Create(serviceProvider: IEcoServiceProvider); overload;\r\n");
			stringBuilder.Append((GetTabs(0) + "end;\r\n"));
			stringBuilder.Append("\r\n");
			codeToAppend = stringBuilder.ToString();
			return codeToAppend;
		}
		#endregion
		
		/// <summary>
		/// Rewrites a trailing '()' array suffix as '[]' and maps exactly 'System.Byte[]' to the
		/// ByteArray alias. For example, 'System.Byte()' becomes 'System.Byte[]' and then
		/// 'ByteArray', while 'Int32()' becomes 'Int32[]'. The length test leaves a bare '()'
		/// unchanged. Both comparisons are binary and case-sensitive, so 'system.byte()' only
		/// becomes 'system.byte[]'.
		/// </summary>
		protected string ConvertArrayType(string str) {
			if (((Microsoft.VisualBasic.Strings.Len(str) > 2)
						&& (Microsoft.VisualBasic.CompilerServices.StringType.StrCmp(Microsoft.VisualBasic.Strings.Right(str, 2), "()", false) == 0))) {
				str = (Microsoft.VisualBasic.Strings.Left(str, (Microsoft.VisualBasic.Strings.Len(str) - 2)) + "[]");
			}
			if ((Microsoft.VisualBasic.CompilerServices.StringType.StrCmp(str, "System.Byte[]", false) == 0)) {
				str = "ByteArray";
			}
			return str;
		}
	}
	
	
}
