/*
 * Wraps an SCI source element for the ECO model, caching its name and stereotype and holding a
 * tagged-value dictionary seeded with the defaults for its UML element type. Each wrapper
 * registers itself in the SCI element's UserData under "ECO", so the SCI element maps back to it.
 * Model metadata is stored as custom attributes (UmlMetaAttribute, UmlElement, UmlTaggedValue) on
 * the field or type reached through a DomHelper; the writers edit those in place and then commit.
 * Renames pass through identifier cleanup, uniqueness checks and a model transaction, while Update
 * pulls outside renames back from SCI unless a transaction is open. Subclasses supply Model,
 * children, parent and the UML element type, which the base versions leave null or empty.
 */
using System;
using System.Collections;
using System.CodeDom;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.EcoSourceModel {

	/// <summary>
	/// Represents an SCIElement with a name and a stereotype.
	/// </summary>
	public class EcoElement : EcoObject {
		/// <summary>
		/// The wrapped SCI element; when it is null the constructor leaves uName unset and does no
		/// UserData registration.
		/// </summary>
		private SciElement SciEl;
		private string    stereotype;
		/// <summary>
		/// Cached name, compared with the SCI element's name in Update to detect renames made
		/// outside this wrapper.
		/// </summary>
		private string uName;
		/// <summary>
		/// Set only by Delete and read through Deleted.
		/// </summary>
		private	bool del = false;
		private TaggedValueDictionary taggedValues;

		/// <summary>
		/// Public construction always claims the SCI element's "ECO" UserData slot for this
		/// wrapper.
		/// </summary>
		public EcoElement(SciElement el) : this(el,true) {
		}

		/// <summary>
		/// With updateUserData false the wrapper is built without overwriting the SCI element's
		/// "ECO" mapping.
		/// </summary>
		protected EcoElement(SciElement el, bool updateUserData) {
			SciEl = el;
			if (el != null) {
				uName = el.Name;
				if (updateUserData)
					el.UserData["ECO"] = this;
			}

			// UmlElementType is virtual and read here, so a subclass override runs before that
			// subclass's constructor body and cannot rely on its fields.
			taggedValues = new TaggedValueDictionary (
				this, DefaultTaggedValues.Instance.GetDefinitions (UmlElementType));
		}

		/// <summary>
		/// Internal usage only!
		/// </summary>
		protected void InternalSetName (string newname) {
			uName = newname;
		}

		/// <summary>
		/// While the model is in a transaction the check is deferred through RequestUpdateFromSci
		/// and false is returned. Otherwise an SCI name that differs from uName is copied in, this
		/// wrapper is added to changes, and true is returned.
		/// </summary>
		public virtual bool Update( System.Collections.IList changes ) {
			if (Model.InTransaction) {
				Model.RequestUpdateFromSci(this);
				return false;
			}

			if (SciEl != null && SciEl.Name != uName) {
				uName = SciEl.Name;
				changes.Add(this);
				return true;
			}
			return false;
		}

		public virtual EcoModel Model {
			get {
				return null;
			}
		}


		/// <summary>
		/// Deletes every item of e while enumerating it; each item must be a SciObject or the cast
		/// throws.
		/// </summary>
		protected void ClearSciEnumeration(IEnumerable e) {
			IEnumerator sciElementsEnum;
			sciElementsEnum = e.GetEnumerator();
			while (sciElementsEnum.MoveNext()) {
				((SciObject)sciElementsEnum.Current).Delete();
			}
		}
		
		/// <summary>
		/// Returns the first element with the given name whose runtime type derives from
		/// elementType, or null. An element whose type is exactly elementType does not match,
		/// because IsSubclassOf is false for the type itself.
		/// </summary>
		protected SciElement FindElementByName(string name, IEnumerable e, System.Type elementType) {
			SciElement curSci;
			IEnumerator sciElementsEnum;
			sciElementsEnum = e.GetEnumerator();
			while (sciElementsEnum.MoveNext()) {
				curSci = (SciElement)sciElementsEnum.Current;
				if (curSci.GetType().IsSubclassOf(elementType)
					&&curSci.Name == name) {
					return curSci;
				}
			}
			return null;
		}

		public bool Deleted {
			get {
				return del;
			}
		}

		/// <summary>
		/// del is set only after SciEl.Delete returns, so if that call throws, Deleted stays false.
		/// </summary>
		public virtual void Delete() {
			SciEl.Delete();
			del = true;
		}

		public SciElement GetSciElement() {
			return this.SciEl;
		}
	
		internal void SetSciElement(SciElement c) {
			this.SciEl = c;
		}
		
		/// <summary>
		/// The UML element type of this object (eg ownedAttribute or upperValue).
		/// </summary>
		protected virtual string UmlElementType {
				get {
					return "";
				}
		}

		/// <summary>
		/// Looks the name up in GetAllChildren; the base table is empty, so the base result is
		/// always null.
		/// </summary>
		public EcoElement FindChildByName(string name) {
			Hashtable childTable = GetAllChildren();
			return (EcoElement)childTable[name];
		}

		public virtual SciElement EffectiveSciElement() {
			return this.GetSciElement();
		}

		/// <summary>
		/// Notify the custom model that the name has changed from oldname.
		/// </summary>
		internal virtual void NameChanged(string oldname) {
		}

		internal virtual void MaintainAutoCode() {
			
		}
		
		/// <summary>
		/// A value equal to defValue removes the named meta-attribute instead of writing it, so
		/// defaults leave no trace in source.
		/// </summary>
		internal	void SetTaggedValue(string name, string value, string defValue) {
			if (value != defValue) {
				SetTaggedValue(name, value);
			} else {
				DeleteTaggedValue(name);
			}
		}

		/// <summary>
		/// Goes through EffectiveSciElement, so a subclass that redirects it changes the qualified
		/// name too; null when there is no element.
		/// </summary>
		public virtual string QualifiedName {
			get {
				SciElement el;

				el = this.EffectiveSciElement();
				if (el != null)
					return el.QualifiedName;
				else
					return null;
			}
		}

		internal void SetTaggedValue(string name, string value) {
			SetTaggedValue (name, new CodePrimitiveExpression (value), null);
		}

		private DomHelper mkDomHelper() {
			return new DomHelper(GetSciElement(), Model.Project);
		}

        /// <summary>
        /// Prefers the field's attributes over the type's; null when the DomHelper holds neither.
        /// </summary>
        private CodeAttributeDeclarationCollection getAttribsOfDomElem(DomHelper dh) {

            if (dh.field != null)
                return dh.field.CustomAttributes;
            else if (dh.type != null)
                return dh.type.CustomAttributes;
			else
				return null;

        }



        /// <summary>
        /// Writes UmlMetaAttribute(name, value[, Index = index]) on the DOM element and commits it
        /// through the DomHelper.
        /// </summary>
        internal void SetTaggedValue(string name, CodeExpression value, CodeExpression index) {

            DomHelper dh = mkDomHelper();

			CodeAttributeDeclarationCollection customAttributes = getAttribsOfDomElem(dh);


			CodeAttributeDeclaration tagAttribFound=null;

            int insertIndex = -1;

            // Only the first meta-attribute with this name is removed; its position is kept so the
            // rewritten one takes the same slot.
            foreach (CodeAttributeDeclaration attrib in customAttributes) {
                if (SciHelper.isUmlMetaAttrib(attrib)) {
                    if (SciHelper.getNameFromMetaAttrib(attrib) == name) {
                        insertIndex = customAttributes.IndexOf(attrib);
                        customAttributes.RemoveAt(insertIndex);
                        break;
                    }
                }
            }
            tagAttribFound = new CodeAttributeDeclaration("UmlMetaAttribute");

            // Example: with attributes [X, Meta("a"), Y], setting "a" gives [X, Meta("a", value),
            // Y]; a new name is appended after Y.
            if (insertIndex != -1) {
                customAttributes.Insert(insertIndex,tagAttribFound);
            }
            else {
                customAttributes.Add(tagAttribFound);
            }

            tagAttribFound.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(name)));
            tagAttribFound.Arguments.Add(new CodeAttributeArgument(value));

            if (index!=null) {
                tagAttribFound.Arguments.Add(new CodeAttributeArgument("Index",index));
            }

            dh.commitChanges();


        }

        /// <summary>
        /// Removes the first UmlElement pseudo-stereotype attribute whatever its argument, then
        /// writes a new one at the same position or at the end.
        /// </summary>
        internal void SetPseudoStereotype(string stereotype) {

            DomHelper dh = mkDomHelper();

            CodeAttributeDeclarationCollection customAttributes = getAttribsOfDomElem(dh);
			CodeAttributeDeclaration tagAttribFound=null;

            int insertIndex = -1;

            foreach (CodeAttributeDeclaration attrib in customAttributes) {
                if (SciHelper.isUmlPseudoStereoAttrib(attrib)) {
                        insertIndex = customAttributes.IndexOf(attrib);
                        customAttributes.RemoveAt(insertIndex);
                        break;
                }
            }
            tagAttribFound = new CodeAttributeDeclaration("UmlElement");

            if (insertIndex != -1) {
                customAttributes.Insert(insertIndex,tagAttribFound);
            }
            else {
                customAttributes.Add(tagAttribFound);
            }

			if (stereotype != null)
			    tagAttribFound.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(stereotype)));

            dh.commitChanges();
        }

        /// <summary>
        /// Removes only the first UmlMetaAttribute with this name; nothing changes in source when
        /// none matches, but commitChanges still runs.
        /// </summary>
        internal void DeleteTaggedValue(string name) {

            DomHelper dh = mkDomHelper();

            CodeAttributeDeclarationCollection customAttributes = getAttribsOfDomElem(dh);
			foreach (CodeAttributeDeclaration attrib in customAttributes) {
				if (SciHelper.isUmlMetaAttrib(attrib)) {
					if (SciHelper.getNameFromMetaAttrib(attrib) == name) {
						customAttributes.Remove(attrib);
						// Leaving the loop right after Remove keeps the enumerator from moving on
						// over the changed collection.
						break;
					}
				}
			}
				
			dh.commitChanges();
        }



		
		
		
		/// <summary>
		/// Writes the UmlMetaAttribute name(value[, Index]) to the source, in place of one of the
		/// same name.
		/// </summary>
		internal void AddCustomAttribute(string name, CodeExpression value, CodeExpression index) {
			SetTaggedValue(name, value, index);
		}

		internal void AddCustomAttribute(string name, string value) {
			SetTaggedValue(name, new CodePrimitiveExpression(value), null);
		}

		internal void RemoveCustomAttribute(string name) {
			DeleteTaggedValue(name);
		}

		/// <summary>
		/// Internal usage only! Moves this element onto another SCI element, which then maps back
		/// to it.
		/// </summary>
		internal void InternalSetSciElement(SciElement el) {
			SciEl = el;
			if (el != null) {
				uName = el.Name;
				el.UserData["ECO"] = this;
			}
		}

		/// <summary>
		/// Internal usage only! Writes the UML element kind (the UmlElement moniker, e.g.
		/// "AssociationClass") of the source element; null leaves a bare UmlElement.
		/// </summary>
		internal void InternalSetNameSpace(string kind) {
			SetPseudoStereotype(kind);
		}

		/// <summary>
		/// Updates only the cached stereotype, with no write to source.
		/// </summary>
		protected void InternalSetStereotype (string value) {
			stereotype = value;
		}
		
		public  string Stereotype {
			get {
				return stereotype;
			}
			// Also writes the "stereotype" meta-attribute; setting "" removes it because "" is the
			// default passed here.
			set {
				stereotype = value;
				SetTaggedValue("stereotype",value,"");
			}
		}

		public virtual Hashtable GetAllChildren() {
			return new Hashtable();
		}

		public string Name {
			get { 
				return uName;
			}
			// The value is cleaned by the language helper, where null cancels the rename, then by
			// MakeValidName, and must pass CanSetName. uName is changed before the SCI name, so an
			// Update after the transaction finds them equal and reports no change; NameChanged
			// gets the old name inside the same transaction.
			set {
				SciLanguageHelper hlp = SciModelAccess.Model.GetLanguageHelper(GetSciElement().Language);
				value = hlp.MakeValidIdentifier(value);
				if (value == null)
					return;
				value = MakeValidName(value,false);
				if (CanSetName(value)) {
					String oldname;
					oldname = uName;
					uName = value;
					Model.StartTransaction();
					try {
						GetSciElement().Name = value;
						NameChanged(oldname);
					} finally {
						Model.EndTransaction();
					}
				}
			}
		}

		
		/// <summary>
		/// A valid member name from name (dots become '_') that no child uses yet; with
		/// appendOne the name itself is tried first, then "name_1".
		/// </summary>
		internal string MakeFieldName(string name, bool appendOne) {
			return GenerateUniqueName(MakeValidName(name, false), appendOne);
		}

		/// <summary>
		/// Names that block new ones; the base uses the child table, so subclasses can add more
		/// reserved names.
		/// </summary>
		internal virtual Hashtable GetAllOccupiedNames() {
			return GetAllChildren();
		}
		
		/// <summary>
		/// A name is free when the table has no entry for it or the entry maps to null.
		/// </summary>
		internal bool IsUnique(string name) {
			Hashtable reserved;

			reserved = GetAllOccupiedNames();
			return reserved[name] == null;
		}

		internal string GenerateUniqueName(string baseName) {
			return GenerateUniqueName(baseName, false);
		}

		/// <summary>
		/// Without appendOne the search starts at baseName_1; with it, baseName itself is tried
		/// first. Example: with "x" and "x_1" taken, both modes return "x_2"; with only "x_1"
		/// taken, appendOne returns "x" and the other mode returns "x_2".
		/// </summary>
		internal string GenerateUniqueName(string baseName, bool appendOne) {
			Hashtable reserved;
			int cnt;
			String genName;

			reserved = GetAllOccupiedNames();
			cnt = 1;
			genName = baseName + "_" + cnt;

			if (appendOne) {
					cnt = 0;
					genName = baseName;
			}

			while (reserved[genName] != null) {
				cnt++;
				genName = baseName + "_" + cnt;
			}

			return genName;
		}



		/// <summary>
		/// Trims, then replaces each character that is not a letter or digit with '_', keeping dots
		/// only when allowdots is set. Example: " a.b-c " gives "a_b_c", or "a.b_c" with allowdots.
		/// </summary>
		protected string MakeValidName(string name, bool allowdots) {
			System.Text.StringBuilder result;

			name = name.Trim();
			result = new System.Text.StringBuilder(name.Length);
			for (int x=0;x<name.Length;x++) {
				if (name[x] == '.') {
					if (allowdots) {
						result.Append('.');
					} else {
						result.Append('_');
					}
				} else if (!Char.IsLetterOrDigit(name[x])) {
					result.Append('_');
				} else {
					result.Append(name[x]);
				}
			}

			return result.ToString();
		}


		/// <summary>
		/// Returns the text after the last dot, e.g. "A.B.C" gives "C"; a name without dots comes
		/// back whole.
		/// </summary>
		protected string UnqualifiedName(string Name) 
		{
			int		pos = Name.LastIndexOf('.');

			return (pos == -1) ? Name : Name.Substring(pos + 1);
		}

		/// <summary>
		/// NormalizableIdentifierString = "The Normalizable Identifier String specifies an identifier that is commonly used in Microsoft platforms such as the .NET Framework and the Windows operating system."
		/// </summary>
		public static bool IsValidLanguageIndependentIdentifier(string value) 
		{
			// Null or empty is never valid.
			if (value == null || value.Length == 0)
			{
				return false;
			}
			// A leading decimal digit is rejected, e.g. "1a".
			if (Char.GetUnicodeCategory(value[0]) == System.Globalization.UnicodeCategory.DecimalDigitNumber)
			{
				return false;
			}
			int index = value.Length;
			// Scans from the end; letters, marks, decimal digits and connector punctuation such as
			// '_' pass.
			while (index-- > 0)
			{
				System.Globalization.UnicodeCategory category = Char.GetUnicodeCategory(value[index]);
				switch (category)
				{
					case System.Globalization.UnicodeCategory.UppercaseLetter:
					case System.Globalization.UnicodeCategory.LowercaseLetter:
					case System.Globalization.UnicodeCategory.TitlecaseLetter:
					case System.Globalization.UnicodeCategory.ModifierLetter:
					case System.Globalization.UnicodeCategory.OtherLetter:
					case System.Globalization.UnicodeCategory.NonSpacingMark:
					case System.Globalization.UnicodeCategory.SpacingCombiningMark:
					case System.Globalization.UnicodeCategory.DecimalDigitNumber:
					case System.Globalization.UnicodeCategory.ConnectorPunctuation:
					{
						continue;
					}
				}
				// Any other character fails, except '@' at index 0, so "@class" is valid but "a@b"
				// is not.
				if ((value[index] != '@') || (index != 0))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Accepts only ASCII letters, digits and '_', with no digit first; e.g. "_x1" passes while
		/// "1x" and "é" fail.
		/// </summary>
		public static bool IsValidDelphiIdentifier(string value) 
		{
			if (value == null || value.Length == 0)
			{
				return false;
			}
			char ch = value[0];
			if (ch != '_')
			{
				if (ch < 'A' || ch > 'Z')
				{
					if (ch < 'a' || ch > 'z')
					{
						return false;
					}
				}
			}
			int index = value.Length;
			while (index-- > 0)
			{
				ch = value[index];
				if (ch != '_')
				{
					if (ch < 'a' || ch > 'z')
					{
						if (ch < 'A' || ch > 'Z')
						{
							if (ch < '0' || ch > '9')
							{
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		public static bool IsValidCsIdentifier(string value) 
		{
			return IsValidLanguageIndependentIdentifier(value);
		}

		/// <summary>
		/// Chooses by the project's language string; languages other than "csharp" and "delphi"
		/// always give false.
		/// </summary>
		public bool IsValidIdentifier(string value) 
		{
			switch (Model.SciProject.Language)
			{
				case "csharp":
					return IsValidCsIdentifier(value);
				case "delphi":
					return IsValidDelphiIdentifier(value);
			}

			return false;
		}

		/// <summary>
		/// The value is cleaned the same way as in the Name setter, then rejected when it is empty,
		/// equals the current name, is already taken in the SourceParent, or is refused by the SCI
		/// element.
		/// </summary>
		public virtual bool CanSetName(string value) {
			SciLanguageHelper hlp = SciModelAccess.Model.GetLanguageHelper(GetSciElement().Language);
			value = hlp.MakeValidIdentifier(value);
			if (value == null)
				return false;
			value = MakeValidName(value,false);
			bool ok=true;
			if (value == null || value == "" || value == Name)
				ok = false;
			if (ok && this.SourceParent != null) {
				if (!SourceParent.IsUnique(value))
					ok = false;
			}
			if (!GetSciElement().CanSetName(value))
				ok = false;
			if(ok)
			{
				// For a class, a project class already holding the new full name also blocks the
				// rename; e.g. namespace "A.B" and value "C" look up "A.B.C".
				if (GetSciElement() is SciClass)
				{
					SciClass cls = (SciClass)GetSciElement();
					string fullname = cls.Namespace + '.' + value ;
					SciClass hit = Model.SciProject.FindClass(fullname);
					if (null != hit)
					{
						ok = false;
					}
					
				}
			}
			return ok;
		}

		public virtual EcoElement SourceParent {
			get {
				return null;
			}
		}

		/// <summary>
		/// Returns the dictionary-of-arbitrary-strings bag of the element.
		/// </summary>
		public TaggedValueDictionary TaggedValues {
			get {
				return taggedValues;
			}
		}

		/// <summary>
		/// This needs to update the actual sci model in response to
		/// changes to the TaggedValues collection.
		/// </summary>
		internal virtual void TaggedValueChanged() {

			// Maps each existing UmlTaggedValue attribute by name; two attributes with the same
			// name make Hashtable.Add throw.
			Hashtable current_attribs = new Hashtable();
			CodeAttributeDeclaration cda;

			DomHelper dh = this.mkDomHelper();

			// DOM model
			CodeAttributeDeclarationCollection csard = getAttribsOfDomElem(dh);

			// With no field or type the map stays empty, so the default branch removes nothing and
			// the other branch skips every entry.
			if (csard != null) {
				foreach (CodeAttributeDeclaration attrib in csard) {
					if (SciHelper.isUmlTaggedValAttrib(attrib)) {
						current_attribs.Add (SciHelper.getNameFromTaggedValAttrib(attrib), attrib);
					}
				}
			}

			Hashtable definitions = DefaultTaggedValues.Instance.GetDefinitions (this.UmlElementType);

			foreach (DictionaryEntry pair in TaggedValues) {
				string name = (string) pair.Key;
				string val = (string) pair.Value;
				int csaInsert = -1;

				TaggedValueDefinition tvd = (TaggedValueDefinition) definitions[name];

				CodeAttributeDeclaration currentAttrib =
					(CodeAttributeDeclaration) current_attribs[name];

				// A value equal to its definition's default is stored as absence, so any existing
				// attribute for it is removed.
				if (tvd != null && val == tvd.DefaultValue) {
					//
					// The tag has been set to the default value. The action of
					// the default should be implied by the absence of a tagged
					// value so the value should be removed.
					//
					if (currentAttrib != null) {
						csard.Remove (currentAttrib);
					}

				} else {
					if (csard == null)
						continue;
					if (currentAttrib != null) {

						// The rewrite is skipped only when the existing attribute has a single
						// primitive argument whose text equals val.
						if (currentAttrib.Arguments.Count == 1 &&
							( currentAttrib.Arguments[0].Value is CodePrimitiveExpression ) &&
							(((CodePrimitiveExpression) currentAttrib.Arguments[0].Value).Value.ToString() == val)) {
							// same value as before. save ourselves the work.
							continue;
						}

						// The replaced attribute's position is kept so the new
						// UmlTaggedValue(name, val) takes the same slot; new names are appended.
						csaInsert = csard.IndexOf (currentAttrib);
						csard.Remove (currentAttrib);
					}

					cda = new CodeAttributeDeclaration("UmlTaggedValue");

					cda.Arguments.Add (new CodeAttributeArgument (
						new CodePrimitiveExpression (name)));

					cda.Arguments.Add (new CodeAttributeArgument (
						new CodePrimitiveExpression (val)));

					if (csaInsert == -1) {
						csard.Add(cda);
					} else {
						csard.Insert(csaInsert, cda);
					}
				}
			}

			// Changes are committed once for all entries, then MaintainAutoCode runs so subclasses
			// can refresh code that depends on tagged values.
			dh.commitChanges();
			MaintainAutoCode();
		}



		public virtual bool CanDelete() {
			return true;
		}



	}
}
