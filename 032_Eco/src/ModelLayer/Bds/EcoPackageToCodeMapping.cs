/*
 * Keeps a package's generated CodeDom class in step with a UML package. The constructor finds the
 * existing class by id, or else by runtime name (and then forces an Id). It indexes the class's
 * UmlElement-tagged members, marks those that match no owned association for deletion, and records
 * renames with the generator. Perform then creates the file and class if needed, applies the
 * rename and Id, rewrites the ownedElement meta attributes to match the package's child classes
 * and packages, sets the code generator version attribute, and deletes the marked members.
 */
using System;
using System.Collections;
using System.CodeDom;
using Eco.Interfaces;
using Eco.ModelLayer;
using Eco.Handles;
using Eco.Ide;

namespace Eco.ModelLayer.Bds
{
	public class EcoPackageToCodeMapping : EcoCodeMapping
	{
		internal readonly CodeGenerator codeGenerator;

		private readonly Package ecoPackage;
		internal CodeTypeDeclaration codeClass;
		internal CodeNamespace owningNamespace;
		private CodeCompileUnit owningCodeCompileUnit;

		/// <summary>
		/// These start as copies of the member indexes; the constructor removes entries still
		/// backed by an owned association, and Perform deletes whatever remains.
		/// </summary>
		private readonly Hashtable codeMembersToDelete;
		internal readonly Hashtable codeMembersWithId = new Hashtable();
		private readonly Hashtable umlCodeMembersWithoutIdToDelete;
		internal readonly Hashtable umlCodeMembersWithoutId = new Hashtable();
		private readonly bool isCreate;
		private readonly bool isCreateNewFile;
		private readonly bool forceId;
		internal readonly bool isRename;
		private readonly bool repair;
		private CodeAttributeDeclaration umlElementAttribute;
		private CodeAttributeDeclaration codeGenVersionAttribute;

		private readonly string newUnitName;

		public EcoPackageToCodeMapping(Package p, CodeGenerator generator, bool repair)
		{
			this.ecoPackage = p;
			this.codeGenerator = generator;
			this.repair = repair;

			ClassAndNamespace cn = generator.GetCodeClassWithId(ecoPackage.id);
			if (cn == null)
			{
				// A class found only by name carries no Id yet, so forceId makes Perform add one.
				cn = (ClassAndNamespace) generator.umlCodeClassesWithoutId[ecoPackage.RuntimeName];
				forceId = true;
			}

			if (cn != null)
			{
				codeClass = cn.codeClass;
				owningNamespace = cn.codeNamespace;
				owningCodeCompileUnit = cn.generatedCodeFile.codeDom;
			}

			if (this.codeClass != null)
			{
				// A class whose name differs from the runtime name is treated as a renamed
				// package.
				this.isRename = this.codeClass.Name != ecoPackage.RuntimeName;

				foreach (CodeAttributeDeclaration attrDecl in this.codeClass.CustomAttributes)
				{
					if (attrDecl.Name.Equals("UmlElement"))
					{
						this.umlElementAttribute = attrDecl;
					}
					else if (attrDecl.Name == "EcoCodeGenVersion")
					{
						this.codeGenVersionAttribute = attrDecl;
					}
				}

				foreach (CodeTypeMember ctm in this.codeClass.Members)
				{
					foreach (CodeAttributeDeclaration attrDecl in ctm.CustomAttributes)
					{
						if (attrDecl.Name.Equals("UmlElement"))
						{
							bool hasId = false;
							foreach (CodeAttributeArgument cad in attrDecl.Arguments)
							{
								if (cad.Name.Equals("Id"))
								{
									// Members are indexed by the text of their Id argument; a
									// member whose UmlElement attribute has no Id is indexed by
									// its name instead.
									codeMembersWithId[CodeGenerator.MakeStringFromExpression(cad.Value)] = ctm;
									hasId = true;
								}
							}
							if (!hasId)
								umlCodeMembersWithoutId[ctm.Name] = ctm;
						}
					}
				}
			}

			this.isCreate = (this.codeClass == null);
			this.isCreateNewFile = this.isCreate;
			this.codeMembersToDelete = (Hashtable) this.codeMembersWithId.Clone();
			this.umlCodeMembersWithoutIdToDelete = (Hashtable) this.umlCodeMembersWithoutId.Clone();

			foreach (ModelElement me in ecoPackage.OwnedElement)
			{
				Association a = me as Association;
				if (a != null)
				{
					if (this.codeMembersToDelete.Contains(a.id))
						this.codeMembersToDelete.Remove(a.id);

					if (this.umlCodeMembersWithoutIdToDelete.Contains(a.RuntimeName))
						this.umlCodeMembersWithoutIdToDelete.Remove(a.RuntimeName);

				}
			}

			if (this.isRename)
			{
				// Maps the old qualified name to the new one in packageRenames; the source file is
				// renamed only when its name matches the old class name, and Delphi also gets a
				// new unit name.
				string packageName = codeGenerator.NamespaceForQualifying(ecoPackage) + "." + 
					this.codeClass.Name;

				ModuleHandle module = codeGenerator.GetModuleByElementId(ecoPackage.id);
				if (module != null && codeGenerator.IsFileNameForName(module.FileName, this.codeClass.Name))
				{
					codeGenerator.RenameModule(module.IdeFile, codeGenerator.MakeFileName(ecoPackage.RuntimeName));
					if (codeGenerator.Language == TypeDictionary.Delphi)
						newUnitName = codeGenerator.MakeUniqueShortFileName(ecoPackage.RuntimeName);
				}

				string newNameSpace = codeGenerator.NamespaceForQualifying(ecoPackage) + "." + ecoPackage.RuntimeName;

				codeGenerator.packageRenames[packageName] = newNameSpace;
			}
		}

		public override void Perform()
		{
			if (this.isCreateNewFile)
			{
				IIdeProject iIdeProject = codeGenerator.model.IdeProject;
				string newFilesNamespace = iIdeProject.DefaultNamespace;
				string unitName = codeGenerator.MakeFileName(ecoPackage.RuntimeName);
				IIdeFile newFile;
				try
				{
					newFile = NewSourceUtils.AddNewSourceFileWithDefaultContents(
						iIdeProject,
						unitName,
						newFilesNamespace);
				}
				catch
				{
					// Any failure while adding the file under the package name leads to one retry
					// with the name "Unnamed".
					unitName = codeGenerator.MakeFileName("Unnamed");
					newFile = NewSourceUtils.AddNewSourceFileWithDefaultContents(
						iIdeProject,
						unitName,
						newFilesNamespace);
				}

				this.owningCodeCompileUnit = this.codeGenerator.AddToGeneration(newFile);
				codeGenerator.AddModuleByElementId(newFile, ecoPackage.id);

				// Reuses the first namespace of the new file, or adds one named after the
				// project's default namespace.
				if (owningCodeCompileUnit.Namespaces.Count > 0)
					owningNamespace = owningCodeCompileUnit.Namespaces[0];
				else
				{
					owningNamespace = new CodeNamespace(newFilesNamespace);
					owningCodeCompileUnit.Namespaces.Add(owningNamespace);
				}
			}

			if (this.isCreate)
			{
				this.codeClass = new CodeTypeDeclaration();

				this.codeClass.Name = ecoPackage.RuntimeName;
				this.umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
				this.umlElementAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("Package")));
				this.codeClass.CustomAttributes.Add(this.umlElementAttribute);

				this.owningNamespace.Types.Add(this.codeClass);

				// Records the namespace chosen for this package id in the generator.
				codeGenerator.namespaceNameByElementId[ecoPackage.id] = owningNamespace.Name;

				// Delphi units also get an assembly-level RuntimeRequiredAttribute that names the
				// package type.
				if (codeGenerator.Language == TypeDictionary.Delphi)
					this.owningCodeCompileUnit.AssemblyCustomAttributes.Add(
						new CodeAttributeDeclaration("RuntimeRequiredAttribute",
																			 new CodeAttributeArgument(
																																 new CodeTypeOfExpression(ecoPackage.RuntimeName))));
			}

			if (this.isRename)
			{
				this.codeClass.Name = ecoPackage.RuntimeName;
				// Only the Delphi path sets newUnitName, so only there is the namespace renamed
				// too.
				if (newUnitName != null)
					owningNamespace.Name = newUnitName;
			}

			if (this.isCreate || this.forceId)
			{
				this.umlElementAttribute.Arguments.Add(new CodeAttributeArgument("Id", new CodePrimitiveExpression(this.ecoPackage.id)));
			}

			Hashtable newUmlMetaAttributeDeclarations = new Hashtable();
			// Collects child classes and packages by runtime name and ensures their namespaces are
			// imported; any entries still left after the scan below get new attributes.
			foreach (ModelElement child in ecoPackage.OwnedElement)
			{
				if ((child is Class) || (child is Package))
				{
					newUmlMetaAttributeDeclarations[child.RuntimeName] = child;
					codeGenerator.EnsureUses(owningNamespace, codeGenerator.NamespaceForUses(child));
				}
			}

			// Walks backwards so that RemoveAt does not shift entries not yet visited. An
			// ownedElement attribute stays only if its typeof names a pending child, which is then
			// taken off the pending list; for example, an attribute for a class no longer in the
			// package is removed.
			for (int i = this.codeClass.CustomAttributes.Count - 1; i >= 0; i--)
			{
				CodeAttributeDeclaration ad = this.codeClass.CustomAttributes[i];
				if ((ad.Name == "UmlMetaAttribute" && ad.Arguments.Count > 0 && CodeGenerator.MakeStringFromExpression(ad.Arguments[0].Value) == "ownedElement"))
				{
					string runtimeName = null;
					if (ad.Arguments.Count > 1 && ad.Arguments[1].Value is CodeTypeOfExpression)
						runtimeName = ((CodeTypeOfExpression)ad.Arguments[1].Value).Type.BaseType;
					if (runtimeName != null && newUmlMetaAttributeDeclarations.Contains(runtimeName))
						newUmlMetaAttributeDeclarations.Remove(runtimeName);
					else
						this.codeClass.CustomAttributes.RemoveAt(i);
				}
			}

			foreach (ModelElement child in newUmlMetaAttributeDeclarations.Values)
			{
				string className = child.RuntimeName;
				// C# qualifies the type with the child's namespace; other languages use the bare
				// runtime name.
				if (codeGenerator.Language == TypeDictionary.CSharp)
					className = codeGenerator.NamespaceForUses(child) + "." + className;

				this.codeClass.CustomAttributes.Add(
					new CodeAttributeDeclaration(
					"UmlMetaAttribute",
					new CodeAttributeArgument(new CodePrimitiveExpression("ownedElement")),
					new CodeAttributeArgument(new CodeTypeOfExpression(className))));
			}
			// The version attribute is added when missing and rewritten when repairing, and in
			// both cases ends with the single argument "3.0".
			if (this.repair || (this.codeGenVersionAttribute == null))
			{
				if (this.codeGenVersionAttribute == null)
				{
					this.codeGenVersionAttribute = new CodeAttributeDeclaration("EcoCodeGenVersion");
					this.codeClass.CustomAttributes.Add(this.codeGenVersionAttribute);
				}

				this.codeGenVersionAttribute.Arguments.Clear();
				this.codeGenVersionAttribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression("3.0")));
			}
			// Removes every indexed member whose Id or name matched no owned association.
			foreach (CodeTypeMember ctm in this.codeMembersToDelete.Values)
				this.codeClass.Members.Remove(ctm);
			foreach (CodeTypeMember ctm in this.umlCodeMembersWithoutIdToDelete.Values)
				this.codeClass.Members.Remove(ctm);
		}
	}
}
