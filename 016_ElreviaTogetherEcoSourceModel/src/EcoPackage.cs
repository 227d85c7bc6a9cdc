using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.SCI;

namespace Elrevia.Together.EcoSourceModel
{
	/// <summary>
	/// A package is a class in source marked as a package; it keeps lists of its subpackages,
	/// classes and associations and rebuilds them from that source on reload.
	/// </summary>
	public class EcoPackage : EcoElement	
	{
		EcoPackage packageOwner;
		EcoModel model;

		/// <summary>
		/// Create and fill in a new package object and register it.
		/// model and packageOwner may not both be null.
		/// </summary>
		void fill(SciClass element, EcoModel Model, EcoPackage package)
		{
			packageOwner = package;
			model = Model;

			// The package goes into the model cache before its children are loaded, so that
			// lookups such as EcoPackageFromScisPackage made while loading can already find it.
			Model.AddPackageToCache(this);

			CodeTypeDeclaration decl = DomHelper.GetDeclarationOf(element, Model.Project);
			SciHelper.ReadAutoTaggedValues(decl.CustomAttributes, TaggedValues);

			this.InternalSetStereotype(SciHelper.GetStringFromAttribute("stereotype", decl.CustomAttributes, ""));

			// The code generation version attribute is added only when missing, so that filling
			// the same package again never writes a second copy.
			bool codeGenVersionExists = false;
			foreach(CodeAttributeDeclaration att in decl.CustomAttributes) 
			{
				if (att.Name == "EcoCodeGenVersion")
				{
					codeGenVersionExists = true;
					break;
				}
			}

			//Add the CodeGen version
			if (!codeGenVersionExists) 
			{
				DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);

				CodeAttributeDeclaration dec = new CodeAttributeDeclaration("EcoCodeGenVersion"); 
				dec.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("1.0")));
				dh.GetMainClass().CustomAttributes.Add(dec);

				// Saving here rewrites the package source, and it happens before ReloadAll reads
				// that source again.
				dh.Save();
			}

			// changes is null here because a freshly built package reports itself as new; its
			// children are not listed separately.
			this.ReloadAll(null);
		}

		ArrayList associations = new ArrayList();
		ArrayList classes = new ArrayList();

		ArrayList packages = new ArrayList();

		public EcoPackage(SciElement el, EcoModel Model) : base(el)
		{
			fill((SciClass)el, Model, null);		
		}

		public EcoPackage(SciElement el, EcoPackage package) : base(el)
		{
			fill((SciClass)el, package.Model, package);
		}	

		/// <summary>
		/// This method must be called when we are sure that all the classes defined in
		/// this package are already created.
		/// </summary>
		public void ReloadAssociations()
		{
			// This package's own lists are rebuilt from the source and then the children are
			// refreshed, which is why every class has to exist before this is called.
			this.ReloadAssociations(null);
			this.Refresh(null);
		}

		protected override string UmlElementType 
		{
			get
			{
				return "Package";
			}
		}

		/// <summary>
		/// The package containing this package, or null if it is on top level
		/// </summary>
		public EcoPackage Owner 
		{
			get
			{
				return packageOwner;
			}
		}

		internal void SetOwner(EcoPackage newOwner) 
		{
			packageOwner = newOwner;
		}	

		/// <summary>
		/// The model owning this package
		/// </summary>
		public override EcoModel Model 
		{
			get
			{
				return model;
			}
		}

		public SciElement SciElement
		{
			get { return this.GetSciElement(); }
		}

		/// <summary>
		/// A property of the package class marked UmlElement(moniker): it backs an element that
		/// owns no code of its own (a standalone association, a non-navigable end).
		/// </summary>
		internal SciCompoundMember CreateCompoundMember(string name, string moniker)
		{
			DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);
			CodeMemberProperty prop = new CodeMemberProperty();
			prop.Name = name;
			prop.Type = new CodeTypeReference("System.Object");
			prop.Attributes = MemberAttributes.Private | MemberAttributes.Final;
			CodeAttributeDeclaration att = new CodeAttributeDeclaration("UmlElement");
			if (moniker != null && moniker != "")
				att.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(moniker)));
			prop.CustomAttributes.Add(att);
			prop.GetStatements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(null)));
			dh.GetMainClass().Members.Add(prop);
			dh.Save();

			foreach (SciObject obj in this.GetScisPackage().Members)
			{
				if (obj is SciCompoundMember && obj.Name == name)
					return (SciCompoundMember)obj;
			}
			throw new Exception("Internal: Unable to locate a member with the name " + name);
		}

		/// <summary>
		/// "Class_1", "Class_2", ...: the first name that neither a child of the package nor a
		/// class in the package's namespace uses.
		/// </summary>
		internal string GetClassNameForNewClass(string baseName)
		{
			Hashtable reserved = GetAllOccupiedNames();
			SciNamespace ns = this.GetScisPackage().ContainingNamespace;
			if (ns != null)
				foreach (SciClass cl in ns.Classes)
					reserved[cl.Name] = cl;
			foreach (SciClass cl in this.GetScisPackage().Classes)
				reserved[cl.Name] = cl;

			int cnt = 1;
			string name = baseName + "_" + cnt;
			while (reserved[name] != null)
			{
				cnt++;
				name = baseName + "_" + cnt;
			}
			return name;
		}

		/// <summary>The package's meta attribute follows the class's new name.</summary>
		internal void ClassRenamed(EcoClass element, string oldname)
		{
			ResolveMetaAttribute(element, oldname);
		}

		/// <summary>The class leaves the package and its meta attributes.</summary>
		internal void ClassDeleted(EcoClass element)
		{
			classes.Remove(element);
			RemoveMetaAttributeOfClass(element);
		}

		internal SciClass GetScisPackage()
		{			
			return (SciClass)this.GetSciElement();			
		}

		/// <summary>
		/// look recursively in all namespaces contained in e to find the class with the specified name
		/// </summary>
		/// <param name="name"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		private SciClass FindClassWithName(string name, SciNamespace e)
		{
			foreach (SciClass cl in e.Classes)		
			{
				if (cl.Name == name)
				{
					return cl;
				}
			}
			foreach(SciNamespace ns in e.Namespaces)
			{
				SciClass result = FindClassWithName(name, ns);
				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Rebuilds the package, class and association lists from the source while reusing existing
		/// objects, so that the identity of unchanged children is kept. Objects created here are
		/// added to changes when it is not null.
		/// </summary>
		private void ReloadAssociations(IList changes)
		{
			DomHelper dhPackage = new DomHelper(this.GetScisPackage(), this.Model.Project);

			// find the classes to be included
			StringCollection cc = SciHelper.GetObjectsNames(dhPackage.GetMainClass());

			// build a hashtable of the existing packages
			Hashtable packagesByClass = new Hashtable();
			foreach(EcoPackage p in this.packages) 
			{
				packagesByClass[p.GetScisPackage()] = p;
			}

			// clear the packages array
			packages = new ArrayList();		

			// build a hashtable of the existing classes
			Hashtable classesByClass = new Hashtable();
			foreach(EcoClass c in this.classes) 
			{
				c.StoreOldAssocEndCount();
				classesByClass[c.GetSciClass()] = c;
			}

			// clear the classes array
			classes = new ArrayList();

			// build a hashtable of the existing associations
			Hashtable associationsByClass = new Hashtable();
			foreach(EcoAssociation a in this.associations) 
			{
				associationsByClass[a.GetSciElement()] = a;
			}

			// clear the associations array
			associations = new ArrayList();

			// build a new one by inspecting our classes
			foreach(string name in cc)
			{
				// A scoped name such as "A.B.Order" is cut to "Order" for the fallback searches by
				// simple name.
				string simpleName = name;

				// check if we're being scoped...
				if (simpleName.LastIndexOf('.') != -1) 
				{
					simpleName = simpleName.Substring(simpleName.LastIndexOf('.') + 1);
				}							

				// The lookup goes from the full name, to the simple name in this package's
				// namespace, and then to the simple name anywhere in the project; the first match
				// wins.
				SciClass element = Model.Project.GetSciProject().FindClass(name);
				if (element == null) 
				{
					element = FindClassWithName(simpleName, this.GetScisPackage().ContainingNamespace);
				}
				if (element == null) 
				{
					element = FindClassWithName(simpleName, Model.Project.GetSciProject().RootNamespace);
				}

				if (element != null) 					
				{
					DomHelper dh = new DomHelper(element, Model.Project);

					// this class is a package!
					if (SciHelper.IsClassAPackage(dh.GetMainClass())) 
					{
						// see if we already have a package created
						// for this

						EcoPackage pm = Model.EcoPackageFromScisPackage(element);
						// A package that the model already knows is moved under this package
						// rather than created again.
						if (pm != null) 
						{
							pm.SetOwner(this);							
						} 
						else 
						{
							// not in the model either, search in our local cache
							pm = packagesByClass[element] as EcoPackage;
							if (pm == null) 
							{
								pm = new EcoPackage(element, this);
								if (changes != null) 
								{
									changes.Add(pm);
								}
							}
						}	
				
						packages.Add(pm); 	

					} 
					else
					{
						// not a package, just a class
						EcoClass cl = Model.GetEcoClassForSciClass(element);
						if (cl == null) 
						{
							cl = Model.EnsuredEcoClassForSciClass(element, this);
							if (changes != null) 
							{
								changes.Add(cl);
							}
						}

						classes.Add(cl);

						// OK, this is a class. Is it an association class?							
						DomHelper dhClass = new DomHelper(element, Model.Project);
						if (SciHelper.IsClassAnAssociationClass(dhClass.GetMainClass()))
						{
							// see if we already have an association created
							// for this in our local cache
							EcoAssociation assoc = associationsByClass[element] as EcoAssociation;
							if (assoc == null)
							{
								// Association classes are checked on the class itself, not on the
								// package's nested types, and new ones are not added to changes.
								assoc = new EcoAssociation(element, dhClass.GetMainClass(), this, cl);																
							}

							associations.Add(assoc);
						}
					}				
				}
			}

			// Find the associations (traditional ones, those with attributes)
			CodeTypeDeclaration type = DomHelper.GetDeclarationOf(this.GetScisPackage(), Model.Project);					

			// Each nested class is paired with its declaration by name. break stops at the first
			// declaration with that name, whether or not it turns out to be an association.
			foreach(SciClass c in this.GetScisPackage().Classes)
			{			
				foreach(CodeTypeMember cType in type.Members)
				{
					if (cType is CodeTypeDeclaration && (cType.Name == c.Name))
					{
						CodeTypeDeclaration ct4 = cType as CodeTypeDeclaration;
						if (SciHelper.IsClassAnAssociation(ct4))
						{							
							EcoAssociation assoc = associationsByClass[c] as EcoAssociation;
							if (assoc == null) 
							{								
								// the association object is not created
								assoc = new EcoAssociation(c, ct4, this);
							} 

							associations.Add(assoc);
						}
						break;
					}
				}
			}

			// now update the association ends
			foreach (SciClass c in this.GetScisPackage().Classes)
			{
				foreach(CodeTypeMember member in type.Members)
				{
					if (member is CodeTypeDeclaration && (member.Name == c.Name))
					{					
						CodeTypeDeclaration ctd = member as CodeTypeDeclaration;
						if (SciHelper.IsClassAnAssociationEnd(ctd))
						{
							string roleName = SciHelper.GetClassReferenced(ctd);
							int isEnd2 = SciHelper.IndexOfClassReferenced(member);

							EcoAssociation assoc = Model.EcoAssociationFromName(roleName);
							// An end is created only for a slot that is still empty. isEnd2 is the
							// slot index, 0 or 1, and not a bool.
							if (assoc != null && (assoc.GetAssociationEnd(isEnd2) == null))
							{									
								EcoAssociationEnd end = new EcoAssociationEnd(c, member, assoc, null, isEnd2);	
							}
							else
							{
								if (assoc != null) 
								{
									EcoAssociationEnd end = assoc.GetAssociationEnd(isEnd2);
									EcoClass idealOwner = end.Class;

									// make sure the owner is ok
									bool ownerIsOk = false;
									// An end that already exists may be listed on the wrong class;
									// it is added again to the class its End.Class points at.
									foreach(EcoAssociationEnd ae in idealOwner.AssociationEnds)
									{
										if (ae == end) 
										{
											ownerIsOk = true;
											break;
										}
									}

									// it is not ok, our class is wrong
									if (ownerIsOk != true)
									{											
										idealOwner.AddAssociationEnd(end);
									}
								}
								// the association does not exist (and cannot exist!)
							}
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// ValidateEnds runs before the reload, then the lists are rebuilt, and only after that are
		/// the children refreshed; Refresh relies on the new lists.
		/// </summary>
		private void ReloadAll(IList changes)
		{
			// first make sure we don't have invalid operation parameters
			foreach (EcoClass cl in classes)
			{
				cl.ValidateEnds();
			}

			// make sure that the classes are in the model before we do any associations
			this.ReloadAssociations(changes);

			// make sure all our children are in a sane state.
			this.Refresh(changes);
		}

		private void Refresh(IList changes)
		{
			foreach(EcoPackage p in packages)
			{
				p.ReloadAll(changes);
			}

			foreach(EcoClass cl in classes) 
			{		
				cl.Update(changes, false);
			}
		}

		/// <summary>
		/// Synchronize this EcoPackage object. Only the object itself is handled here ...
		/// everything below it is handled by the other way of synchronizing.
		/// </summary>
		/// <param name="changes"></param>
		public override bool Update(IList changes)
		{
			// During a transaction the reload is put off: the package is handed to the model and
			// false means that nothing was reported yet.
			if (this.Model.InTransaction == true) 
			{
				this.Model.AddPackageThatNeedsReload(this);
				return false;
			}

			// make backups of the state of the members
			// so we can see if any new children appear etc
			int pCount = packages.Count;
			int clCount = classes.Count;
			int asCount = associations.Count;

			bool result = base.Update(changes);

			// first make sure we don't have invalid operation parameters
			foreach (EcoClass cl in classes)
			{
				cl.ValidateEnds();
			}

			// reload the children from the source file					
			ArrayList updateList = new ArrayList();
			this.ReloadAssociations(updateList);

			if (result == false)
			{						
				// Detect a change of children
				if (updateList.Count > 0 || pCount != packages.Count || clCount != classes.Count || asCount != associations.Count)
				{
					changes.Add(this);
					result = true;
				}
			}									

			// Children just created by the reload are in updateList and are already reported, so
			// they are skipped here to avoid a second entry.
			foreach (EcoPackage cl in packages) 
			{
				if (updateList.IndexOf(cl) < 0) 
				{
					cl.Update(changes);
				}
			}

			foreach(EcoClass cl in classes) 
			{		
				cl.Update(changes, false);
			}

			foreach(EcoAssociation assoc in associations) 
			{
				if (updateList.IndexOf(assoc) < 0) 
				{
					assoc.Update(changes);
				}
			}
			
			return result;
		}

		/// <summary>
		/// recursive search for a class with a given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public EcoClass FindClassByName(string name) 
		{
			// search local classes first
			foreach(EcoClass cl in classes)
			{
				if (cl.Name == name)
				{
					return cl;
				}
			}

			// and packages
			foreach(EcoPackage p in this.packages)
			{
				EcoClass local = p.FindClassByName(name);
				if (local != null)
				{
					return local;
				}
			}

			return null;
		}

		// pre: no class with this name exists in the file
		// this creates the class in the file and in some cache, remember to
		// add it to its package afterwards (only if we're doing UML-based
		// design of course
		internal SciClass AddClass(string className, string umlname)
		{
			DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);
			CodeNamespace nameSpace = dh.GetNamespace();			

			CodeTypeDeclaration ct = new CodeTypeDeclaration(className);
			ct.IsClass = true;
			ct.Attributes = MemberAttributes.Public;

			CodeAttributeDeclaration umlclassattr = new CodeAttributeDeclaration("UmlElement");
			if ((umlname != null) && (umlname != ""))
			{
				umlclassattr.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(umlname)));
			}
			ct.CustomAttributes.Add(umlclassattr);

			dh.GetMainClass().Members.Add(ct);

			dh.Save();

			// Find the SciClass we've created
			SciClass creatingPackageSciClass = this.GetScisPackage();
			SciClass result = null;
			foreach(SciClass sciClass in creatingPackageSciClass.Classes)
			{
				if (sciClass.Name == className)
				{
					result = sciClass;
				}			
			}
			if (result == null)
			{
				throw new Exception("Internal: Unable to locate a SciClass after creating a CodeTypeDeclaration");
			}

			return result;
		}

		internal SciClass AddListInterface(string readclassname, string umlname)
		{			
			// create classname_list correct full access for it!
			DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);
			CodeNamespace nameSpace = dh.GetNamespace();			

			// For "Order" this writes the interface "IOrderList" plus an empty list class into the
			// package namespace. The class returned is the one named readclassname, looked up in
			// the containing namespace and not inside the package.
			CodeTypeDeclaration ctList = new CodeTypeDeclaration("I" + readclassname + "List");
			EcoClass.FillListInterface(ctList, readclassname, Model);
			nameSpace.Types.Add(ctList);

			CodeTypeDeclaration ctFull = EcoCodeDomUtil.CreateEmptyListClass(readclassname, umlname);
			nameSpace.Types.Add(ctFull);

			dh.Save();

			// Find the SciClass we've created
			SciClass creatingPackageSciClass = this.GetScisPackage();
			SciClass result = null;
			foreach(SciClass sciClass in creatingPackageSciClass.ContainingNamespace.Classes)
			{
				if (sciClass.Name == readclassname)
				{
					result = sciClass;
				}			
			}
			if (result == null)
			{
				throw new Exception("Internal: Unable to locate a SciClass after creating a CodeTypeDeclaration");
			}		

			return result;
		}			

		public EcoClass AddNewClass() 
		{
			EcoClass result = null;

			// The transaction holds back the Update reloads caused by each Save until
			// EndTransaction, which runs even when creation fails.
			this.Model.StartTransaction();
			try
			{
				// create the class
				result = new EcoClass(this.AddListInterface(this.GetClassNameForNewClass("Class"), ""), this);		

				// create the class-name atribute		
				DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);
				dh.GetMainClass().CustomAttributes.Add(this.MakeMetaAttribute(result.Name));				

				dh.Save();				

				result.MaintainAutoCode();
			}
			finally
			{
				this.Model.EndTransaction();
			}

			return result;
		}

		public EcoPackage AddNewPackage() 
		{
			EcoPackage result = null;
			this.Model.StartTransaction();
			try
			{				
				result = this.Model.FillPackage(this.MakeFieldName(this.Name + "_Sub", false), this);
				if (result == null)
				{
					return null;
				}

				// create the class-name atribute		
				DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);
				dh.GetMainClass().CustomAttributes.Add(this.MakeMetaAttribute(result.GetScisPackage().QualifiedName));				

				dh.Save();

				result.MaintainAutoCode();			
			}			
			finally
			{
				this.Model.EndTransaction();
			}
			this.Model.FixOpenEditors(null);
	
			return result;
		}

		internal void AddAssociation(EcoAssociation assoc)
		{
			this.associations.Add(assoc);
			MaintainAutoCode();
		}

		internal void RemoveAssociation(EcoAssociation assoc)
		{
			this.associations.Remove(assoc);
			MaintainAutoCode();
		}

		public EcoAssociation AddNewAssociation(EcoClass end1, EcoClass end2) 
		{
			EcoAssociation result = null;

			this.Model.StartTransaction();
			try 
			{
				// create the class
				SciClass cl = this.AddClass(this.GetClassNameForNewClass("Association"), "Association");
				result = new EcoAssociation(cl, null, this);											
			
				// name the ends
				string eco1 = end2.Name;
				string eco2 = end1.Name;
				// When both ends have the same class name the role names become "X_1" and "X_2",
				// so that the two properties do not clash.
				if (end2.Name == end1.Name) 
				{
					eco1 += "_1";
					eco2 += "_2";
				}

				// create it
				this.associations.Add(result);				

				string type1 = end1.Name;
				string type2 = end2.Name;
				// For Delphi ends that sit in different files, the properties are typed
				// System.Object instead of the class names.
				if((GetScisPackage().Project.Language == "delphi") && (end1.GetSciElement().ContainingFile != end2.GetSciElement().ContainingFile))
				{
					type1 = "System.Object";
					type2 = "System.Object";
				} 

				// Create the associationEnd
				CodeMemberProperty meth1 = end1.CreateNewPropertyCodeDom(end1.MakeFieldName(eco1, true), type2, MemberAttributes.Public | MemberAttributes.Final, "AssociationEnd");
				SciCompoundMember mem1 = end1.AddProperty(meth1);			
				// end1 gets slot 0 and end2 gets slot 1; each end's property points at the
				// opposite class.
				EcoAssociationEnd e1 = new EcoAssociationEnd(mem1, meth1, result, end1, 0);
				end1.AddEnd(e1);
				e1.MaintainAutoCode();
			
				// Create the associationEnd
				CodeMemberProperty meth2 = end2.CreateNewPropertyCodeDom(end2.MakeFieldName(eco2, true), type1, MemberAttributes.Public | MemberAttributes.Final, "AssociationEnd");
				SciCompoundMember mem2 = end2.AddProperty(meth2);			
				EcoAssociationEnd e2 = new EcoAssociationEnd(mem2, meth2, result, end2, 1);
				end2.AddEnd(e2);
				e2.MaintainAutoCode();
	
				// Each end's accessors name the other end's class, so they are written once both ends exist.
				e1.PropagateCode();
				e2.PropagateCode();
				this.MaintainAutoCode();
			}
			finally
			{
				this.Model.EndTransaction();
			}

			return result;
		}	

		public override Hashtable GetAllChildren()
		{
			Hashtable result = new Hashtable();						

			foreach (EcoClass aChild in classes) 
			{
				// Hashtable.Add throws on a duplicate name between classes and packages.
				// Associations with a link class are left out, and so are associations whose name
				// is already taken.
				result.Add(aChild.Name, aChild);
			}
			foreach (EcoPackage aChild in packages) 
			{
				result.Add(aChild.Name, aChild);
			}
			foreach (EcoAssociation aChild in associations) 
			{
				if (aChild.LinkClass == null)
				{ 
					if (!result.Contains(aChild.Name))
					{
						result.Add(aChild.Name, aChild);
					}
				}
			}

			return result;
		}

		// there might be classes not visible in the .NET model 
		// defined outside of a model file.
		internal override Hashtable GetAllOccupiedNames()
		{
			// The base table is cloned so that adding this namespace's class names does not change
			// the table owned by the base class.
			Hashtable xx = base.GetAllOccupiedNames();
			xx = xx.Clone() as Hashtable;

			SciClass me = GetScisPackage();
			foreach(SciClass cl in me.ContainingNamespace.Classes) 
			{
				if (xx[cl.Name] == null)
				{
					xx.Add(cl.Name, cl);
				}				
			}

			return xx;
		}

		private CodeAttributeDeclaration MakeMetaAttribute(string somename)
		{
			string attName = "UmlMetaAttribute";
			CodeAttributeArgument[] p = new CodeAttributeArgument[2];
			p[0] = new CodeAttributeArgument(new CodePrimitiveExpression("ownedElement"));		
			p[1] = new CodeAttributeArgument(new CodeTypeOfExpression(somename));	

			return new CodeAttributeDeclaration(attName, p);
		}

		/// <summary>
		/// Ensure the element is around as a meta-element for Rose (and ourselves)
		/// The element propably already has such an attribute that needs to be changed
		/// </summary>
		/// <param name="element">The element that needs to have the attribute</param>
		/// <param name="umlNameOfElement">The uml element type to add to the attribute</param>
		internal void ResolveMetaAttribute(EcoElement element, string umlNameOfElement)
		{
			DomHelper dh = new DomHelper(this.GetScisPackage(), this.Model.Project);

			bool createdNew = false;

			string name = UnqualifiedName(element.Name);
			// The loop stops at the first meta attribute that matches, going backwards. If it
			// matches the old name, that attribute is removed and one for the new name is added.
			// If it already names the element, nothing is added.
			for(int i = dh.GetMainClass().CustomAttributes.Count - 1; i >= 0 ; i--)
			{
				CodeAttributeDeclaration att = dh.GetMainClass().CustomAttributes[i];
				if (SciHelper.IsMetaAttribute(att))
				{
					string qname = UnqualifiedName(SciHelper.GetQualifiedNameFromMetaAttribute(att));
					if (qname == umlNameOfElement)
					{
						dh.GetMainClass().CustomAttributes.Remove(att);
						break;
					}
					if (qname == name)
					{
						createdNew = true;
						break;
					}					
				}
			}			

			{			
				if (createdNew == false)
				{					
					dh.GetMainClass().CustomAttributes.Add(MakeMetaAttribute(name));
				}
				dh.Save();
			}			
		}

		public EcoAssociation GetAssociations(int index) 
		{
			return (EcoAssociation)associations[index];
		}

		public int GetAssociationCount() 
		{
			return associations.Count;
		}

		public System.Collections.IEnumerable Associations 
		{
			get
			{
				return associations;
			}
		}

		public EcoClass GetClasses(int index) 
		{
			return (EcoClass)classes[index];
		}

		public int GetClassCount() 
		{
			return classes.Count;
		}

		public System.Collections.IEnumerable Classes 
		{
			get
			{
				return classes;
			}
		}

		public EcoPackage GetPackages(int index) 
		{
			return (EcoPackage)packages[index];
		}

		public int GetPackageCount() 
		{
			return packages.Count;
		}

		public System.Collections.IEnumerable Packages 
		{
			get
			{
				return packages;
			}
		}

		/// <summary>
		/// Remove all meta-attributes that has to do with a given class.
		/// </summary>
		internal void RemoveMetaAttributeOfClass(EcoClass element)
		{
			DomHelper dh = new DomHelper(this.GetScisPackage(), this.Model.Project);
					
			// Walking backwards keeps the indexes valid while matching attributes are removed.
			// Every match is removed, not only the first.
			for(int i = dh.GetMainClass().CustomAttributes.Count - 1; i >= 0 ; i--)
			{
				CodeAttributeDeclaration att = dh.GetMainClass().CustomAttributes[i];
				if (SciHelper.IsMetaAttribute(att))
				{
					string qname = UnqualifiedName(SciHelper.GetQualifiedNameFromMetaAttribute(att));
					if (qname == element.Name)
					{
						dh.GetMainClass().CustomAttributes.Remove(att);
					}								
				}
			}
			dh.Save();
		}

		/// <summary>
		/// Remove all meta-attributes that has to do with a given package
		/// </summary>
		internal void RemoveMetaAttributeOfPackage(EcoPackage element)
		{
			DomHelper dh = new DomHelper(this.GetScisPackage(), this.Model.Project);
					
			for(int i = dh.GetMainClass().CustomAttributes.Count - 1; i >= 0 ; i--)
			{
				CodeAttributeDeclaration att = dh.GetMainClass().CustomAttributes[i];
				if (SciHelper.IsMetaAttribute(att))
				{
					string qname = UnqualifiedName(SciHelper.GetQualifiedNameFromMetaAttribute(att));
					if (qname == element.Name)
					{
						dh.GetMainClass().CustomAttributes.Remove(att);
					}								
				}
			}
			dh.Save();
		}

		internal void RemoveCodeGenInfo()
		{
			DomHelper dh = new DomHelper(this.GetScisPackage(), Model.Project);
			bool removedCodeGenAttribute = false;
			CodeCompileUnit unit = dh.GetCompileUnit();
			foreach (CodeAttributeDeclaration att in unit.AssemblyCustomAttributes)
			{
				if (att.Name == "RuntimeRequiredAttribute"
					&& att.Arguments.Count == 1
					&& att.Arguments[0].Value is CodeTypeOfExpression
					&& (att.Arguments[0].Value as CodeTypeOfExpression).Type.BaseType == this.Name)
				{
					unit.AssemblyCustomAttributes.Remove(att);
					removedCodeGenAttribute = true;
					break;
				}
			}
			if (removedCodeGenAttribute)
			{
				dh.Save();
			}
		}
									   
		public override void Delete()
		{
			if (this.Owner != null)
			{
				this.Owner.RemoveMetaAttributeOfPackage(this);
			}
			RemoveCodeGenInfo();
			base.Delete();
		}	

		public void ForceTotalUpdate()
		{
			foreach(EcoClass cl in classes)
			{
				cl.MaintainAutoCode();
			}
		}

		public override string QualifiedName 
		{
			get
			{
				string s = this.Name;
				if (this.Owner != null)
				{
					s = this.Owner.QualifiedName + "." + s;
				}
				return s;
			}
		}

		// update all meta-attributes of all packages to be the new name
		internal void PackageNameChanged(string originalPackageName)
		{
			// Only classes directly inside the project's top namespaces are searched. In each
			// class only the first matching EcoSpacePackage attribute is replaced, by one naming
			// the new name.
			string originalUnqualified = UnqualifiedName(this.Name);
			// all packages
			foreach(SciNamespace ns in this.Model.SciProject.RootNamespace.Namespaces)
			{					
				foreach (SciClass cl in ns.Classes)
				{															
					DomHelper dh = new DomHelper(cl, this.Model.Project);
					for (int i = dh.GetMainClass().CustomAttributes.Count - 1; i >= 0; i--)
					{
						CodeAttributeDeclaration att = dh.GetMainClass().CustomAttributes[i];
						if (att.Name == "EcoSpacePackage" && att.Arguments.Count == 1 
							&& att.Arguments[0].Value is CodeTypeOfExpression
							&& UnqualifiedName((att.Arguments[0].Value as CodeTypeOfExpression).Type.BaseType) == originalPackageName)
						{
							dh.GetMainClass().CustomAttributes.Remove(att);

							string name = "EcoSpacePackage";
							CodeAttributeArgument[] p = new CodeAttributeArgument[1];	
							p[0] = new CodeAttributeArgument(new CodeTypeOfExpression(originalUnqualified));	
							CodeAttributeDeclaration newAtt = new CodeAttributeDeclaration(name, p);
							dh.GetMainClass().CustomAttributes.Add(newAtt);

							dh.Save();
							break; 
						}
					}
				}
			}
		}

		internal override void NameChanged(string oldname)
		{
			this.PackageNameChanged(oldname);

			// if we have an owner, check its meta-attribute too, (not unqualified 
			// since we do not know who will own us).
			if (this.Owner != null)
			{				
				this.Owner.ResolveMetaAttribute(this, oldname);
			}
		}
	}
}
