/*
 * Reconciles a generated CodeDom property with a model attribute. The constructor finds the
 * members already generated for it through the owning class mapping: the main property, a property
 * named with a leading underscore, a loopback index field, a derive method and the UmlElement
 * attribute. It compares them with the model to set create, rename, type-change and
 * getter/setter-change flags. Perform then rebuilds only what those flags mark, or everything when
 * repair is on, writing into the owner's class and loopback index struct. It ends by running the
 * initial-value and tagged-value sub-mappings, which work on the main property's custom attributes
 * and so need that property to exist first.
 */
#region

using System;
using System.CodeDom;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;
using Eco.UmlRt.Impl;

#endregion

namespace Eco.ModelLayer.Bds
{
	/// <summary>
	/// Implementation of an eco attribute to code mapping.
	/// </summary>
	public class EcoAttributeToCodeMapping : EcoLoopbackedFeatureToCodeMapping, IEcoModelElementToCodeMapping
	{
		internal readonly Attribute ecoAttribute;
		/// <summary>
		/// The property handed to the constructor; null means the attribute has no code yet and
		/// Perform creates it.
		/// </summary>
		private CodeMemberProperty mainCodeProperty;
		private CodeMemberField loopbackIndexField;
		private CodeMemberProperty internalProperty;
		private CodeAttributeDeclaration umlElementAttribute;
		private readonly EcoTaggedValuesToCodeMapping taggedValueMapping;
		private CodeMemberMethod deriveAndSubscribeMethod;
		private readonly bool isCreate;
		internal readonly string attributeType;
		internal readonly Type attributeClrType;
		private readonly bool forceId;
		private readonly MemberAttributes expectedMemberAttributes;
		private readonly bool isDerived;
		internal readonly bool isReverseDerived;
		private readonly bool isSettable;
		private readonly bool isInternalSettable;
		private readonly bool isStateAttribute;
		private readonly bool isDbAssign;
		internal readonly bool hasInternalProperty;
		private readonly bool isRename = false;
		private readonly bool isTypeChange = false;
		private readonly bool hasGetterSetterChanged = false;
		private readonly bool repair;
		private readonly EcoUmlAttributePrimitiveMapping initialValueAttributeMapping;

		public override bool IsSettable
		{
			get { return isSettable; }
		}

		/// <summary>
		/// Null until the main property exists, that is before Perform when the attribute is being
		/// created; the tagged-value mapping checks for that.
		/// </summary>
		public CodeAttributeDeclarationCollection CustomAttributes
		{
			get
			{
				if (mainCodeProperty != null)
					return mainCodeProperty.CustomAttributes;
				return null;
			}
		}

		/// <summary>
		/// Tagged values attached to the attribute's type in the type dictionary, or an empty array
		/// when that type has no entry there.
		/// </summary>
		public ITaggedValue[] ImplicitTaggedValues
		{
			get
			{
				TaggedValueCollectionImpl tvc = new TaggedValueCollectionImpl();

				Eco.ModelLayer.TypeDictionary ted = ecoAttribute.AsIObject().ServiceProvider.GetEcoService(typeof(Eco.ModelLayer.TypeDictionary)) as Eco.ModelLayer.TypeDictionary;
				Eco.ModelLayer.TypeDictionaryEntry entry = ted.GetType(ecoAttribute.AttributeType);
				if (entry != null)
					return entry.AllTaggedValues();
				return new ITaggedValue[0];
			}
		}

		public EcoAttributeToCodeMapping(EcoClassToCodeMapping owner, Attribute ecoAttribute, CodeMemberProperty cmp, 
			bool forceId, bool repair)
		{
			classMapping = owner;
			this.forceId = forceId;
			this.ecoAttribute = ecoAttribute;
			isDerived = UmlTaggedValues.AsBool(ecoAttribute.GetTaggedValue(UmlTaggedValues.Derived.Tag));
			isReverseDerived = UmlTaggedValues.AsBool(ecoAttribute.GetTaggedValue(EcoTaggedValues.DerivedSettable.Tag));
			isStateAttribute = UmlTaggedValues.AsBool(ecoAttribute.GetTaggedValue(EcoTaggedValues.IsStateAttribute.Tag));
			isDbAssign = ecoAttribute.GetTaggedValue("Eco.SaveAction") == "DbAssign";
			// Settable from outside unless derived without DerivedSettable, a state attribute or
			// saved by DbAssign, while internal settability ignores DbAssign and DerivedSettable.
			// For example a DbAssign attribute gets no public setter but its accessor keeps one,
			// and a derived DerivedSettable attribute is the reverse.
			isSettable = (!isDerived || isReverseDerived) && !isStateAttribute && !isDbAssign;
			isInternalSettable = !isDerived && !isStateAttribute;
			// Attributes with user code or a derived setter get a second, underscore-prefixed
			// property that does the framework access, leaving the main property free for editable
			// code.
			hasInternalProperty = ecoAttribute.HasUserCode || isReverseDerived;
			mainCodeProperty = cmp;
			isCreate = mainCodeProperty == null;
			if (mainCodeProperty != null)
			{
				isRename = ecoAttribute.RuntimeName != mainCodeProperty.Name;
				// Companion members are looked up by name in the owner's member tables; a missing
				// one yields null, and Perform recreates it where it is still needed.
				internalProperty = classMapping.codeMembers["_" + mainCodeProperty.Name] as CodeMemberProperty;
				loopbackIndexField = classMapping.loopbackIndicesMembers[getLoopbackIndexFieldName(mainCodeProperty.Name)] as CodeMemberField;

				foreach (CodeAttributeDeclaration cA in mainCodeProperty.CustomAttributes)
					if (cA.Name == "UmlElement")
						umlElementAttribute = cA;
			}
			// Maps the model type to its name in the generator's language; without a dictionary
			// entry the raw model type name is used and attributeClrType stays null, which also
			// turns off the CLR-name check and the debug assert below.
			Eco.ModelLayer.TypeDictionary ted = ecoAttribute.AsIObject().ServiceProvider.GetEcoService(typeof(Eco.ModelLayer.TypeDictionary)) as Eco.ModelLayer.TypeDictionary;
			Eco.ModelLayer.TypeDictionaryEntry entry = ted.GetType(ecoAttribute.AttributeType);
			string language = classMapping.packageMapping.codeGenerator.Language;
			if (entry != null)
			{
				attributeType = entry.GetLanguageName(language);
				attributeClrType = entry.Type;
			}
			else
				attributeType = ecoAttribute.AttributeType;
			if (mainCodeProperty != null)
			{
				// A type change is flagged only when the property's type matches neither the
				// language name nor the CLR full name; e.g. if the language name were "int" and
				// the property said "System.Int32", the second test matches and no change is
				// flagged.
				if(mainCodeProperty.Type.BaseType != attributeType && 
					!(attributeClrType != null && mainCodeProperty.Type.BaseType == attributeClrType.ToString()))
					isTypeChange = true;
				// Flags a mismatch between settability and the existing setter body, either
				// settable with no set statements or not settable yet with some; gaining or losing
				// the internal property counts too.
				if (isSettable == (mainCodeProperty.SetStatements.Count == 0))
					hasGetterSetterChanged = true;
				if (hasInternalProperty != (internalProperty != null))
					hasGetterSetterChanged = true;
				// The derive method is keyed by name plus parameter types, so both the short and
				// the fully qualified ISubscriber spellings are tried, then a plain Derive member.
				deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainCodeProperty.Name + "DeriveAndSubscribe,ISubscriber,ISubscriber"];
				if (deriveAndSubscribeMethod == null)
					deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainCodeProperty.Name + "DeriveAndSubscribe,Eco.Subscription.ISubscriber,Eco.Subscription.ISubscriber"];
				if (deriveAndSubscribeMethod == null)
					deriveAndSubscribeMethod = (CodeMemberMethod)classMapping.codeMembers[mainCodeProperty.Name + "Derive"];
			}
			// Content renamed on the owning class forces the same full rewrite as an explicit
			// repair.
			this.repair = repair || classMapping.eco_ContentRenamed;

			// Final plus the access matching the model visibility; any other visibility leaves
			// just Final.
			expectedMemberAttributes = MemberAttributes.Final;
			if (ecoAttribute.Visibility == VisibilityKind.PublicVis)
				expectedMemberAttributes |= MemberAttributes.Public;
			else if (ecoAttribute.Visibility == VisibilityKind.PackageVis)
				expectedMemberAttributes |= MemberAttributes.Assembly;
			else if (ecoAttribute.Visibility == VisibilityKind.ProtectedVis)
				expectedMemberAttributes |= MemberAttributes.Family;
			else if (ecoAttribute.Visibility == VisibilityKind.PrivateVis)
				expectedMemberAttributes |= MemberAttributes.Private;
			// Built last so the tagged-value mapping reads CustomAttributes and
			// ImplicitTaggedValues after mainCodeProperty has been settled above.
			initialValueAttributeMapping = new EcoUmlAttributeStringMapping(this, "initialValue", this.ecoAttribute.InitialValue, "");
			taggedValueMapping = new EcoTaggedValuesToCodeMapping(ecoAttribute, this, false); 
		}

		/// <summary>
		/// Only create, rename and type change are reported, not accessor, visibility or derivation
		/// changes.
		/// </summary>
		public override bool NeedsReindex
		{
			get { return isCreate || isRename || isTypeChange; }
		}

		internal override string NewName()
		{
			return ecoAttribute.RuntimeName;
		}

		public override void Perform()
		{
			// Create also counts as a reindex here, so a new attribute always gets a fresh
			// loopback index field below.
			bool needsReindex = classMapping.isReindex|| this.isCreate;
			// Old references are kept so the replacements land in the same slot of the member and
			// attribute collections.
			CodeTypeMember oldMainProperty = mainCodeProperty;
			CodeAttributeDeclaration oldUmlElementAttribute = umlElementAttribute;

			if (isCreate)
			{
				mainCodeProperty = new CodeMemberProperty();
				mainCodeProperty.Attributes = expectedMemberAttributes;
				classMapping.codeGenerator.AddReplaceMember(classMapping.codeClass.Members, oldMainProperty, mainCodeProperty);
				// A freshly created property has no attributes, so the new UmlElement attribute is
				// appended rather than swapped in.
				oldUmlElementAttribute = null;
			}
			if (mainCodeProperty.Attributes != expectedMemberAttributes)
				mainCodeProperty.Attributes = expectedMemberAttributes;
			// On repair the attribute is rebuilt empty at the old one's index; its Id and Index
			// arguments are re-added below because repair triggers both.
			if (umlElementAttribute == null || repair)
			{
				umlElementAttribute = new CodeAttributeDeclaration("UmlElement");
				if (oldUmlElementAttribute == null)
					mainCodeProperty.CustomAttributes.Add(umlElementAttribute);
				else
				{
					int index = mainCodeProperty.CustomAttributes.IndexOf(oldUmlElementAttribute);
					mainCodeProperty.CustomAttributes[index] = umlElementAttribute;
				}
			}
			
			// Rebuilt whenever the name or class layout may have changed, or when it is missing;
			// the new field replaces the old one in the owner's loopback index struct.
			if (isCreate || isRename || needsReindex || loopbackIndexField == null ||
				classMapping.inheritenceChanged || repair)
			{
				CodeMemberField oldLoopbackIndexField = loopbackIndexField;
				loopbackIndexField = CreateLoopbackIndexField();
				classMapping.codeGenerator.AddReplaceMember(classMapping.loopbackIndicesStruct.Members, oldLoopbackIndexField, 
					loopbackIndexField);
			}

			if (isCreate || forceId || repair)
				CodeMappingSupport.AddReplaceAttributeArgument(umlElementAttribute.Arguments,
					new CodeAttributeArgument("Id", new CodePrimitiveExpression(ecoAttribute.id)));
			if (isRename || isCreate || repair)
				CodeMappingSupport.AddReplaceAttributeArgument(umlElementAttribute.Arguments,
					new CodeAttributeArgument("Index", CreateLoopBackIndexReference()));

			if (isRename || isCreate || repair)
			{
				mainCodeProperty.Name = ecoAttribute.RuntimeName;
				if (classMapping.codeGenerator.Language == Eco.ModelLayer.TypeDictionary.Delphi)
				{
					mainCodeProperty.UserData["GetMethodName"] = null;
					mainCodeProperty.UserData["SetMethodName"] = null;
				}
			}
			CodeTypeMember oldInternalProperty = internalProperty;
			if (hasInternalProperty && (internalProperty == null || repair))
			{
				internalProperty = new CodeMemberProperty();
				internalProperty.Name = '_' + ecoAttribute.RuntimeName;
				internalProperty.Type = new CodeTypeReference(attributeType);
				internalProperty.Attributes = MemberAttributes.Final | MemberAttributes.Family;
				classMapping.InsertReplaceInternalProperty(oldInternalProperty, internalProperty);
			}
			if (internalProperty != null && (isRename || isCreate || repair))
			{
				internalProperty.Name = '_' + ecoAttribute.RuntimeName;
				if (classMapping.codeGenerator.Language == Eco.ModelLayer.TypeDictionary.Delphi)
				{
					internalProperty.UserData["GetMethodName"] = null;
					internalProperty.UserData["SetMethodName"] = null;
				}
			}
			CodeMemberProperty accessorProperty;
			CodeMemberProperty typedProperty;
			// With an internal property, that property talks to the framework and the main
			// property is a typed wrapper returning it; otherwise the main property does the
			// framework access itself.
			if (hasInternalProperty)
			{
				accessorProperty = internalProperty;
				typedProperty = mainCodeProperty;
			}
			else
			{
				accessorProperty = mainCodeProperty;
				typedProperty = null;
			}

			if (typedProperty != null && (isCreate || isTypeChange || repair))
			{
				typedProperty.Type = new CodeTypeReference(attributeType);
			}
			// The wrapper body, which holds user-code markers, is regenerated only on create or a
			// settability change, so edits in it survive renames and type changes.
			if (typedProperty != null && (isCreate || hasGetterSetterChanged))
			{
				typedProperty.GetStatements.Clear();
				typedProperty.GetStatements.Add(new CodeCommentStatement(ModelLayerStringRes.sUserCodeHere));
				CodePropertyReferenceExpression backingRef = new CodePropertyReferenceExpression(
					new CodeThisReferenceExpression(), "_" + ecoAttribute.RuntimeName);
				typedProperty.GetStatements.Add(new CodeMethodReturnStatement(backingRef));
				typedProperty.SetStatements.Clear();
				typedProperty.HasSet = isSettable;
				// A plain settable attribute gets an assignment to the underscore property between
				// user-code markers; a derived settable one gets only a marker, leaving the set
				// logic to the user.
				if (isSettable && !isDerived) 
				{
					typedProperty.SetStatements.Add(new CodeCommentStatement(ModelLayerStringRes.sUserCodeHere));
					typedProperty.SetStatements.Add(
						new CodeAssignStatement(backingRef, new CodePropertySetValueReferenceExpression()));
					typedProperty.SetStatements.Add(new CodeCommentStatement(ModelLayerStringRes.sUserCodeHere));
				}
				else if (isSettable && isReverseDerived)
				{
					// derived setter & reverse derived
					typedProperty.SetStatements.Add(new CodeCommentStatement(ModelLayerStringRes.sUserCodeHere));
				}
			}

			if (isCreate || isTypeChange || hasGetterSetterChanged || isRename || repair)
			{
				// The accessor body is regenerated from MemberAccess for get and set, with the
				// read cast to the attribute type.
				CodeExpression memberExpression =  MemberAccess("get");

				accessorProperty.Type = new CodeTypeReference(attributeType);
				accessorProperty.GetStatements.Clear();
				// In debug output the value goes through an object local; for value types a null
				// would fail the cast, so an assert naming the attribute runs first.
				if (classMapping.codeGenerator.GenerateDebugCode)
				{
					CodeVariableDeclarationStatement cV  = new CodeVariableDeclarationStatement(typeof(object), "value", memberExpression);
					accessorProperty.GetStatements.Add(cV);
					if (attributeClrType != null && !attributeClrType.IsClass)
						accessorProperty.GetStatements.Add(
							new CodeExpressionStatement(
							new CodeMethodInvokeExpression(
								null, "System.Diagnostics.Debug.Assert",
								new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression("value"), 
																 CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null)),
								new CodePrimitiveExpression(ecoAttribute.Name + " = null"))));
					accessorProperty.GetStatements.Add(new CodeMethodReturnStatement(
						new CodeCastExpression(new CodeTypeReference(attributeType), 
											   new CodeVariableReferenceExpression("value"))));
				}
				else
					accessorProperty.GetStatements.Add(new CodeMethodReturnStatement(
						new CodeCastExpression(new CodeTypeReference(attributeType), memberExpression)));
				accessorProperty.SetStatements.Clear();
				// No internal setter for derived or state attributes, even when the main property
				// is settable through DerivedSettable.
				accessorProperty.HasSet = isInternalSettable;
				if (isInternalSettable)
					accessorProperty.SetStatements.Add(MemberAccess("set"));
			}
			// A derived attribute with no OCL expression needs a code-written derivation, so a
			// public DeriveAndSubscribe(reevaluateSubscriber, resubscribeSubscriber) returning
			// object is added if none exists; in every other case an existing one is removed.
			if (isDerived && ecoAttribute.GetTaggedValue(EcoTaggedValues.DerivationOCL.Tag).Length == 0)
			{
				if (deriveAndSubscribeMethod == null)
				{
					deriveAndSubscribeMethod = new CodeMemberMethod();
					deriveAndSubscribeMethod.Name = ecoAttribute.RuntimeName + "DeriveAndSubscribe";
					deriveAndSubscribeMethod.Parameters.Add(new CodeParameterDeclarationExpression("Eco.Subscription.ISubscriber", "reevaluateSubscriber"));
					deriveAndSubscribeMethod.Parameters.Add(new CodeParameterDeclarationExpression("Eco.Subscription.ISubscriber", "resubscribeSubscriber"));
					deriveAndSubscribeMethod.ReturnType = new CodeTypeReference(typeof(object));
					deriveAndSubscribeMethod.Attributes = MemberAttributes.Public;
					classMapping.codeClass.Members.Add(deriveAndSubscribeMethod);
				}
			} else
			{
				if (deriveAndSubscribeMethod != null)
				{
					classMapping.codeClass.Members.Remove(deriveAndSubscribeMethod);
					deriveAndSubscribeMethod = null;
				}
			}
			// A rename keeps whichever naming form the found method already used.
			if (isRename && deriveAndSubscribeMethod != null)
			{
				if (deriveAndSubscribeMethod.Name.EndsWith("DeriveAndSubscribe"))
					deriveAndSubscribeMethod.Name = ecoAttribute.RuntimeName + "DeriveAndSubscribe";
				else 
					deriveAndSubscribeMethod.Name = ecoAttribute.RuntimeName + "Derive";
					
			}
			// The internal property is dropped when it is no longer required, e.g. once user code
			// and DerivedSettable are both gone.
			if (!hasInternalProperty && internalProperty!= null)
			{
				classMapping.codeClass.Members.Remove(internalProperty);
			}
			// Run last, once the main property and its attributes are final.
			initialValueAttributeMapping.Perform();
			taggedValueMapping.Perform();
		}
	}
}
