/*
 * Reconciles one model class with its CodeDom type declaration, creating the generated class or
 * updating an existing one so that it matches the model. The constructor finds the existing
 * declaration by element id, falling back to the runtime name. It indexes the declaration's
 * members by signature, id and attribute, compares base types, sealing and constraints to set
 * change flags, and builds child mappings for attributes, methods, constructors, association ends,
 * link roles and inner links. Perform then uses those flags to create, replace or remove the
 * generated infrastructure before running every child mapping. The constructor's indexes and flags
 * must exist before Perform runs.
 */
using System;
using System.CodeDom;
using System.Text;
using System.Collections;
using System.Reflection;

using Eco.Ide;
using Eco.ModelLayer;

namespace Eco.ModelLayer.Bds
{
    /// <summary>
    /// 	<para> Mapps a UmlClass to code. </para>
    /// </summary>
	public class EcoClassToCodeMapping : EcoCodeMapping, IEcoModelElementToCodeMapping 
	{
		internal CodeGenerator codeGenerator;

        internal Class		                    ecoClass;
		/// <summary>
		/// Nested type that holds the Eco_FirstMember and Eco_MemberCount constants; it is found
		/// under its current name or one of two older names, and Perform rebuilds it when anything
		/// affecting indices changes.
		/// </summary>
		internal CodeTypeDeclaration			loopbackIndicesStruct = null;
		internal CodeNamespace				    containingNamespace = null;
		internal CodeTypeDeclaration			codeClass = null;
		private CodeTypeDeclaration             listInterface = null;
		private CodeTypeDeclaration             listAdapter = null;
		private CodeMemberMethod                getByIndexMethod;
		private CodeMemberMethod                setByIndexMethod;
		private CodeMemberMethod                asIObjectMethod;
		private CodeMemberMethod                asIObjectImpl;

		/// <summary>
		/// Members carrying an InnerLink attribute; Perform removes them when the class no longer
		/// has an association.
		/// </summary>
		internal IList                          innerLinks = new ArrayList(); 
		/// <summary>
		/// Members carrying a LinkRole attribute, keyed by the id given as that attribute's first,
		/// positional argument.
		/// </summary>
		internal Hashtable                      linkRolesById = new Hashtable();
		/// <summary>
		/// Link-role members whose association no longer has an association class; Perform removes
		/// them and their presence forces a reindex.
		/// </summary>
		private IList                           oldLinkRolesToDelete = new ArrayList();

		/// <summary>
		/// The Eco_FirstMember constant inside the loopback struct; null until found or created.
		/// </summary>
		internal CodeMemberField				firstMemberField = null;
		private CodeMemberField					memberCountField = null;
		private CodeMemberField					eco_ContentField = null;
        /// <summary>
        /// Set only when the class is new and the IDE option asks for one file per class in the
        /// current language.
        /// </summary>
        private bool                            isCreateNewFile = false;
        /// <summary>
        /// Starts true so a newly created class always gets its base types written; the constructor
        /// clears it and re-derives it only when an existing declaration is found.
        /// </summary>
        internal bool							inheritenceChanged = true;
        private CodeConstructor                 internalConstructorNoParams = null;
        private CodeConstructor                 internalConstructor = null;
        private CodeConstructor                 publicConstructor = null;
        private CodeMemberMethod                initializeMethod = null;
        private CodeMemberMethod                deinitializeMethod = null;
        /// <summary>
        /// True when the existing IContent constructor is missing or still has the shape of a
        /// single statement with no base arguments, so Perform rewrites its body.
        /// </summary>
        private bool                            isUpgradeInternalConstructor = false;
        /// <summary>
        /// True when the content field was found only under an older name and must be recreated as
        /// eco_Content.
        /// </summary>
        internal bool							eco_ContentRenamed = false;
        /// <summary>
        /// True when the loopback struct was found only under an older name; forces it to be
        /// rebuilt under its current name.
        /// </summary>
        private bool                            eco_LoopbackIndicesRenamed = false;
		/// <summary>
		/// Sum of the loopback indices used by all loopbacked feature mappings; becomes the offset
		/// added to Eco_FirstMember in Eco_MemberCount.
		/// </summary>
		private int								memberCount = 0;
		private bool							isClassAttributesChanged = false;
        private TypeAttributes					newClassAttributes = TypeAttributes.Public;
        /// <summary>
        /// Set when any feature mapping needs reindexing, or when link roles or inner links are to
        /// be removed; triggers regeneration of the index constants and the by-index accessors.
        /// </summary>
        internal bool							isReindex = false;
		internal bool							memberCountFieldRename = false;
		internal bool							firstMemberFieldRename = false;
        private bool							isDelphiRewritePublicConstructor = false;
		/// <summary>
		/// Set of base-type names the generated class should list, keyed and valued by the same
		/// string; Perform removes the base class from it once that class has been written first.
		/// </summary>
		private Hashtable						expectedBasetypes = new Hashtable();

		private CodeTypeMember                  legacyListInterface = null;
		internal CodeMemberField                legacyFirstMemberField = null;
		internal CodeMemberField                legacyMemberCountField = null;

		internal CodeAttributeDeclaration       umlElementAttribute = null;

		/// <summary>
		/// Position after which generated internal members are inserted; -1 when no anchor member
		/// exists, so inserts land at index 0.
		/// </summary>
		public 	int								firstInternalMemberIndex	= -1;
		private ArrayList						featureMappings				= new ArrayList();	
		private IList							methodMappings				= new ArrayList();	
		/// <summary>
		/// Every existing member keyed by UniqueMemberName, used to find well-known generated
		/// members such as constructors and AsIObject.
		/// </summary>
		internal Hashtable 						codeMembers					= new Hashtable();	

		internal Hashtable						loopbackIndicesMembers		= new Hashtable();	

		/// <summary>
		/// Members with a UmlElement attribute but no Id argument, keyed by signature; for
		/// duplicate signatures the first one found is kept.
		/// </summary>
		internal Hashtable                      umlCodeMembersWithoutId     = new Hashtable();
		/// <summary>
		/// Members whose UmlElement attribute carries an Id argument, keyed by the string form of
		/// that id.
		/// </summary>
		internal Hashtable                      codeMembersWithId           = new Hashtable();	
		/// <summary>
		/// Methods without an id keyed by bare name; a name that occurs more than once maps to
		/// false, so lookups cast with "as" give null for overloaded names.
		/// </summary>
		private Hashtable                       umlCodeMethodsWithoutIdByName = new Hashtable();
		
		/// <summary>
		/// True when inheritance changed and the class either is a root in the model or currently
		/// lists ILoopBack, meaning its root status has changed.
		/// </summary>
		private bool							isRootChanged;					
		private bool	                        isRootClass;
		private bool                            isSealedChanged;
        internal bool							isRename;
		/// <summary>
		/// Set when no member carries this class's id and the class had to be found by name, so
		/// Perform writes the id back and clears automatic attributes on its members.
		/// </summary>
		internal bool							forceId;
		/// <summary>
		/// Base class to write first: the superclass runtime name, System.Object for a Delphi root,
		/// or null for a C# root.
		/// </summary>
		private string                          expectedBaseClass;
		internal readonly EcoPackageToCodeMapping	  packageMapping;
		private readonly EcoTaggedValuesToCodeMapping taggedValueMapping;
		private readonly EcoListAdapterToCodeMapping  listAdapterMapping;
		private readonly EcoListInterfaceToCodeMapping listInterfaceMapping;
		private readonly EcoAssociationUmlAttributeMapping associationUmlAttributeMapping;
		/// <summary>
		/// Constraint tags of the form "Name=Body" that are missing from the class attributes;
		/// existing matches are taken out in the constructor.
		/// </summary>
		private Hashtable                       constraintsToAdd    = new Hashtable();
		/// <summary>
		/// Constraint tags present on the class that no longer match the model, or all of them in
		/// repair mode, so they are removed and re-added.
		/// </summary>
		private Hashtable                       constraintsToRemove = new Hashtable();
		private readonly bool		            repair;
		/// <summary>
		/// True when no existing declaration was found, so Perform must create the class and all
		/// its generated members.
		/// </summary>
		private readonly bool		            isCreate;
		private string	                        newUnitName;
		private readonly bool                   useDelphiCrossUnitAssociation;

		/// <summary>
		/// Inserts or replaces a member directly after the eco_Content field when that field
		/// exists, otherwise at the internal-member anchor, keeping it inside the generated region.
		/// </summary>
		public void InsertReplaceInternalProperty(CodeTypeMember oldMember, CodeTypeMember newMember)
		{
			if (eco_ContentField != null)
				codeGenerator.InsertReplaceMember(codeClass.Members, oldMember, newMember, codeClass.Members.IndexOf(eco_ContentField) + 1);
			else
				codeGenerator.InsertReplaceMember(codeClass.Members, oldMember, newMember, firstInternalMemberIndex + 1);
			// The KeepInRegion flag is read elsewhere in the generator to keep the member inside
			// the generated region when code is emitted.
			newMember.UserData["KeepInRegion"] = true;
		}

		/// <summary>
		/// Same as the property variant but always anchors at firstInternalMemberIndex; with the
		/// index at -1 the member goes to position 0.
		/// </summary>
		public void InsertReplaceInternalMember(CodeTypeMember oldMember, CodeTypeMember newMember)
		{
			codeGenerator.InsertReplaceMember(codeClass.Members, oldMember, newMember, firstInternalMemberIndex + 1);
			newMember.UserData["KeepInRegion"] = true;
		}

		/// <summary>
		/// Plain insert with no replacement; callers must ensure no earlier version of the member
		/// exists.
		/// </summary>
		internal void InsertInternalMember(CodeTypeMember member)
		{
			codeClass.Members.Insert(firstInternalMemberIndex + 1, member);
			member.UserData["KeepInRegion"] = true;
		}

		/// <summary>
		/// Null until Perform has created the class for a new model class.
		/// </summary>
		public CodeAttributeDeclarationCollection CustomAttributes
		{
			get
			{
				if (codeClass != null)
					return codeClass.CustomAttributes;
				else
					return null;
			}
		}

		/// <summary>
		/// Classes contribute no implicit tagged values, so an empty array is returned on every
		/// call.
		/// </summary>
		public Eco.UmlRt.ITaggedValue[] ImplicitTaggedValues
		{
			get
			{
				return new Eco.UmlRt.ITaggedValue[0];
			}
		}

		/// <summary>
		/// Builds a lookup key from the member name plus, for methods and constructors, each
		/// parameter's canonical type name and any explicit interface prefix. For example, a method
		/// Initialize(IEcoServiceProvider) gives "Initialize,IEcoServiceProvider", a CodeDom
		/// constructor taking IContent gives ".ctor,IContent", and an explicit IObjectProvider
		/// implementation of AsIObject gives "IObjectProvider.AsIObject".
		/// </summary>
		public string UniqueMemberName(CodeTypeMember member)
		{
			string name = member.Name;
			CodeMemberMethod method = member as CodeMemberMethod;

			if (method != null)
			{
				TypeDictionary dictionary = codeGenerator.model.Dictionary;
				foreach (CodeParameterDeclarationExpression param in method.Parameters)
				{
					// Parameter types are normalised through the type dictionary so keys match
					// model signatures written with a different alias; unknown types keep their
					// raw name.
					TypeDictionaryEntry entry = dictionary.GetTypeByCommonName(param.Type.BaseType);
					string typeName;
					if (entry != null)
						typeName = entry.CanonicalName;
					else
						typeName = param.Type.BaseType;
					name = name + "," + typeName;
				}

				if (method.PrivateImplementationType != null)
					name = method.PrivateImplementationType.BaseType + "." + name;
			}

			return name;
		}

		/// <summary>
		/// Gathers everything Perform needs. It locates the code class, indexes its members, works
		/// out what changed and builds one child mapping per model feature, association end and
		/// inner link. It also schedules deletions for id-carrying members that no longer match any
		/// feature.
		/// </summary>
		public EcoClassToCodeMapping(Class c, EcoPackageToCodeMapping packageMapping, CodeGenerator generator, bool repair)
		{
			ecoClass = c;
			this.packageMapping = packageMapping;
			this.repair = repair;

			codeGenerator = generator;

			// Lookup by model element id comes first; only when no class carries the id is the
			// name-based table used, which also sets forceId.
			ClassAndNamespace cs = generator.GetCodeClassWithId(ecoClass.id);

			if (cs == null)
			{
				cs = (ClassAndNamespace) generator.umlCodeClassesWithoutId[ecoClass.RuntimeName];
				forceId = true;
			}

			if (ecoClass.IsSealed)
				newClassAttributes |= TypeAttributes.Sealed;

			if (ecoClass.IsAbstract)
				newClassAttributes |= TypeAttributes.Abstract;

			if (cs != null)
			{
				codeClass = cs.codeClass;
				containingNamespace = cs.codeNamespace;
				// Compares against the full attribute set derived from the model, so a change in
				// either sealed or abstract marks the class attributes as changed.
				isClassAttributesChanged = codeClass.TypeAttributes != newClassAttributes;
			}

			isCreate = codeClass == null;


			// A class with no superclass in the model is the root of its hierarchy and must carry
			// the content field, ILoopBack and the Initialize and Deinitialize methods itself.
			isRootClass = ecoClass.Superclass == null;
		
			if (isRootClass)
			{
				if (codeGenerator.Language == TypeDictionary.Delphi)
					expectedBaseClass = typeof(System.Object).FullName;
				expectedBasetypes["ILoopBack"] = "ILoopBack";
			}
			else
				expectedBaseClass = ecoClass.Superclass.RuntimeName;

			if (expectedBaseClass != null)
				expectedBasetypes[expectedBaseClass] = expectedBaseClass;

			// The model interface list is a comma-separated string; entries are trimmed and empty
			// ones skipped, so "IA, ,IB" adds IA and IB.
			string[] interfaceList = ecoClass.Interfaces.Split(',');
          
			foreach (string s in interfaceList)
			{
				string interfaceName = (string) s.Trim();
              
				if (interfaceName != string.Empty && interfaceName != null)
					expectedBasetypes[interfaceName] = interfaceName;
			}

			if (codeClass != null)
			{
				isRename = (codeClass.Name != ecoClass.RuntimeName);

				// On rename the source file is renamed only when its current file name was derived
				// from the old class name; Delphi also gets a new unit name applied to the
				// namespace in Perform.
				if (isRename)
				{
					ModuleHandle moduleHandle = codeGenerator.GetModuleByElementId(ecoClass.id);
					if (moduleHandle != null && codeGenerator.IsFileNameForName(moduleHandle.FileName, codeClass.Name))
					{
						codeGenerator.RenameModule(moduleHandle.IdeFile, codeGenerator.MakeFileName(ecoClass.RuntimeName)); 
						if (codeGenerator.Language == TypeDictionary.Delphi)
							newUnitName = codeGenerator.MakeUniqueShortFileName(ecoClass.RuntimeName);
					}
				}

				foreach (CodeAttributeDeclaration attr in codeClass.CustomAttributes)
				{
					if (attr.Name == "UmlElement")
						umlElementAttribute = attr;
				}

				// Single pass over existing members that fills the signature, id, id-less,
				// link-role and inner-link indexes and picks up the by-index accessors.
				foreach (CodeTypeMember member in codeClass.Members)
				{
					string umlName = UniqueMemberName(member);
					codeMembers[umlName] = member;

					foreach (CodeAttributeDeclaration checkAttr in member.CustomAttributes)
					{
						if (checkAttr.Name.Equals("UmlElement"))
						{
							bool hasId = false;
							foreach (CodeAttributeArgument arg in checkAttr.Arguments)
							{
								if (arg.Name.Equals("Id"))
								{
									codeMembersWithId[CodeGenerator.MakeStringFromExpression(arg.Value)] = member;
									hasId = true;
								}
							}
							// A member with an id is never put in the id-less table; among id-less
							// members sharing a signature the first one wins.
							if (!(hasId || umlCodeMembersWithoutId.Contains(umlName)))
								umlCodeMembersWithoutId[umlName] = member;

							if (!hasId && member is CodeMemberMethod)
							{
								if (!umlCodeMethodsWithoutIdByName.Contains(member.Name))
									umlCodeMethodsWithoutIdByName[member.Name] = member;
								else
									umlCodeMethodsWithoutIdByName[member.Name] = false;
							}
						}
						else if (checkAttr.Name == "InnerLink")
							innerLinks.Add(member);
						else if (checkAttr.Name == "LinkRole")
						{
							if (checkAttr.Arguments.Count > 0 && checkAttr.Arguments[0].Name == "")
							{
								string id = CodeGenerator.MakeStringFromExpression(checkAttr.Arguments[0].Value);
								linkRolesById[id] = member;
							}
						}
					}

					if (member is CodeMemberMethod)
					{
						if (member.Name == "get_MemberByIndex")
						{
							getByIndexMethod = member as CodeMemberMethod;
						}

						if (member.Name == "set_MemberByIndex")
						{
							setByIndexMethod = member as CodeMemberMethod;
						}
					}
				}

				// Well-known generated members are looked up by their signature keys; a key that
				// is absent or maps to a member of another kind leaves the field null, so Perform
				// creates the member.
				internalConstructorNoParams = codeMembers[".ctor"] as CodeConstructor;
				internalConstructor = codeMembers[".ctor,IContent"] as CodeConstructor;
				publicConstructor = codeMembers[".ctor,IEcoServiceProvider"] as CodeConstructor;
				initializeMethod = codeMembers["Initialize,IEcoServiceProvider"] as CodeMemberMethod;
				deinitializeMethod = codeMembers["Deinitialize,IEcoServiceProvider"] as CodeMemberMethod;
				asIObjectMethod = codeMembers["AsIObject"] as CodeMemberMethod;
				asIObjectImpl = codeMembers["IObjectProvider.AsIObject"] as CodeMemberMethod;
				legacyListInterface = codeMembers[EcoListInterfaceToCodeMapping.ListInterfaceName(codeClass.Name)] as CodeTypeDeclaration;

				// The struct is looked for under its current name first, then under the two older
				// names; finding it only under an older name marks it for renaming.
				loopbackIndicesStruct = codeMembers["Eco_LoopbackIndices"] as CodeTypeDeclaration;

				if (loopbackIndicesStruct == null)
				{
					loopbackIndicesStruct = codeMembers["_MemberIndices"] as CodeTypeDeclaration;
					if (loopbackIndicesStruct == null)
						loopbackIndicesStruct = codeMembers["__LoopbackIndices"] as CodeTypeDeclaration;

					eco_LoopbackIndicesRenamed = (loopbackIndicesStruct != null);
				}

				// In repair mode the struct's members are not indexed, so both constants stay null
				// and Perform recreates them.
				if (loopbackIndicesStruct != null && !repair)
				{
					foreach (CodeTypeMember member in loopbackIndicesStruct.Members)
						loopbackIndicesMembers[UniqueMemberName(member)] = member;
                    
					firstMemberField = loopbackIndicesMembers["Eco_FirstMember"] as CodeMemberField;
					if (firstMemberField == null)
					{
						firstMemberField = loopbackIndicesMembers["_FirstMember"] as CodeMemberField;
						if (firstMemberField != null)
							firstMemberFieldRename = true;
					}
					memberCountField = loopbackIndicesMembers["Eco_MemberCount"] as CodeMemberField;
					if (memberCountField == null)
					{
						memberCountField = loopbackIndicesMembers["_MemberCount"] as CodeMemberField;
						if (memberCountField != null)
							memberCountFieldRename = true;
					}
				}

				legacyFirstMemberField = codeMembers[codeClass.Name + "FirstMember"] as CodeMemberField;
				// A missing IContent constructor, or one with exactly one statement and no base
				// arguments, is treated as the generated shape and gets its body rewritten.
				isUpgradeInternalConstructor = internalConstructor == null || (internalConstructor.Statements.Count == 1 && internalConstructor.BaseConstructorArgs.Count == 0);

				legacyMemberCountField = codeMembers[codeClass.Name + "MemberCount"] as CodeMemberField;
				// The anchor for generated members is the legacy member-count field when present,
				// otherwise the loopback struct; without either it stays at -1.
				if (legacyMemberCountField != null)
					firstInternalMemberIndex = codeClass.Members.IndexOf(legacyMemberCountField);
				else if (loopbackIndicesStruct != null)
					firstInternalMemberIndex = codeClass.Members.IndexOf(loopbackIndicesStruct);

				eco_ContentField = codeMembers["eco_Content"] as CodeMemberField;
				if (eco_ContentField == null)
				{
					eco_ContentField = codeMembers["_content"] as CodeMemberField;

					if (eco_ContentField == null)
						eco_ContentField = codeMembers["__content"] as CodeMemberField;

					// Finding the content field under an older name sets the constructor parameter
					// repair to true. Later constructor steps that read the parameter then see
					// repair mode, while the field assigned earlier keeps the value that was
					// passed in.
					if ((eco_ContentRenamed = (eco_ContentField != null)))
						repair = true;
				}
                
				bool isILoopBackInBaseTypes = false;
          
				inheritenceChanged = false;

				Hashtable existingBasetypes = new Hashtable();

				// An existing base type that is not expected counts as a change unless it is one
				// of the spellings of object; this lets a Delphi root listing TObject match an
				// expected System.Object.
				foreach (CodeTypeReference baseType in codeClass.BaseTypes)
				{
					if (expectedBasetypes[baseType.BaseType] == null)
					{
						if (baseType.BaseType != "object" && baseType.BaseType != "TObject" && baseType.BaseType != "System.Object")
							inheritenceChanged = true;

					}
					existingBasetypes[baseType.BaseType] = baseType.BaseType;

					if (baseType.BaseType.Equals("ILoopBack"))
						isILoopBackInBaseTypes = true;
				}

				// Each expected base type missing from the class is also a change, except
				// System.Object, which may be implicit in the existing code.
				foreach (string baseType in expectedBasetypes.Values)
				{
					if (existingBasetypes[baseType] == null)
					{
						if (baseType != "System.Object")
							inheritenceChanged = true;
					}
				}

				isRootChanged = (inheritenceChanged && ((isRootClass) || (isILoopBackInBaseTypes)));

				// The list interface is a sibling type in the same namespace, while the list
				// adapter below is a nested type of the class.
				foreach (CodeTypeDeclaration codetype in containingNamespace.Types)
				{
					if (codetype.Name.Equals(EcoListInterfaceToCodeMapping.ListInterfaceName(codeClass.Name)))
						listInterface = codetype;
				}

				foreach (CodeTypeMember codeMember in codeClass.Members)
				{
					if (codeMember is CodeTypeDeclaration && 
						codeMember.Name.Equals(EcoListAdapterToCodeMapping.ListAdapterName(codeClass.Name)))
						listAdapter = codeMember as CodeTypeDeclaration;
				}

				// Sealing is tracked separately because it changes the accessibility of
				// Initialize, Deinitialize, eco_Content and the by-index accessors.
				bool oldIsSealed = ((codeClass.TypeAttributes & TypeAttributes.Sealed) == TypeAttributes.Sealed);
				isSealedChanged = (oldIsSealed != ecoClass.IsSealed);
			}
			else
			{

				// For a class that does not yet exist, the per-language IDE option decides whether
				// Perform creates a separate source file for it.
				if (codeGenerator.Language == TypeDictionary.CSharp)
					isCreateNewFile = IdeOptions.CSharpFilePerClass();
				else if (codeGenerator.Language == TypeDictionary.Delphi)
					isCreateNewFile = IdeOptions.DelphiFilePerClass();
			}

			listInterfaceMapping = new EcoListInterfaceToCodeMapping(ecoClass, this, listInterface, repair);
			listAdapterMapping = new EcoListAdapterToCodeMapping(ecoClass, this, listAdapter, repair);

			// Starts as every id-carrying member; each model feature removes its own id, and
			// whatever is left afterwards is scheduled for deletion.
			Hashtable umlCodeMembers = (Hashtable) codeMembersWithId.Clone();

			foreach (Feature ecoFeature in ecoClass.Feature)
			{
				Attribute attr = ecoFeature as Attribute; 
				if (attr != null)
				{
					CodeMemberProperty codeMember = codeMembersWithId[attr.id] as CodeMemberProperty;
					bool removable = false;

					// Fallback by runtime name for members without an id; a mapping found this way
					// is marked removable.
					if (codeMember == null)
					{
						codeMember = umlCodeMembersWithoutId[attr.RuntimeName] as CodeMemberProperty;
						removable = true;
					}

					EcoAttributeToCodeMapping mapping = new EcoAttributeToCodeMapping(this, attr, codeMember, removable, repair);
					featureMappings.Add(mapping);
					umlCodeMembers.Remove(attr.id);
				}
				else if (ecoFeature is Method)
				{
					Method ecoMethod = (Method)ecoFeature; 
					CodeMemberMethod codeMember = codeMembersWithId[ecoMethod.id] as CodeMemberMethod;
					
					bool removable = false;

					if (codeMember == null)
					{
						// The id-less signature key is the runtime name followed by each
						// parameter's type name, matching the form UniqueMemberName produces.
						string signature = ecoMethod.RuntimeName;
						foreach (Parameter param in ecoMethod.Parameter)
						{
							signature = signature + "," + param.Type.Name;
						}
						codeMember = umlCodeMembersWithoutId[signature] as CodeMemberMethod;
						removable = true;
						// Last resort for methods is a match by name alone, which only succeeds
						// when exactly one id-less method has that name.
						if (codeMember == null)
							codeMember = umlCodeMethodsWithoutIdByName[ecoMethod.RuntimeName] as CodeMemberMethod;
					}

					EcoMethodToCodeMapping mapping = new EcoMethodToCodeMapping(this, ecoMethod, codeMember, removable, repair);
					methodMappings.Add(mapping);
					umlCodeMembers.Remove(ecoMethod.id);
				}
				else if (ecoFeature is Constructor)
				{
					
					Constructor ecoMethod = (Constructor)ecoFeature; 

					CodeConstructor codeMember = codeMembersWithId[ecoMethod.id] as CodeConstructor;
                    
					bool removable = false;
					
					if (codeMember == null)
					{
						// Constructors use the same key scheme with ".ctor" as the name, so a
						// constructor taking one string would be looked up as ".ctor,String" or
						// whatever name the model gives that type.
						string signature = ".ctor";
						foreach (Parameter param in ecoMethod.Parameter)
						{
							signature = signature + "," + param.Type.Name;
						}
						codeMember = umlCodeMembersWithoutId[signature] as CodeConstructor;
						removable = true;
					}

					EcoConstructorToCodeMapping mapping = new EcoConstructorToCodeMapping(this, ecoMethod, codeMember, removable, repair);
					methodMappings.Add(mapping);

					umlCodeMembers.Remove(ecoMethod.id);

				}
			}

			foreach (AssociationEnd association in ecoClass.AssociationEnd) 
			{
				// A binary association has ends at positions 0 and 1, so 1 - index picks the
				// opposite end: index 0 gives 1 and index 1 gives 0. The property generated on
				// this class represents the end the class can navigate to.
				AssociationEnd otherAssociationEnd = association.Association.AssociationEnd[1 - association.Association.AssociationEnd.IndexOf(association)];
				if (otherAssociationEnd.IsNavigable) 
				{
					CodeMemberProperty codeMember = codeMembersWithId[otherAssociationEnd.id] as CodeMemberProperty;
					
					bool removable = false;

					if (codeMember == null)
					{
						codeMember = umlCodeMembersWithoutId[otherAssociationEnd.RuntimeName] as CodeMemberProperty;
						removable = true;
					}

					EcoAssociationEndToCodeMapping mapping = new EcoAssociationEndToCodeMapping(this, otherAssociationEnd, codeMember, removable, codeGenerator, repair);
					featureMappings.Add(mapping);
					umlCodeMembers.Remove(otherAssociationEnd.id);

					// When the association has an association class a link-role mapping is added;
					// otherwise any old link-role member for that end is collected for removal.
					if (association.Association.Class != null)
						featureMappings.Add(new EcoLinkRoleToCodeMapping(mapping, repair));
					else
					{
						if (linkRolesById.Contains(otherAssociationEnd.id))
							oldLinkRolesToDelete.Add(linkRolesById[otherAssociationEnd.id]);
					}
				}
			}

			// A class that is itself an association class gets an inner-link mapping for both ends
			// of its association.
			if (ecoClass.Association != null) 
			{
				featureMappings.Add(new EcoInnerLinkToCodeMapping(this, ecoClass.Association.AssociationEnd[0], repair));
				featureMappings.Add(new EcoInnerLinkToCodeMapping(this, ecoClass.Association.AssociationEnd[1], repair));
			}

			// Sorting fixes the order in which loopback indices are assigned; each loopbacked
			// mapping is then chained to the previous one, and the indices they use are summed.
			// For example, mappings that use 1, 1 and 2 indices give a count of 4.
			featureMappings.Sort(new FeatureComparer());

			int memberCount = 0;

			EcoLoopbackedFeatureToCodeMapping previousMapping = null;

			foreach (EcoFeatureToCodeMapping mapping in featureMappings)
			{
				if (mapping is EcoLoopbackedFeatureToCodeMapping)
				{
					EcoLoopbackedFeatureToCodeMapping lbMapping = mapping as EcoLoopbackedFeatureToCodeMapping; 
					
					lbMapping.PreviousFeatureMapping = previousMapping;

					previousMapping = lbMapping;

					memberCount += lbMapping.LoopbackIndicesUsed();
				}
			}

			this.memberCount = memberCount;

			// Delete mappings are added after the count is taken, so removed members neither
			// consume indices nor take part in the chain.
			foreach (CodeTypeMember codeMember in umlCodeMembers.Values)
			{
				featureMappings.Add(new EcoFeatureDeleteMapping(this, codeMember));
			}

			foreach (EcoFeatureToCodeMapping mapping in featureMappings)
				if (mapping.NeedsReindex)
					isReindex = true;

			// Removing link roles, or inner links from a class that is no longer an association
			// class, shifts indices, so a reindex is forced.
			if (oldLinkRolesToDelete.Count > 0 || (ecoClass.Association == null && innerLinks.Count > 0))
				isReindex = true;


			taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoClass, this, false);

			foreach (Constraint constraint in ecoClass.Constraint)
			{
				// Each model constraint becomes a tag "Name=Body", which is compared as a whole
				// string with the second argument of existing constraint attributes.
				string constraintTag = constraint.Name + "=" + constraint.Body.Body;
				constraintsToAdd[constraintTag] = constraintTag;
			}
            
			if (codeClass != null)
			{
				foreach (CodeAttributeDeclaration attribute in codeClass.CustomAttributes)
				{
					if (attribute.Name == "UmlMetaAttribute" &&
						attribute.Arguments.Count > 1 &&
						CodeGenerator.MakeStringFromExpression(attribute.Arguments[0].Value) == "constraint")
					{
                            
						string constraint = CodeGenerator.MakeStringFromExpression(attribute.Arguments[1].Value);

						// A tag already present is dropped from the add set, except in repair
						// mode, where it is both removed and re-added. A tag present on the class
						// but not in the model is marked for removal.
						if (constraintsToAdd.Contains(constraint) && !repair)
							constraintsToAdd.Remove(constraint);
						else
							constraintsToRemove[constraint] = constraint;
                        
					}
				}
			}

			// In Delphi an association class whose association lives in another unit needs
			// cross-unit handling, detected by comparing the uses namespaces of the two.
			if (codeGenerator.Language == TypeDictionary.Delphi && ecoClass.Association != null)
				useDelphiCrossUnitAssociation = codeGenerator.NamespaceForUses(ecoClass) != codeGenerator.NamespaceForUses(ecoClass.Association);

			associationUmlAttributeMapping = new EcoAssociationUmlAttributeMapping(this, ecoClass.Association, -1, false, repair, useDelphiCrossUnitAssociation); 

			// A Delphi public constructor is regenerated after a root change only when its last
			// statement is a try block holding nothing or just the placeholder comment, meaning no
			// user code was added inside it.
			if (publicConstructor != null && isRootChanged && codeGenerator.Language == TypeDictionary.Delphi)
			{
				if (publicConstructor.Statements.Count > 0)
				{
					CodeTryCatchFinallyStatement lastStatement = publicConstructor.Statements[publicConstructor.Statements.Count - 1] as CodeTryCatchFinallyStatement;
					if (lastStatement != null)
					{
						if (lastStatement.TryStatements.Count == 0 ||
							lastStatement.TryStatements.Count == 1 && lastStatement.TryStatements[0] is CodeCommentStatement)
							isDelphiRewritePublicConstructor = true;
					}
				}
			}

		}

		/// <summary>
		/// Generates a method with a body of the form: if eco_Content is null, get the content
		/// factory service, create content for this object and call LoopbackValid on it. It is
		/// private when the class is sealed and protected otherwise, so subclass constructors can
		/// reach it.
		/// </summary>
		private CodeMemberMethod GenerateInitializeMethod()
		{
			CodeMemberMethod newMethod = new CodeMemberMethod();
			newMethod.Name = "Initialize";

			if (ecoClass.IsSealed)
				newMethod.Attributes = (MemberAttributes) (MemberAttributes.Final | MemberAttributes.Private);
			else
				newMethod.Attributes = (MemberAttributes) (MemberAttributes.Final | MemberAttributes.Family);
            
			newMethod.Parameters.Add(new CodeParameterDeclarationExpression("IEcoServiceProvider", "serviceProvider"));
            
			CodeBinaryOperatorExpression condition = new CodeBinaryOperatorExpression(
				new CodePropertyReferenceExpression(
				new CodeThisReferenceExpression(), "eco_Content"), CodeBinaryOperatorType.IdentityEquality,
				new CodePrimitiveExpression(null));

			CodeMethodInvokeExpression getServiceInvoke = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("serviceProvider"), "GetEcoService",
                new CodeTypeOfExpression("IInternalObjectContentFactory"));

			CodeStatement createFactory = new CodeVariableDeclarationStatement("IInternalObjectContentFactory", "factory", new CodeCastExpression(
				new CodeTypeReference("IInternalObjectContentFactory"), getServiceInvoke));

			CodeAssignStatement createContent = new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"),
				new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("factory"), "CreateContent", new CodeThisReferenceExpression()));

			CodeExpressionStatement assertLoopbackValid = new CodeExpressionStatement(
				new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"), "LoopbackValid"));

			CodeConditionStatement conditionalContentCreate = new CodeConditionStatement(condition, createFactory, createContent, assertLoopbackValid);

			newMethod.Statements.Add(conditionalContentCreate);
			
            return newMethod;
		}

		/// <summary>
		/// Generates the counterpart cleanup: if content exists, the factory's CreateContentFailed
		/// is called with the content and this object, and eco_Content is then set to null. The
		/// public constructor's catch clause calls it.
		/// </summary>
		private CodeMemberMethod GenerateDeInitializeMethod()
		{
			CodeMemberMethod newMethod = new CodeMemberMethod();
			newMethod.Name = "Deinitialize";

			if (ecoClass.IsSealed)
				newMethod.Attributes = (MemberAttributes) (MemberAttributes.Final | MemberAttributes.Private);
			else
				newMethod.Attributes = (MemberAttributes) (MemberAttributes.Final | MemberAttributes.Family);
            
			newMethod.Parameters.Add(new CodeParameterDeclarationExpression("IEcoServiceProvider", "serviceProvider"));

			CodeBinaryOperatorExpression condition = new CodeBinaryOperatorExpression(
				new CodePropertyReferenceExpression(
				new CodeThisReferenceExpression(), "eco_Content"), CodeBinaryOperatorType.IdentityInequality,
				new CodePrimitiveExpression(null));

			CodeMethodInvokeExpression getServiceInvoke = new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("serviceProvider"), "GetEcoService",
				new CodeTypeOfExpression("IInternalObjectContentFactory"));

			CodeStatement createFactory = new CodeVariableDeclarationStatement("IInternalObjectContentFactory", "factory", new CodeCastExpression(
				new CodeTypeReference("IInternalObjectContentFactory"), getServiceInvoke));

			CodeExpressionStatement createContent = new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("factory"), "CreateContentFailed", 
				new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"), new CodeThisReferenceExpression()));

			CodeAssignStatement clearContext = new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"),
				new CodePrimitiveExpression(null));

			CodeConditionStatement conditionalContentDestroy = new CodeConditionStatement(condition, createFactory, createContent, clearContext);

			newMethod.Statements.Add(conditionalContentDestroy);

			return newMethod;
		}

		/// <summary>
		/// Generates the public constructor taking IEcoServiceProvider. A root calls Initialize
		/// itself, while a subclass passes the provider to its base constructor. User code goes in
		/// a try block whose catch calls Deinitialize and rethrows, so a failing constructor undoes
		/// the content creation.
		/// </summary>
		private CodeConstructor GeneratePublicConstructor()
		{
			CodeConstructor constructor = new CodeConstructor();
			constructor.Attributes = MemberAttributes.Public | MemberAttributes.Overloaded;
			constructor.Parameters.Add(new CodeParameterDeclarationExpression("IEcoServiceProvider", "serviceProvider"));

			CodeVariableReferenceExpression serviceArg = new CodeVariableReferenceExpression("serviceProvider");
			
			CodeExpression[] args = new CodeExpression[] { serviceArg };

			if (isRootClass)
				constructor.Statements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "Initialize", args));
			else
				constructor.BaseConstructorArgs.Add(serviceArg);

			CodeStatement[] tryBlock = new CodeStatement[]  
                { new CodeCommentStatement(ModelLayerStringRes.sUserCodeHere) };

			CodeCatchClause catchClause = new CodeCatchClause();
			
			catchClause.Statements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "Deinitialize", args)));
			catchClause.Statements.Add(new CodeThrowExceptionStatement());  

			constructor.Statements.Add(new CodeTryCatchFinallyStatement(tryBlock, new CodeCatchClause[] { catchClause }));

			return constructor;
		}

		/// <summary>
		/// Applies the changes found by the constructor. The order matters: the class and its
		/// loopback struct must exist before the index constants, constructors and accessors are
		/// placed relative to them, and the child mappings run last so they see the final class
		/// shape.
		/// </summary>
		public override void Perform()
		{
			if (isCreateNewFile)
			{
				Eco.Ide.IIdeProject ideProject = codeGenerator.model.IdeProject;
				
				string defaultNamespace = ideProject.DefaultNamespace;
				string fileName = codeGenerator.MakeFileName(ecoClass.RuntimeName);

				// A new source file is added to the IDE project, registered for generation and
				// linked to this class's element id; its first namespace, or a new default one,
				// receives the class.
				IIdeFile ideFile = NewSourceUtils.AddNewSourceFileWithDefaultContents(ideProject, 
					fileName, defaultNamespace);

				CodeCompileUnit ccUnit = codeGenerator.AddToGeneration(ideFile);

				codeGenerator.AddModuleByElementId(ideFile, ecoClass.id);

				if (ccUnit.Namespaces.Count > 0)
					containingNamespace = ccUnit.Namespaces[0];
				else
				{
					containingNamespace = new CodeNamespace(defaultNamespace);
					ccUnit.Namespaces.Add(containingNamespace);
				}
			}

			if (containingNamespace == null)
				containingNamespace = packageMapping.owningNamespace;

			if (isCreate)
			{
				codeClass = new CodeTypeDeclaration(ecoClass.RuntimeName);
				containingNamespace.Types.Add(codeClass);
				codeClass.IsClass = true;
				codeClass.TypeAttributes = newClassAttributes;
				codeClass.UserData["PreserveOrder"] = true; // Keep order anyway

				// When no file of its own was created, the class is registered under the module of
				// its owning package.
				if (!isCreateNewFile)
					codeGenerator.AddModuleByElementId(codeGenerator.GetModuleByElementId(ecoClass.Package_.id), ecoClass.id);

				codeGenerator.namespaceNameByElementId[ecoClass.id] = containingNamespace.Name;
			}

			codeGenerator.EnsureUses(containingNamespace, "System.Collections.Generic");

			CodeAttributeDeclaration backupUmlElementAttribute = umlElementAttribute;

			// With forceId, automatic attributes on every member are cleared and a fresh
			// UmlElement attribute replaces the old one, so all ids are written again.
			if (forceId)
			{
				umlElementAttribute = null;
				foreach (CodeTypeMember typeMember in codeClass.Members)
					CodeGenerator.CleanEcoAutoAttributes(typeMember.CustomAttributes);
			}
			if (umlElementAttribute == null)
			{
				umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
				CodeGenerator.AddReplaceCustomAttribute(codeClass.CustomAttributes, backupUmlElementAttribute, umlElementAttribute);
			}

			// The class id is written to the UmlElement attribute only when it may be missing or
			// stale: forced, newly created or repairing.
			if (forceId || isCreate || repair)
				CodeMappingSupport.AddReplaceAttributeArgument(umlElementAttribute.Arguments,
					new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoClass.id)));

			if (isClassAttributesChanged || repair)
				codeClass.TypeAttributes = newClassAttributes;
			
			if (isCreate)
			{
				codeClass.Members.Add(CodeMappingSupport.CreateStartRegion(codeGenerator.Language, "ECO generated code"));
				// A new class begins with the start-region member at index 0, so internal members
				// are inserted at index 1, just inside the region.
				firstInternalMemberIndex = 0;
			}

			// The loopback struct is kept only if it exists under its current name and nothing
			// affecting indices or inheritance changed; otherwise it is rebuilt empty and both
			// constants are recreated below.
			if (!(loopbackIndicesStruct != null && !eco_LoopbackIndicesRenamed && !repair &&  
				!isReindex && !inheritenceChanged))
			{
				CodeTypeDeclaration oldLoopbackIndicesStruct = loopbackIndicesStruct;
				loopbackIndicesStruct = new CodeTypeDeclaration("Eco_LoopbackIndices");

				if (oldLoopbackIndicesStruct != null)
					loopbackIndicesStruct.UserData["FullReplacement"] = true;

				if (codeGenerator.Language == TypeDictionary.CSharp)
					loopbackIndicesStruct.IsStruct = true;

				MemberAttributes memberAttributes = MemberAttributes.Public;
				// In C# a subclass's nested Eco_LoopbackIndices hides the one inherited from its
				// base, so it gets the new modifier.
				if (!isRootClass && (codeGenerator.Language == TypeDictionary.CSharp))
					memberAttributes |= MemberAttributes.New;

				loopbackIndicesStruct.Attributes = memberAttributes;
				loopbackIndicesStruct.TypeAttributes = TypeAttributes.NestedPublic;

				InsertReplaceInternalMember(oldLoopbackIndicesStruct, loopbackIndicesStruct);

				firstMemberField = null;
				memberCountField = null;

				// The anchor moves to the new struct's position so later internal members are
				// placed right after it.
				firstInternalMemberIndex = codeClass.Members.IndexOf(loopbackIndicesStruct);
			}

			if (!(firstMemberField != null && !repair && !firstMemberFieldRename))
			{
				CodeMemberField oldFirstMemberField = firstMemberField;
				firstMemberField = new CodeMemberField();
				firstMemberField.Name = "Eco_FirstMember";
				firstMemberField.Attributes = MemberAttributes.Public | MemberAttributes.Const;
				firstMemberField.Type = new CodeTypeReference(typeof(int));

				codeGenerator.AddReplaceMember(loopbackIndicesStruct.Members, oldFirstMemberField, firstMemberField);
			}

			// A root's first index is 0; a subclass continues from its superclass's
			// Eco_MemberCount, qualified with the namespace in C#. For example, a base with 3
			// indexed members has first 0 and count 3, so its subclass starts at 3.
			if (inheritenceChanged || isCreate || firstMemberField.InitExpression == null || repair)
			{
				if (isRootClass)
					firstMemberField.InitExpression = new CodePrimitiveExpression(0);
				else
				{
					string firstIndicesParent = ecoClass.Superclass.RuntimeName + ".Eco_LoopbackIndices";
					if (codeGenerator.Language == TypeDictionary.CSharp)
						firstIndicesParent = codeGenerator.NamespaceForQualifying(ecoClass.Superclass) + "." + firstIndicesParent;
					CodeTypeReferenceExpression typeRef = new CodeTypeReferenceExpression(firstIndicesParent);

					firstMemberField.InitExpression = new CodeFieldReferenceExpression(typeRef, "Eco_MemberCount");					
				}
			}
			
			if (!(memberCountField != null && !isReindex && !repair && !memberCountFieldRename))
			{
				CodeMemberField oldMembercountField = memberCountField;
				memberCountField = new CodeMemberField();
				memberCountField.Name = "Eco_MemberCount";
				memberCountField.Attributes = MemberAttributes.Public | MemberAttributes.Const;
				memberCountField.Type = new CodeTypeReference(typeof(int));

				codeGenerator.AddReplaceMember(loopbackIndicesStruct.Members, oldMembercountField, memberCountField);
			}
			// Eco_MemberCount is written as Eco_FirstMember + memberCount. In the example above, a
			// subclass adding 2 indexed members gets 3 + 2 = 5, which its own subclasses then
			// start from.
			if (!(!isCreate && (memberCountField.InitExpression != null) && !isReindex && !isRename && !repair))
			{
				CodeExpression firstMemberExpression = new CodeFieldReferenceExpression(null, "Eco_FirstMember");
				memberCountField.InitExpression = new CodeBinaryOperatorExpression(firstMemberExpression,
					CodeBinaryOperatorType.Add, new CodePrimitiveExpression(memberCount));
			}

			if (isRename || repair)
			{
				codeClass.Name = ecoClass.RuntimeName;
				if (newUnitName != null)
					containingNamespace.Name = newUnitName;
			}

			// Base types are rebuilt with the base class first and the remaining expected types
			// after it. Removing the base class from the set keeps it from being added twice.
			if (inheritenceChanged || repair)
			{
				codeClass.BaseTypes.Clear();
				if (expectedBaseClass != null)
				{
					codeClass.BaseTypes.Add(new CodeTypeReference(expectedBaseClass));
					if (expectedBasetypes.Contains(expectedBaseClass))
						expectedBasetypes.Remove(expectedBaseClass);
				}
              					
				foreach	(string baseType in expectedBasetypes.Values)
				{
					codeClass.BaseTypes.Add(new CodeTypeReference(baseType));
				}

				if (ecoClass.Superclass != null)
					codeGenerator.EnsureUses(containingNamespace, codeGenerator.NamespaceForUses(ecoClass.Superclass));
			}
      
			// The IContent constructor is created when absent or on repair; its body is filled in
			// further down.
			if (internalConstructor == null || repair)
			{
				CodeConstructor oldEcoSpaceConstructor = internalConstructor;
				internalConstructor = new CodeConstructor();
				internalConstructor.Parameters.Add(new CodeParameterDeclarationExpression("IContent", "content"));
				internalConstructor.Attributes = (MemberAttributes.Public | MemberAttributes.Overloaded);
				if (!repair)
					internalConstructor.Comments.Add(new CodeCommentStatement("<summary>For Framework Internal use only</summary>", true));
				InsertReplaceInternalMember(oldEcoSpaceConstructor, internalConstructor);
			}

			// Only a Delphi root gets a parameterless constructor, and its body just throws; a
			// Delphi subclass has any such constructor removed.
			if ((codeGenerator.Language == TypeDictionary.Delphi && ecoClass.Superclass == null) && 
				(internalConstructorNoParams == null || repair))
			{
				CodeConstructor oldInternalConstructor = internalConstructorNoParams;
				internalConstructorNoParams = new CodeConstructor();
				internalConstructorNoParams.Statements.Add(new CodeThrowExceptionStatement(
					new CodeObjectCreateExpression(new CodeTypeReference(typeof(InvalidOperationException)), 
					new CodePrimitiveExpression("Constructor requires an IEcoServiceProvider."))));
				internalConstructorNoParams.Attributes = (MemberAttributes.Public | MemberAttributes.Overloaded);
				if (!repair)
					internalConstructorNoParams.Comments.Add(new CodeCommentStatement("<summary>This constructor will always throw an exception</summary>", true));
				InsertReplaceInternalMember(oldInternalConstructor, internalConstructorNoParams);
			}
			else
			{
				if (codeGenerator.Language == TypeDictionary.Delphi && internalConstructorNoParams != null && ecoClass.Superclass != null)
				{
					codeClass.Members.Remove(internalConstructorNoParams);
				}
			}

			// Initialize and Deinitialize live only on the root, where they are regenerated when
			// missing, when sealing changes or on repair; subclasses have them removed because
			// they inherit them.
			if (isRootChanged || isCreate || isSealedChanged || repair)
			{
				if (isRootClass)
				{
					if (initializeMethod == null || isSealedChanged || repair)
					{
						CodeMemberMethod oldInitializeMethod = initializeMethod;
						initializeMethod = GenerateInitializeMethod();
						InsertReplaceInternalMember(oldInitializeMethod, initializeMethod);
					}
					if (deinitializeMethod == null || isSealedChanged || repair)
					{
						CodeMemberMethod oldDeinitializeMethod = deinitializeMethod;
						deinitializeMethod = GenerateDeInitializeMethod();
						InsertReplaceInternalMember(oldDeinitializeMethod, deinitializeMethod);
					}
				}
				else
				{
					if (initializeMethod != null)
						codeClass.Members.Remove(initializeMethod);

					if (deinitializeMethod != null)
						codeClass.Members.Remove(deinitializeMethod);
				}
			}

			// A root's IContent constructor stores the content and calls AssertLoopbackUnassigned
			// on it, while a subclass passes the content on to its base constructor instead.
			if (isRootChanged || isCreate || isUpgradeInternalConstructor || repair)
			{
				if (isRootClass)
				{
					internalConstructor.Statements.Clear();
					internalConstructor.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"),
						new CodeVariableReferenceExpression("content")));
					internalConstructor.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("content"), "AssertLoopbackUnassigned"));
					internalConstructor.BaseConstructorArgs.Clear();
				}
				else
				{
					internalConstructor.Statements.Clear();
					internalConstructor.BaseConstructorArgs.Clear();
					internalConstructor.BaseConstructorArgs.Add(new CodeArgumentReferenceExpression("content"));
				}
			}

			// Subclasses override the by-index accessors. A sealed root marks them Final, and an
			// unsealed root uses no modifier, which CodeDom emits as virtual.
			MemberAttributes indexMemberAttributes = MemberAttributes.Override;
			if (isRootClass)
			{
				if (ecoClass.IsSealed)
					indexMemberAttributes = MemberAttributes.Final;
				else
					indexMemberAttributes = 0;
			}

			CodeMemberMethod oldGetByIndexMethod = getByIndexMethod;
			CodeMemberMethod oldSetByIndexMethod = setByIndexMethod;

			// Dropping the references makes the code below build fresh accessor methods, while the
			// old ones remain available for replacement.
			if (isReindex || isRename || isRootChanged || isSealedChanged || repair)
			{
				getByIndexMethod = null;
				setByIndexMethod = null;
			}

			if (isCreate || isReindex || isRename || isRootChanged || isSealedChanged || repair)
			{
				bool hasItems = false;
   
				// Indentation for the snippet text: 12, 16 and 20 spaces in C#, and 2, 4 and 6 in
				// Delphi.
				string tab1 = "            ";
				string tab2 = "                ";
				string tab3 = "                    ";

				if (codeGenerator.Language == TypeDictionary.Delphi)
				{
					tab1 = "  ";
					tab2 = "    ";
					tab3 = "      ";
				}

				StringBuilder sb = new StringBuilder();

				// In C# the getter becomes a switch on index with one case per indexed attribute
				// or navigable association end that has an internal property. The default case
				// throws at the root and defers to the base getter in a subclass.
				if (codeGenerator.Language == TypeDictionary.CSharp)
				{
					sb.AppendFormat("switch(index)\r\n");
					sb.Append(tab1 + "{");
					sb.AppendFormat("\r\n");

					foreach (EcoFeatureToCodeMapping mapping in featureMappings)
					{
						if (mapping is EcoAttributeToCodeMapping)
						{
							EcoAttributeToCodeMapping aMapping = (EcoAttributeToCodeMapping) mapping;
							if (aMapping.hasInternalProperty)
							{
								sb.AppendFormat(tab2 + "case {0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
									aMapping.getLoopbackIndexFieldName(aMapping.ecoAttribute.RuntimeName));
								sb.AppendFormat(tab3 + "  return this.{0};\r\n", aMapping.ecoAttribute.RuntimeName);
								hasItems = true;
							}
						}
						else if (mapping is EcoAssociationEndToCodeMapping)
						{
							EcoAssociationEndToCodeMapping aMapping = (EcoAssociationEndToCodeMapping) mapping;
							if (aMapping.ecoAssociationEnd.IsNavigable && aMapping.hasInternalProperty)
							{
								sb.AppendFormat(tab2 + "case {0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
									aMapping.getLoopbackIndexFieldName(aMapping.NewName()));
								sb.AppendFormat(tab3 + "  return this.{0};\r\n", aMapping.ecoAssociationEnd.RuntimeName);
								hasItems = true;

							}
						}
					}
					
					sb.AppendFormat(tab2 + "default:\r\n");
					if (isRootClass)
					{
						sb.AppendFormat(tab3 + "throw new System.IndexOutOfRangeException();\r\n");
					}
					else
					{
						sb.AppendFormat(tab3 + "return base.get_MemberByIndex(index);\r\n");
					}
					sb.Append(tab1 + "}");
					sb.AppendFormat("\r\n");
				}
				else if (codeGenerator.Language == TypeDictionary.Delphi)
				{
					// A Delphi class with no feature mappings and no association gets a single
					// statement, throwing at the root or deferring to the inherited getter,
					// instead of a case block.
					if (featureMappings.Count == 0 && ecoClass.Association == null)
					{
						if (isRootClass)
						{
							sb.AppendFormat("raise System.IndexOutOfRangeException.Create();");
						}
						else
						{
							sb.AppendFormat("result := inherited get_MemberByIndex(index);");
						}
					}
					else
					{
						sb.AppendFormat("case index of\r\n");

						foreach (EcoFeatureToCodeMapping mapping in featureMappings)
						{
							if (mapping is EcoAttributeToCodeMapping)
							{
								EcoAttributeToCodeMapping aMapping = (EcoAttributeToCodeMapping) mapping;
								if (aMapping.hasInternalProperty)
								{
									sb.AppendFormat(tab2 + "{0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
										aMapping.getLoopbackIndexFieldName(aMapping.NewName()));		
									string attributeName = aMapping.ecoAttribute.RuntimeName;
									sb.AppendFormat(tab3 + "  result := System.Object(self.{0});\r\n", attributeName);
									hasItems = true;
								}
							}
							else if (mapping is EcoAssociationEndToCodeMapping)
							{
								EcoAssociationEndToCodeMapping aMapping = (EcoAssociationEndToCodeMapping) mapping;
								if (aMapping.ecoAssociationEnd.IsNavigable && aMapping.hasInternalProperty)
								{
									sb.AppendFormat(tab2 + "{0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
										aMapping.getLoopbackIndexFieldName(aMapping.NewName()));
									sb.AppendFormat(tab3 + "  result := self.{0};\r\n", aMapping.ecoAssociationEnd.RuntimeName);
									hasItems = true;
								}
							}
						}
						
						sb.AppendFormat(tab2 + "else\r\n");
						if (isRootClass)
						{
							sb.AppendFormat(tab2 + "  raise System.IndexOutOfRangeException.Create();\r\n");
						}
						else
						{
							sb.AppendFormat(tab2 + "  result := inherited get_MemberByIndex(index);\r\n");
						}
						sb.Append(tab1 + "end;");
					}
				}

				// The getter is kept when it has cases, or in a subclass where it must still
				// forward to the base; a root with nothing indexed has it removed.
				if (hasItems || !isRootClass)
				{
					if (getByIndexMethod == null)
					{
						getByIndexMethod = CodeMappingSupport.CreateMethod("get_MemberByIndex", (MemberAttributes)(MemberAttributes.Public | indexMemberAttributes), 
							typeof(System.Object));
						
						getByIndexMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "index"));
						
						InsertReplaceInternalMember(oldGetByIndexMethod, getByIndexMethod);
					}
					else
					{
						getByIndexMethod.Statements.Clear();
					}
	
					// The snippet is used when there are items or when the class is a subclass,
					// so it forwards to the base. Otherwise the method body is a plain throw.
					if (hasItems || !isRootClass)
						getByIndexMethod.Statements.Add(new CodeSnippetStatement(sb.ToString()));
					else
						getByIndexMethod.Statements.Add(new CodeThrowExceptionStatement(
							new CodeObjectCreateExpression(
							new CodeTypeReference(typeof(IndexOutOfRangeException)))));
				}
				else
				{
					if (oldGetByIndexMethod != null)
						codeClass.Members.Remove(oldGetByIndexMethod);
				}
			

				bool hasWritable = false;
				
				sb = new StringBuilder();
				// The C# setter mirrors the getter but only for settable members; each case casts
				// value to the member type and breaks, and the default throws or calls the base
				// setter.
				if (codeGenerator.Language == TypeDictionary.CSharp)
				{
					sb.AppendFormat("switch(index)\r\n");
					sb.Append(tab1 + "{");
					sb.AppendFormat("\r\n");

					foreach (EcoFeatureToCodeMapping mapping in featureMappings)
					{
						if (mapping is EcoAttributeToCodeMapping)
						{
							EcoAttributeToCodeMapping aMapping = (EcoAttributeToCodeMapping) mapping;
							if (aMapping.IsSettable && aMapping.hasInternalProperty)
							{
								sb.AppendFormat(tab2 + "case {0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
									aMapping.getLoopbackIndexFieldName(aMapping.NewName()));
								sb.AppendFormat(tab3 + "this.{0} = ({1})value;\r\n", aMapping.ecoAttribute.RuntimeName, aMapping.attributeType);
								sb.AppendFormat(tab3 + "break;\r\n");
								hasWritable = true;
							}
						}
						else if (mapping is EcoAssociationEndToCodeMapping)
						{
							EcoAssociationEndToCodeMapping aMapping = (EcoAssociationEndToCodeMapping) mapping;
							if (aMapping.isSettable && aMapping.hasInternalProperty)
							{
								sb.AppendFormat(tab2 + "case {0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
									aMapping.getLoopbackIndexFieldName(aMapping.NewName()));
								sb.AppendFormat(tab3 + "this.{0} = ({1})value;\r\n", aMapping.ecoAssociationEnd.RuntimeName, aMapping.EffectiveTypeOfOtherEnd);
								sb.AppendFormat(tab3 + "break;\r\n");
								hasWritable = true;
							}
						}
					}
					
					sb.AppendFormat(tab2 + "default:\r\n");
					if (isRootClass)
					{
						sb.AppendFormat(tab3 + "throw new System.IndexOutOfRangeException();\r\n");
					}
					else
					{
						sb.AppendFormat(tab3 + "base.set_MemberByIndex(index, value);\r\n");
						sb.AppendFormat(tab3 + "break;\r\n");
					}
					sb.Append(tab1 + "}");
					sb.AppendFormat("\r\n");
				} 
				else if (codeGenerator.Language == TypeDictionary.Delphi)
				{
					// Despite its name the flag becomes true as soon as any mapping is settable,
					// and only then is the Delphi case block built; otherwise a single throw or
					// inherited call is emitted.
					bool noIndexers = false;

					foreach (EcoFeatureToCodeMapping mapping in featureMappings)
					{
						if (mapping.IsSettable)
						{
							noIndexers = true;
							break;
						}
					}

					if (!noIndexers)
					{
						if (isRootClass)
						{
							sb.AppendFormat("raise System.IndexOutOfRangeException.Create();");
						}
						else
						{
							sb.AppendFormat("inherited set_MemberByIndex(index, value);");
						}
					}
					else
					{
						sb.AppendFormat("case index of\r\n");

						foreach (EcoFeatureToCodeMapping mapping in featureMappings)
						{
							if (mapping is EcoAttributeToCodeMapping)
							{
								EcoAttributeToCodeMapping aMapping = (EcoAttributeToCodeMapping) mapping;
								if (aMapping.IsSettable && aMapping.hasInternalProperty)
								{
									sb.AppendFormat(tab2 + "{0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
										aMapping.getLoopbackIndexFieldName(aMapping.ecoAttribute.RuntimeName));
									sb.AppendFormat(tab3 + "self.{0} := {1}(value);\r\n", aMapping.ecoAttribute.RuntimeName, aMapping.ecoAttribute.AttributeType);
									hasWritable = true;
								}
							}
							else if (mapping is EcoAssociationEndToCodeMapping)
							{
								EcoAssociationEndToCodeMapping aMapping = (EcoAssociationEndToCodeMapping) mapping;
								if (aMapping.isSettable && aMapping.hasInternalProperty)
								{
									sb.AppendFormat(tab2 + "{0}.{1}:\r\n", Eco.ModelLayer.CodeMappingSupport.Eco_LoopbackIndicesClassName,
										aMapping.getLoopbackIndexFieldName(aMapping.NewName()));  
									sb.AppendFormat(tab3 + "self.{0} := {1}(value);\r\n", aMapping.ecoAssociationEnd.RuntimeName, aMapping.EffectiveCastTypeOfOtherEnd);
									hasWritable = true;
								}
							}
						}
						
						sb.AppendFormat(tab2 + "else\r\n");
						if (isRootClass)
						{
							sb.AppendFormat(tab3 + "raise System.IndexOutOfRangeException.Create();\r\n");
						}
						else
						{
							sb.AppendFormat(tab3 + "inherited set_MemberByIndex(index, value);\r\n");
						}
						sb.Append(tab1 + "end;");
					}
				}

				// The setter follows the same rule as the getter: kept when something is writable
				// or the class is a subclass, and removed from a root with nothing writable.
				if (hasWritable || !isRootClass)
				{
					if (setByIndexMethod == null)
					{
						setByIndexMethod = CodeMappingSupport.CreateMethod("set_MemberByIndex", (MemberAttributes)(MemberAttributes.Public | indexMemberAttributes));
						
						setByIndexMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(int), "index"));
						setByIndexMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "value"));
						InsertReplaceInternalMember(oldSetByIndexMethod, setByIndexMethod);
					}

					// The body is always cleared before the snippet is added, so a reused setter
					// does not keep earlier statements.
					setByIndexMethod.Statements.Clear();

					if (hasWritable || !isRootClass)
						setByIndexMethod.Statements.Add(new CodeSnippetStatement(sb.ToString()));
					else
						setByIndexMethod.Statements.Add(new CodeThrowExceptionStatement(
							new CodeObjectCreateExpression(
							new CodeTypeReference(typeof(IndexOutOfRangeException)))));
				}
				else
				{
					if (oldSetByIndexMethod != null)
						codeClass.Members.Remove(oldSetByIndexMethod);
				}

			}
			// Only the root carries the content field and both AsIObject methods, the public one
			// and the explicit IObjectProvider implementation, each delegating to eco_Content;
			// subclasses have them removed because they inherit them.
			if (isRootClass)
			{
				if (asIObjectMethod == null || repair)
				{
					CodeMemberMethod oldAsIObject = asIObjectMethod;
					asIObjectMethod = CodeMappingSupport.CreateMethod("AsIObject", MemberAttributes.Public | MemberAttributes.Final, "IObjectInstance");
			
					asIObjectMethod.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"), "AsIObject")));
					
					InsertReplaceInternalMember(oldAsIObject, asIObjectMethod);
				}

				if (asIObjectImpl == null || repair)
				{
					CodeMemberMethod oldAsIObjectImpl = asIObjectImpl;
					asIObjectImpl = CodeMappingSupport.CreateMethod("AsIObject", MemberAttributes.Final | MemberAttributes.Private, "IObject");
					
					asIObjectImpl.PrivateImplementationType= new CodeTypeReference("IObjectProvider");
					asIObjectImpl.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "eco_Content"), "AsIObject")));
					
					InsertReplaceInternalMember(oldAsIObjectImpl, asIObjectImpl);
				}

				// eco_Content is private for a sealed class and protected otherwise, and is
				// recreated when sealing changes so its accessibility follows.
				if (eco_ContentField == null || eco_ContentRenamed || isSealedChanged || repair)
				{
					CodeMemberField backupEco_ContentField = eco_ContentField;
					eco_ContentField = new CodeMemberField();
					eco_ContentField.Name = "eco_Content";

					if (ecoClass.IsSealed)
						eco_ContentField.Attributes = MemberAttributes.Private;
					else
						eco_ContentField.Attributes = MemberAttributes.Family;
                  

					eco_ContentField.Type = new CodeTypeReference("IContent");

					InsertReplaceInternalMember(backupEco_ContentField, eco_ContentField);
				}
			}
			else
			{
				if (asIObjectMethod != null)
					codeClass.Members.Remove(asIObjectMethod);

				if (asIObjectImpl != null)
					codeClass.Members.Remove(asIObjectImpl);

				if (eco_ContentField != null)
					codeClass.Members.Remove(eco_ContentField);
			}

			// The end-region marker is appended only for a new class, after all generated members
			// have been added.
			if (isCreate)
			{
				codeClass.Members.Add(CodeMappingSupport.CreateEndRegion(codeGenerator.Language, "ECO generated code"));
			}

			// A public constructor is added only when none exists or the Delphi placeholder
			// rewrite applies, so a user-edited constructor is otherwise left alone.
			if (publicConstructor == null || isDelphiRewritePublicConstructor)
			{
				CodeConstructor oldPublicConstructor = publicConstructor;
				publicConstructor = GeneratePublicConstructor();

				codeGenerator.AddReplaceMember(codeClass.Members, oldPublicConstructor, publicConstructor);
			}

			// After a root change only the base constructor arguments are corrected: cleared for a
			// root, and set to forward serviceProvider for a subclass.
			if (isRootChanged)
			{
				publicConstructor.BaseConstructorArgs.Clear();
				if (!isRootClass)
					publicConstructor.BaseConstructorArgs.Add(new CodeArgumentReferenceExpression("serviceProvider"));
			}

			// Walking backwards lets attributes be removed by index without skipping the one that
			// follows each removal.
			for (int idx = codeClass.CustomAttributes.Count - 1; idx >= 0; --idx)
			{
				CodeAttributeDeclaration attribute = (CodeAttributeDeclaration) codeClass.CustomAttributes[idx];
				if (attribute.Name == "UmlMetaAttribute" &&
					attribute.Arguments.Count > 1 &&
					CodeGenerator.MakeStringFromExpression(attribute.Arguments[0].Value) == "constraint")
				{
					string constraint = CodeGenerator.MakeStringFromExpression(attribute.Arguments[1].Value);

					if (constraintsToRemove.Contains(constraint))
						codeClass.CustomAttributes.Remove(attribute);
				}
			}

			foreach (string constraintTags in constraintsToAdd.Values)
			{
				CodeAttributeDeclaration attribute = new CodeAttributeDeclaration("UmlMetaAttribute");
				attribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("constraint")));
				attribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(constraintTags)));

				codeClass.CustomAttributes.Add(attribute);
			}

			// Child mappings run after the class structure is final, starting with the association
			// attribute, then features, methods and tagged values, then the list adapter and list
			// interface.
			associationUmlAttributeMapping.Perform();

			foreach (EcoFeatureToCodeMapping mapping in featureMappings)
				mapping.Perform();

			foreach (EcoBehavioralFeatureToCodeMapping mapping in methodMappings)
				mapping.Perform();

			taggedValueMapping.Perform();

			if (listAdapterMapping != null)
			{
				listAdapterMapping.Perform();
			}

			if (listInterfaceMapping != null)
			{
				listInterfaceMapping.Perform();
			}

			// Members that older generated code used are removed at the end, once their
			// replacements have been placed.
			if (legacyListInterface != null)
				codeClass.Members.Remove(legacyListInterface);

			if (legacyFirstMemberField != null)
				codeClass.Members.Remove(legacyFirstMemberField);

			if (legacyMemberCountField != null)
				codeClass.Members.Remove(legacyMemberCountField);

			if (ecoClass.Association == null)
			{
				foreach (CodeTypeMember member in innerLinks)
				{
					codeClass.Members.Remove(member);
				}
			}

			// A positional first argument on the UmlElement attribute is dropped, leaving only
			// named arguments such as Id.
			if (umlElementAttribute.Arguments.Count > 0)
				if (umlElementAttribute.Arguments[0].Name.Length == 0)
					umlElementAttribute.Arguments.RemoveAt(0);
					
			// Link-role members collected in the constructor for associations that lost their
			// association class are removed last.
			foreach (CodeTypeMember member in oldLinkRolesToDelete)
			{
				codeClass.Members.Remove(member);
			}

		}
	}
}
