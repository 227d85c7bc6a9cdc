/*
 * Models UML association ends and associations on top of parsed source elements. Settings such as
 * multiplicity, aggregation, stereotype and the association link are read from custom attributes
 * on the CodeDom member and written back to them. An EcoAssociation holds its two ends in fixed
 * slots, 0 for the client and 1 for the supplier. An end joins a slot at construction, or later
 * through AssignAssoc once an association with its stored name is known. Changes to navigability,
 * owning class or multiplicity run inside model transactions and regenerate the end's property
 * through DomHelper before MaintainAutoCode refreshes generated code. The Refered* methods choose
 * the type names written into that code.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Text;
using Elrevia.Together.OpenAPI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.SCI;

namespace Elrevia.Together.EcoSourceModel {
	/// <summary>
	/// One end of an association. A property element (SciCompoundMember) makes a navigable end, and
	/// a class element makes a non-navigable one.
	/// </summary>
	public class EcoAssociationEnd : EcoStructuralFeature {

		private AggregationKind fAggregation;
		private bool fNavigable;
		/// <summary>
		/// The class the end's property refers to. The other end's Class getter reads it to find
		/// its own class.
		/// </summary>
		private SciClass fSciClass;
		/// <summary>
		/// Set only while the end has no association: it holds the association name that
		/// AssignAssoc matches against, and AssignAssoc clears it on success.
		/// </summary>
		private String fName;
		/// <summary>
		/// The slot (0 or 1) the deferred end takes once AssignAssoc binds it.
		/// </summary>
		private int fIndex;
		private EcoAssociation fAssociation;
		private EcoClass fClass;
		/// <summary>
		/// UML multiplicity text such as "0..1" or "1..*". IsMulti and every Refered* type choice
		/// derive from it.
		/// </summary>
		private String fMultiplicity;

		/// <summary>
		/// With a null assoc the end is deferred: it keeps the unqualified member name and its
		/// index so a later AssignAssoc can place it in the right slot.
		/// </summary>
		public EcoAssociationEnd( SciElement el, CodeTypeMember member, EcoAssociation assoc, EcoClass c, int index ) : base( el ) {
			fAssociation = assoc;
			if( assoc != null ) {
				assoc.AddEnd( this, index );
			} else {
				fName = UnqualifiedName( SciHelper.CodeDomNameForMember( member ) );
				fIndex = index;
			}

			// A missing attribute yields "0..1", whose upper limit is 1, so such an end is
			// single-valued.
			fMultiplicity = SciHelper.GetCustomAttributeString( "multiplicity", member.CustomAttributes, "0..1" );
			CodeExpression aggregation = SciHelper.GetCustomAttributeExpression( "aggregation", member.CustomAttributes );
			// Only a field reference like AggregationKind.Composite is recognised. An unknown
			// field name matches no case and leaves fAggregation at its default value.
			if( aggregation != null && aggregation is CodeFieldReferenceExpression ) {
				switch( ( (CodeFieldReferenceExpression)aggregation ).FieldName ) {
					case "None":
						fAggregation = AggregationKind.None;
						break;
					case "Aggregate":
						fAggregation = AggregationKind.Aggregate;
						break;
					case "Composite":
						fAggregation = AggregationKind.Composite;
						break;
				}
			} else
				fAggregation = AggregationKind.None;

			fClass = c;
			fNavigable = true;
			// For a property, the type it refers to decides fSciClass.
			if ( el is SciCompoundMember ) {
				SciCompoundMember m = (SciCompoundMember)el;
				SciElement elType = ((SciReference)(m.Type)).ReferencedElement;
				if( elType is SciClass ) {
					SciClass cls = (SciClass)elType;
					// A modifier-kind type is scanned for properties or an Item method. Each match
					// with a resolved type overwrites fSciClass, so the last such member wins.
					if( cls.Kind == SciElementKind.KIND_MODIFIER ) {
						// OTA type instead of System.Collections.IList etc.
						foreach (SciElement e in cls.Members) {
							if (e is SciCompoundMember) {
								SciCompoundMember c2 = (SciCompoundMember)e;
								if (c2.Kind == SciElementKind.KIND_PROPERTY || (c2.Kind == SciElementKind.KIND_METHOD && c2.Name == "Item")) {
									SciElement e2 = ((SciReference)c2.Type).ReferencedElement;
									if (e2 != null) {
										fSciClass = (SciClass)e2;
									}
								}
							}
						}
					} else {
						fSciClass = (SciClass)elType;
					}
				} else if( elType is SciCompoundMember ) {
					// When the type refers to a member, the class is looked up by the canonical
					// text of that member's type.
					fSciClass = ((SciCompoundMember)elType).Project.FindClass(( (SciCompoundMember)elType ).Type.GetCanonicalText() );
				}
				SciHelper.GetTaggedValues( member.CustomAttributes, TaggedValues );
				InternalSetStereotype( SciHelper.GetCustomAttributeString( "stereotype", member.CustomAttributes, "" ) );
			}
			else if( el is SciClass ) {
				InternalSetName( SciHelper.GetCustomAttributeString( "name", member.CustomAttributes, this.Name ) );
				fNavigable = false;
			}
		}

		protected override String UmlElementType {
			get { return "AssociationEnd"; }
		}

		/// <summary>
		/// Reached through Association, so it needs the end to be bound.
		/// </summary>
		public override EcoModel Model {
			get { return Association.Model; }
		}

		/// <summary>
		/// Binds a deferred end only while it is unbound and its stored name equals the
		/// association's name. Once bound, further calls do nothing.
		/// </summary>
		internal void AssignAssoc( EcoAssociation assoc ) {
			if( fAssociation == null && fName == assoc.Name ) {
				fAssociation = assoc;
				assoc.AddEnd( this, fIndex );
				fName = null;
			}
		}

		public AggregationKind Aggregation {
			get { return fAggregation; }
			// The attribute written here is the one the constructor parses. None removes it,
			// because an absent attribute already reads back as None.
			set {
				fAggregation = value;
				switch( value )
				{
					default:
						break;
					case AggregationKind.None:
						RemoveCustomAttribute( "aggregation" );
						break;
					case AggregationKind.Aggregate:
						AddCustomAttribute( "aggregation", new CodeFieldReferenceExpression( new CodeTypeReferenceExpression( "AggregationKind" ), "Aggregate" ), null );
						break;
					case AggregationKind.Composite:
						AddCustomAttribute( "aggregation", new CodeFieldReferenceExpression( new CodeTypeReferenceExpression( "AggregationKind" ), "Composite" ), null );
						break;
				}
			}
		}

		/// <summary>
		/// Writes the "association" attribute naming the association type and this end's slot, plus
		/// the multiplicity. The slot is 1 only when this end is end 1 of its association.
		/// </summary>
		internal void UpdateAssocThingy() {
			int index = 0;
			if( this == Association.GetAssociationEnd( 1 ) )
				index = 1;
			// For Delphi, when this end and the association are in different files, the type name
			// is written as a string literal instead of a typeof expression.
			if ( GetSciElement().Project.Language == "delphi" && GetSciElement().ContainingFile != Association.GetSciElement().ContainingFile ) {
				AddCustomAttribute( "association", new CodePrimitiveExpression( Association.GetTypeName() ), new CodePrimitiveExpression( index ) );
			}
			else {
				AddCustomAttribute( "association", new CodeTypeOfExpression( new CodeTypeReference( Association.GetTypeName() ) ), new CodePrimitiveExpression( index ) );
			}
			AddCustomAttribute( "multiplicity", fMultiplicity );
		}

		/// <summary>
		/// Regenerates the owning class and any link class, then renames the property. The
		/// non-forced UpdateElement rewrites it only if it is generated code.
		/// </summary>
		internal override void NameChanged(String oldname) {
			Class.MaintainAutoCode();
			if (Association.LinkClass != null) {
				Association.LinkClass.MaintainAutoCode();
			}
			UpdateElement( false );
		}

		/// <summary>
		/// Mirrors EcoAssociation.CanSetName: an end and its association may not share a name.
		/// </summary>
		public override bool CanSetName( string value ) {
			if( Association.Name == value )
				return false;
			return base.CanSetName( value );
		}

		public bool Navigable {
			get { return fNavigable; }
			set {
				// No-op when the value is unchanged, so no transaction or code rewrite happens.
				if( fNavigable == value )
					return;

				Model.StartTransaction();
				try {
					if( value ) {
						// initialize code
						if( GetSciElement() != null ) {
							GetSciElement().Delete();
						}
						// Turning navigation on replaces the current element with a new public
						// final property typed by the other end's class name.
						CodeMemberProperty property = Class.BuildPropertyCodeDom( Name, OtherEndClass.Name, MemberAttributes.Public | MemberAttributes.Final, "AssociationEnd" );
						SciCompoundMember m = Class.CreateProperty( property );
						InternalSetSciElement( m );
						UpdateElement( true );
						Class.MaintainAutoCode();
					}
					else {
						// remove code away
						GetSciElement().Delete();
						// Turning it off deletes the property and leaves a plain compound member
						// in the association's owner package.
						InternalSetSciElement( Association.Owner.CreateCompoundMember( Name, "AssociationEnd" ) );
					}
					UpdateAssocThingy();
					// Assigned before PropagateCode, which does nothing unless Navigable is true,
					// so the final regeneration sees the new value.
					fNavigable = value;
					Association.MaintainAutoCode();
					// The other end's generated types test OtherAssociationEnd.Navigable, so its
					// code changes too.
					OtherAssociationEnd.PropagateCode();
					PropagateCode();
				} finally {
					Model.EndTransaction();
				}
			}
		}

		public EcoAssociation Association {
			get { return fAssociation; }
		}

		public EcoClass Class {
			// Resolved lazily from the type of the other end's property, which names this end's
			// class. The end is added to that class only when fClass is first filled.
			get {
				if( fClass == null && OtherAssociationEnd != null )
					if ( OtherAssociationEnd.fSciClass != null )
					{
						fClass = Model.EnsuredEcoClassForSciClass( OtherAssociationEnd.fSciClass, null );
						fClass.AddEnd( this );
					}
				return fClass;
			}
			set {
				// An end may not be named like its class. A suffix is appended and raised until
				// CanSetName accepts it, e.g. end "Person" moved to class Person becomes
				// "Person_1", or "Person_2" if that is taken.
				if (Name == value.Name)
				{
					// Association end names must not be the same as the class containing the end.
					// (When the association expander is active, then the association could not be generated with this error.)
					String newName;
					int n = 1;
					while (true) {
						newName = Name + "_" + n;
						if (CanSetName(newName))
						{
							break;
						}
						n++;
					}
					Name = newName;
				}

				Model.StartTransaction();
				try {
					// Only a navigable end has a property to move. A non-navigable end just
					// switches its class.
					if (Navigable) {
						DomHelper oldHelper = new DomHelper (GetSciElement(), Model.Project);
						DomHelper newHelper = new DomHelper(value.GetSciClass(), Model.Project);
						
						// Copy code from old property to a new property
						CodeMemberProperty oldProp = (CodeMemberProperty)oldHelper.GetCodeTypeMember();
						CodeMemberProperty newProp = new CodeMemberProperty();
						EcoCodeDomUtil.CopyCodeMemberPropertyToCodeMemberProperty(oldProp, newProp);
						// Source positions are cleared so the copied statements carry no line
						// information from the old class's file.
						foreach (CodeStatement stmt in oldProp.GetStatements)
						{
							stmt.LinePragma = null;
						}
						foreach (CodeStatement stmt in oldProp.SetStatements)
						{
							stmt.LinePragma = null;
						}
						newProp.GetStatements.AddRange (oldProp.GetStatements);
						newProp.SetStatements.AddRange (oldProp.SetStatements);

						// Add new property to new class
						newHelper.GetClassDef().Members.Add( newProp );
						newHelper.CommitChanges();
						oldHelper = null;
						newHelper = null;
						
						// Remove member from old class
						oldHelper = new DomHelper(GetSciElement(), Model.Project);
						oldHelper.GetClassDef().Members.Remove (oldHelper.GetCodeTypeMember());
						oldHelper.CommitChanges();
						oldHelper = null;
						
						// Create new property
						SciCompoundMember prop = value.CreateProperty( Name );
						InternalSetSciElement( prop );
					}
					fClass = value;
					// The other end's property is typed by this end's class, so it is regenerated.
					OtherAssociationEnd.PropagateCode();
				} finally {
					Model.EndTransaction();
				}
			}
		}

		public override EcoElement SourceParent {
			get { return Class; }
		}

		/// <summary>
		/// Forces regeneration, but only for a navigable end.
		/// </summary>
		internal void PropagateCode() {
			if( Navigable ) {
				UpdateElement( true );
			}
		}

		/// <summary>
		/// Rebuilds the property from a copy and reinserts it at the same index so member order is
		/// kept. Without force, only members recognised as generated code are touched.
		/// </summary>
		internal void UpdateElement( bool force ) {
			if( !Navigable )
				return;
			DomHelper helper = new DomHelper( GetSciElement(), Model.Project );
			CodeMemberProperty property = (CodeMemberProperty)helper.GetCodeTypeMember();
			if( force || SciHelper.IsEcoCodeMember( property ) ) {
				CodeMemberProperty newProp = new CodeMemberProperty();
				EcoCodeDomUtil.CopyCodeMemberPropertyToCodeMemberProperty( property, newProp );
				// Takes the end's current name so a rename reaches the code.
				newProp.Name = this.Name; // if there's a name change!
				int i = helper.GetClassDef().Members.IndexOf( property );
				helper.GetClassDef().Members.RemoveAt( i );
				WriteCode( newProp );
				helper.GetClassDef().Members.Insert( i, newProp );
				helper.CommitChanges();
				Class.MaintainAutoCode();
			}
		}

		/// <summary>
		/// The getter returns the "_Name" member. A multi end wraps it in a new adapter, e.g.
		/// "Orders" gives return new &lt;adapter&gt;(this._Orders), and gets no setter. A single
		/// end gets a setter only when IsSettable.
		/// </summary>
		private void WriteCode( CodeMemberProperty property ) {
			CodePropertyReferenceExpression reference = new CodePropertyReferenceExpression( new CodeThisReferenceExpression(), "_" + this.Name );
			CodeCommentStatement comment = new CodeCommentStatement( EcoSourceModelResources.GetString( "sUserCodeHere" ) );
			CodeCommentStatement comment2 = new CodeCommentStatement( EcoSourceModelResources.GetString( "sInterfaceSectionProperty" ) );
			CodeTypeReference type = new CodeTypeReference( ReferedType() );
			property.Type = type;
			if( IsMulti ) {
				CodeTypeReference type2 = new CodeTypeReference( ReferedAdapterType() );
				CodeMethodReturnStatement ret = new CodeMethodReturnStatement( new CodeObjectCreateExpression( type2, new CodeExpression[] { reference } ) );
				property.GetStatements.Add( comment );
				// Delphi projects get an extra marker comment in the getter.
				if( GetSciElement().SciProject.Language == "delphi" )
					property.GetStatements.Add( comment2 );
				property.GetStatements.Add( ret );
			} else {
				property.GetStatements.Add( comment );
				if( GetSciElement().SciProject.Language == "delphi" )
					property.GetStatements.Add( comment2 );
				property.GetStatements.Add( new CodeMethodReturnStatement( reference ) );
				if( IsSettable ) {
					property.SetStatements.Add( new CodeAssignStatement( reference, new CodePropertySetValueReferenceExpression() ) );
				}
			}
		}

		private void SetClass( EcoClass c ) {
			fClass = c;
		}

		/// <summary>
		/// Null for an unbound end. If this end is not in slot 0, slot 0 is returned, so an end
		/// held in neither slot gets end 0.
		/// </summary>
		public EcoAssociationEnd OtherAssociationEnd {
			get {
				if( Association != null ) {
					if( Association.GetAssociationEnd( 0 ) == this )
						return Association.GetAssociationEnd( 1 );
					else
						return Association.GetAssociationEnd( 0 );
				}
				return null;
			}
		}

		public EcoClass OtherEndClass {
			get {
				EcoAssociationEnd otherEnd = OtherAssociationEnd;
				if( otherEnd != null )
					return otherEnd.Class;
				return null;
			}
		}

		public String Multiplicity {
			get { return fMultiplicity; }
			set {
				Model.StartTransaction();
				try {
					// The attribute is always rewritten. The property is regenerated only when the
					// end switches between single and multi, e.g. "0..1" to "1" does not
					// regenerate, but "0..1" to "0..*" does.
					bool oldIsMulti = IsMulti;
					fMultiplicity = value;
					AddCustomAttribute( "multiplicity", fMultiplicity );
					if( oldIsMulti != IsMulti ) {
						UpdateElement( true );
					}
					MaintainAutoCode();
					Class.MaintainAutoCode();
				} finally {
					Model.EndTransaction();
				}
			}
		}

		/// <summary>
		/// True when the upper bound exceeds 1: "0..1" is single, "1..*" and "0..2" are multi.
		/// </summary>
		public bool IsMulti {
			get {
				return GetUpperLimitForMultiplicity( Multiplicity ) > 1;
			}
		}

		/// <summary>
		/// Reads the part after ".." or, without "..", the whole trimmed text. Null or blank gives
		/// 1; "n", "*", text that does not parse, or a negative number gives Int32.MaxValue. For
		/// example "2..5" gives 5, "3" gives 3 and "0..x" gives Int32.MaxValue.
		/// </summary>
		public static int GetUpperLimitForMultiplicity( string multiplicity ) {
			if( multiplicity == null || multiplicity.Trim() == "" )
				return 1;

			int index = multiplicity.IndexOf( ".." );
			String uml;
			if( index == -1 )
				uml = multiplicity.Trim();
			else
				uml = multiplicity.Substring( index + 2, multiplicity.Length - index - 2 ).Trim();
			if( uml == "n" || uml == "*" )
				return Int32.MaxValue;

			int upperLimit = 0;
			try {
				upperLimit = Int32.Parse( uml );
			} catch {
				upperLimit = Int32.MaxValue;
			}
			if( upperLimit < 0 )
				upperLimit = Int32.MaxValue;
			return upperLimit;
		}

		/// <summary>
		/// Writes the multiplicity again, so the code of both classes follows a renamed class.
		/// </summary>
		internal void ResetMultiplicity() {
			// Assigning the same value still runs the setter, which rewrites the attribute and
			// refreshes the code of this end and its class.
			Multiplicity = Multiplicity;
		}

		/// <summary>
		/// Binds a deferred end to the association found for it; null leaves the end as it is.
		/// </summary>
		internal void SetOtherAssociationEnd( EcoAssociation assoc ) {
			if( assoc != null )
				AssignAssoc( assoc );
		}

		/// <summary>Type of the generated "_name" member: IList for a multi end.</summary>
		internal String GetMemberType() {
			return ReferedLocalType();
		}

		/// <summary>Type the generated member casts MemberByIndex to.</summary>
		internal String GetMemberDecl() {
			return ReferedLocalCreateType();
		}

		/// <summary>Name of the role to the link object; see QualifiedTypeName.</summary>
		public String LinkName {
			get { return QualifiedTypeName(); }
		}

		/// <summary>Type of the generated "_link" member.</summary>
		internal String LinkDecl() {
			return ReferedLocalLinkCreateType();
		}

		/// <summary>Type the generated link member casts MemberByIndex to.</summary>
		internal String LinkReturnDecl() {
			return ReferedQualifiedLocalLinkType();
		}

		/// <summary>Type of the public link role: the link class or its list.</summary>
		internal String MemberDecl {
			get { return ReferedLocalLinkType(); }
		}

		/// <summary>The list adapter a multi link role is wrapped in.</summary>
		internal String ListAdapterDecl {
			get { return ReferedLinkReverseSideAdapterType(); }
		}

		/// <summary>
		/// The (single) type of the object at this end's other side, as the setter and the link
		/// class cast it.
		/// </summary>
		internal String AssociationEnd {
			get {
				// With a link class, the type comes from the link-aware variant; otherwise it is
				// the qualified type of the other side.
				if( HasLinkRole )
					return ReferedReverseSideLinkType();
				return ReferedCreateType();
			}
		}

		/// <summary>The Delphi type the setter casts the value to.</summary>
		internal String TClassType() {
			return AssociationEnd;
		}

		public bool HasLinkRole {
			get {
				return Association != null && Association.LinkClass != null;
			}
		}

		/// <summary>
		/// Only a single-valued end of a non-derived association can be assigned. It needs a bound
		/// association.
		/// </summary>
		public override bool IsSettable {
			get {
				return base.IsSettable && !IsMulti && !Association.Derived;
			}
		}

		/// <summary>
		/// Property type for the end. Without another class it is System.Object. For Delphi across
		/// files, a navigable other end gives untyped IList or System.Object, and otherwise
		/// qualified names. In all other cases the short list or class name is used.
		/// </summary>
		internal String ReferedType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != OtherEndClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" ) {
				if ( OtherAssociationEnd.Navigable ) {
					if ( IsMulti ) {
						return "IList"; // don't code for class
					} else {
						return "System.Object"; // don't code for class
					}
				} else {
					if( IsMulti )
						return OtherEndClass.QualifiedListName;
					else
						return OtherEndClass.QualifiedName;
				}
			}
			if( IsMulti )
				return OtherEndClass.ListName;
			else
				return OtherEndClass.Name;
		}

		/// <summary>
		/// Delphi across files with a navigable other end uses the generic ObjectListAdapter;
		/// otherwise the other class's qualified adapter name is used.
		/// </summary>
		internal String ReferedAdapterType() {
			if ( Class.GetSciElement().ContainingFile != OtherEndClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" && OtherAssociationEnd.Navigable) {
				return "ObjectListAdapter";
			}
			return OtherEndClass.QualifiedListAdapterName;
		}

		/// <summary>
		/// Same branches as ReferedType, except that the final single case returns the qualified
		/// class name.
		/// </summary>
		internal String ReferedCreateType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != OtherEndClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" ) {
				if ( OtherAssociationEnd.Navigable ) {
					if ( IsMulti ) {
						return "IList"; // don't code for class
					} else {
						return "System.Object"; // don't code for class
					}
				} else {
					if( IsMulti )
						return OtherEndClass.QualifiedListName;
					else
						return OtherEndClass.QualifiedName;
				}
			}
			if( IsMulti )
				return OtherEndClass.ListName;
			else
				return OtherEndClass.QualifiedName;
		}

		/// <summary>
		/// A multi end is IList on every branch. A single end across Delphi files is System.Object
		/// only when the other end is navigable.
		/// </summary>
		internal String ReferedLocalType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != OtherEndClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" ) {
				if ( IsMulti )
					return "IList";
				if ( OtherAssociationEnd.Navigable )
					return "System.Object";
				return OtherEndClass.QualifiedName;
			}
			if( IsMulti )
				return "IList";
			return OtherEndClass.Name;
		}

		internal String ReferedLocalCreateType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != OtherEndClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" && OtherAssociationEnd.Navigable ) {
				if( IsMulti )
					return "IList";
				return "System.Object";
			}
			if( IsMulti )
				return "IList";
			return OtherEndClass.QualifiedName;
		}

		/// <summary>
		/// The link variants compare this end's class file with the link class's file and return
		/// link class names instead of other-end names.
		/// </summary>
		internal String ReferedLocalLinkType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != Association.LinkClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" ) {
				if ( IsMulti )
					return "IList";
				if ( OtherAssociationEnd.Navigable )
					return "System.Object";
				return Association.LinkClass.QualifiedName;
			}
			if( IsMulti )
				return Association.LinkClass.ListName;
			return Association.LinkClass.Name;
		}

		internal String ReferedLocalLinkCreateType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != Association.LinkClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" ) {
				if ( IsMulti )
					return "IList";
				if ( OtherAssociationEnd.Navigable )
					return "System.Object";
				return Association.LinkClass.QualifiedName;
			}
			if( IsMulti )
				return "IList";
			return Association.LinkClass.Name;
		}

		internal String ReferedQualifiedLocalLinkType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( Class.GetSciElement().ContainingFile != Association.LinkClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" && OtherAssociationEnd.Navigable ) {
				if( IsMulti )
					return "IList";
				return "System.Object";
			}
			if( IsMulti )
				return "IList";
			return Association.LinkClass.QualifiedName;
		}

		/// <summary>
		/// Compares the other end's class file, not this end's, with the link class's file.
		/// </summary>
		internal String ReferedReverseSideLinkType() {
			if ( OtherEndClass == null ) return "System.Object";
			if ( OtherEndClass.GetSciElement().ContainingFile != Association.LinkClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" && OtherAssociationEnd.Navigable )
				return "System.Object";
			return OtherEndClass.QualifiedName;
		}

		internal String ReferedLinkReverseSideAdapterType() {
			if ( Class.GetSciElement().ContainingFile != Association.LinkClass.GetSciElement().ContainingFile && GetSciElement().Project.Language == "delphi" && OtherAssociationEnd.Navigable ) {
				return "ObjectListAdapter";
			}
			return Association.LinkClass.QualifiedListAdapterName;
		}

		/// <summary>
		/// Empty without a link class. In a self-association both roles would share the link class
		/// name, so the end name is appended, e.g. link "Marriage" with end "Husband" gives
		/// "Marriage_Husband".
		/// </summary>
		internal String QualifiedTypeName() {
			if( Association.LinkClass != null )
			{
				if ( OtherEndClass == Class)
					return Association.LinkClass.Name + '_' + Name; // can't be the same as the class containing it.
				return Association.LinkClass.Name;
			}
			return "";
		}
	}

	/// <summary>
	/// An association with two end slots, optionally backed by a link class. It is registered with
	/// the model under GetTypeName.
	/// </summary>
	public class EcoAssociation : EcoElement {
 		private EcoPackage fOwner;

		private EcoClass fLinkClass;
		// maintain the ends here instead
		private EcoAssociationEnd[] fEnds;

		/// <summary>
		/// fOwner must be set before UpdateAssociationName, because Model is read through Owner.
		/// </summary>
		private void Construct( SciClass el, CodeTypeDeclaration typedecl, EcoPackage owner, EcoClass linkClass ) {
			if ( linkClass != null ) {
				linkClass.AddAssoc( this );
				fLinkClass = linkClass;
			}

			fOwner = owner;
			fEnds = new EcoAssociationEnd[2];
			Model.UpdateAssociationName( this, GetTypeName() );

			if ( typedecl != null ) {
				SciHelper.GetTaggedValues( typedecl.CustomAttributes, TaggedValues );
				InternalSetStereotype( SciHelper.GetCustomAttributeString( "stereotype", typedecl.CustomAttributes, "" ) );
			}
		}

		/// <summary>
		/// Stored as the "derived" tagged value; a derived association makes its ends non-settable.
		/// </summary>
		public bool Derived {
			get { return TaggedValues.GetTaggedValueBool( "derived" ); }
			set { TaggedValues.SetTaggedValueBool( "derived", value ); }
		}

		protected override String UmlElementType {
			get { return "Association"; }
		}

		/// <summary>
		/// In one transaction: detaches the link class, deletes both ends, deletes itself, then
		/// leaves its owner package.
		/// </summary>
		public override void Delete() {
			Model.StartTransaction();
			try {
				// LinkClass is an element! Delete it first by removing it's link.
				if ( LinkClass != null )
					LinkClass = null;
				SupplierEnd.Delete();
				ClientEnd.Delete();
				base.Delete();
				Owner.RemoveAssociation( this );
			} finally {
				Model.EndTransaction();
			}
		}

		public override EcoModel Model {
			get { return Owner.Model; }
		}

		public EcoAssociation( SciClass el, CodeTypeDeclaration typedecl, EcoPackage owner ) : base( el ) {
			Construct( el, typedecl, owner, null );
		}

		// Unparsed creation
		internal EcoAssociation( SciClass el, CodeTypeDeclaration typedecl, EcoPackage owner, EcoClass linkClass )
			: base( el ) {
				Construct( el, typedecl, owner, linkClass );
		}

		public EcoPackage Owner {
			get { return fOwner; }
			// Moves the association between packages and regenerates its code.
			set {
				fOwner.RemoveAssociation( this );
				fOwner = value;
				fOwner.AddAssociation( this );

				MaintainAutoCode();
			}
		}

		/// <summary>
		/// Tagged values can affect names, so both ends refresh their generated code. The refresh
		/// is non-forced.
		/// </summary>
		internal override void TaggedValueChanged() {
			base.TaggedValueChanged();
			// update names (and the rest) through EcoAssociationEnd
			GetAssociationEnd( 0 ).UpdateElement( false );
			GetAssociationEnd( 1 ).UpdateElement( false );
		}

		public override EcoElement SourceParent {
			get { return Owner; }
		}

		/// <summary>
		/// Swaps the link class, renames the association after it, and moves the association's
		/// element onto the link class. When the link is removed, the association gets its own
		/// member back.
		/// </summary>
		public EcoClass LinkClass {
			get { return fLinkClass; }
			set {
				EcoClass oldLinkClass = fLinkClass;
				if( fLinkClass != null )
					// The EcoClass should not use this any longer
					fLinkClass.AssociationCreated( null );
				fLinkClass = value;

				if( fLinkClass != null )
					fLinkClass.AssociationCreated( this );

				if( LinkClass != null )
					this.InternalSetName( LinkClass.Name );

				MaintainAutoCode();
				
				if ( oldLinkClass != null && LinkClass == null ) {
					// Removing the link class recreates a standalone "Association" member in the
					// owner package and rewrites its tagged values there.
					InternalSetSciElement( Owner.CreateCompoundMember( Name, "Association" ) );
					TaggedValueChanged();
				}

				if ( oldLinkClass != null )
					oldLinkClass.InternalSetNameSpace( null );

				if( LinkClass != null ) {
					// Move These to the Link-class...
					SciElement myself = GetSciElement();
					InternalSetSciElement( LinkClass.GetSciElement() );
					InternalSetNameSpace( "AssociationClass" );

					// The association's own member is deleted only when it had one, which is when
					// no link class was set before.
					if ( oldLinkClass == null )
						myself.Delete();

					// Tagged values are copied into the link class in one batch.
					LinkClass.TaggedValues.BeginBatchUpdate();
					foreach( DictionaryEntry entry in TaggedValues ) {
						String key = (String)entry.Key;
						String value2 = (String)entry.Value;
						LinkClass.TaggedValues.SetTaggedValue( key, value2 );
					}
					LinkClass.TaggedValues.EndBatchUpdate();
				}

				// GetTypeName changes with the link class, so both ends rewrite their association
				// attribute.
				ClientEnd.UpdateAssocThingy();
				SupplierEnd.UpdateAssocThingy();
				ClientEnd.Class.MaintainAutoCode();   // Update generated source code
				SupplierEnd.Class.MaintainAutoCode(); // Update generated source code
			}
		}

		/// <summary>The link class was renamed: the association takes its name.</summary>
		internal void SetName( string name ) {
			AssignName( name );
		}

		/// <summary>
		/// Renames, re-registers the type name with the model, and refreshes both ends' association
		/// attributes.
		/// </summary>
		internal void AssignName( string name ) {
			InternalSetName(name);
			Model.UpdateAssociationName(this, GetTypeName());
			MaintainAutoCode();	  // update generated source code
			GetAssociationEnd(0).UpdateAssocThingy();
			GetAssociationEnd(1).UpdateAssocThingy();
		}

		/// <summary>
		/// Rejects a name used by either end. Empty slots are skipped.
		/// </summary>
		public override bool CanSetName( string value ) {
			EcoAssociationEnd end = GetAssociationEnd( 0 );
			if( end != null && end.Name == value )
				return false;
			end = GetAssociationEnd( 1 );
			if( end != null && end.Name == value )
				return false;
			return base.CanSetName( value );
		}

		/// <summary>
		/// A rename also renames any link class, keeping the two names equal.
		/// </summary>
		internal override void NameChanged(String oldname) {
			if( LinkClass != null )
				LinkClass.Name = Name;
			Model.UpdateAssociationName(this, GetTypeName());
			MaintainAutoCode();	  // update generated source code
			GetAssociationEnd(0).UpdateAssocThingy(); // When this class (if a class association) is renamed
			GetAssociationEnd(1).UpdateAssocThingy(); // the other end's associated class is changed
		}

		public EcoAssociationEnd GetAssociationEnd( int Index ) {
			return fEnds[Index];
		}

		/// <summary>
		/// Counts filled slots in order: a filled slot 1 with an empty slot 0 still counts 0.
		/// </summary>
		public int GetAssociationEndCount() {
			if( fEnds[0] == null )
				return 0;
			if( fEnds[1] == null )
				return 1;
			return 2;
		}

		public EcoAssociationEnd SupplierEnd {
			get { return GetAssociationEnd( 1 ); }
		}

		public EcoAssociationEnd ClientEnd {
			get { return GetAssociationEnd( 0 ); }
		}

		/// <summary>
		/// Overwrites the slot; a previous end there is dropped without notice.
		/// </summary>
		internal void AddEnd( EcoAssociationEnd end, int index ) {
			fEnds[index] = end;
		}

		/// <summary>
		/// Without a link class the name is qualified by the package, e.g. package "Core" and name
		/// "Owns" give "Core.Owns". With a link class it is just "Owns".
		/// </summary>
		internal String GetTypeName() {
			if( LinkClass == null )
				return Owner.Name + '.' + Name;
			return Name;
		}

	}
}
