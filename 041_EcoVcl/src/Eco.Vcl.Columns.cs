/*
 * Describes one column of a column collection: a name kept unique within the collection, a query
 * expression, and flags for read-only, nesting and event derivation. Type information is not
 * stored on the item. TypeSystem, the OCL type services, the variable list and StaticUmlType are
 * all read through the owning TColumnCollection's StaticContext, so the item must belong to a
 * collection before they are read. Setters report edits to the collection through Changed, and
 * Name does so only when the value actually changes.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using Eco.Handles;

namespace Eco.Vcl
{
	[TUnitName(@"Eco.Vcl.Columns")]
	public class TColumnCollectionItem : TCollectionItem, IColumn, IHasEditableExpression, IHasTypeSystem, IStaticContext
	{
		internal string fName;
		internal bool fIsReadOnly;
		internal string fExpression;
		internal bool fIsEventDerived;
		internal string fTypeName;
		internal bool fIsNested;
		internal string fNestingName;
		internal string fNullElementRepresentation;

		public Eco.UmlRt.IEcoTypeSystem TypeSystem {get{ return CollectionStaticContext().TypeSystem;}}
		public bool IsHookedUp
		{get{
			bool Result = default(bool);

			// True only when the item sits in a collection whose StaticContext and TypeSystem are
			// both set. Unlike CollectionStaticContext, it returns false instead of throwing when
			// there is no collection, so it can be tested before the type-related properties are
			// read.
			Result = ((Collection!= null) ? ((((TColumnCollection)(((TCollection)(Collection))))).StaticContext != null && (((TColumnCollection)(((TCollection)(Collection))))).StaticContext.TypeSystem != null)
				: false);
			return Result;
		}}

		/// <summary>
		/// The item acts as the static context of its own expression, so an editor sees the element
		/// type from StaticUmlType below.
		/// </summary>
		IStaticContext IHasEditableExpression.StaticContext {get{ return this;}}
		public ExpressionKind ExpressionKind {get{ return ExpressionKind.EkQuery;}}
		public Eco.UmlRt.IClassifier ExpectedType {get{ return null;}}
		public Eco.Services.IOclTypeService OclTypeService {get{ return CollectionStaticContext().OclTypeService;}}
		public Eco.Services.IOclPsTypeService OclPsTypeService {get{ return CollectionStaticContext().OclPsTypeService;}}
		public Eco.Services.IActionLanguageTypeService ActionLanguageTypeService {get{ return CollectionStaticContext().ActionLanguageTypeService;}}
		public Eco.ObjectRepresentation.IExternalVariableList VariableList {get{ return CollectionStaticContext().VariableList;}}
		public Eco.UmlRt.IClassifier StaticUmlType
		{get{
			IClassifier Result = null;

			Result = CollectionStaticContext().StaticUmlType;
			// Columns are evaluated per element, so a collection type is unwrapped: a context
			// typed as a collection of class C makes the column see C.
			if (Result is ICollectionType)
				Result = ((ICollectionType)(Result)).ElementType;
			return Result;
		}}

		public string Name
		{
			get{ return fName; }
			set{
				if (value != Name)
				{
					// The uniqueness check runs only for a new name, so re-assigning the current
					// name never reaches it.
					if ((((TColumnCollection)(Collection)).ContainsColumnNamed(value)))
						throw new System.InvalidOperationException( Eco.Handles.HandlesStringRes.sNameNotUnique(value));

					fName = value;
					Changed();
				}
			}
		}

		public bool IsReadOnly
		{
			get{ return fIsReadOnly; }
			set{
				fIsReadOnly = value;
				Changed();
			}
		}

		public bool AsExternalId
		{get{
			bool Result = false;

			Result = false;
			return Result;
		}}

		public string Expression
		{
			get{ return fExpression; }
			set{
				fExpression = value;
				Changed();
			}
		}

		public bool IsEventDerived
		{
			get{ return fIsEventDerived; }
			set{
				fIsEventDerived = value;
				Changed();
			}
		}

		public string TypeName
		{
			get{ return fTypeName; }
			set{
				fTypeName = value;
				Changed();
			}
		}

		public bool IsNested
		{
			get{ return fIsNested; }
			set{
				fIsNested = value;
				Changed();
			}
		}

		public string NestingName
		{
			get{ return fNestingName; }
			set{
				fNestingName = value;
				Changed();
			}
		}

		public string NullElementRepresentation
		{
			get{ return fNullElementRepresentation; }
			set{
				fNullElementRepresentation = value;
			}
		}

		/// <summary>
		/// Throws when the item has no collection; the result can still be null when the collection
		/// has no StaticContext, which IsHookedUp tests for.
		/// </summary>
		internal Eco.Services.IStaticContext CollectionStaticContext()
		{
			Eco.Services.IStaticContext Result = null;

			if (Collection != null)
				Result = ((TColumnCollection)(Collection)).StaticContext;
			else
				throw new System.InvalidOperationException( Eco.Handles.HandlesStringRes.sOwnerNotSet);

			return Result;
		}

		internal void Changed()
		{
			// On a detached item, changes are not reported anywhere.
			if (Collection != null)
				((TColumnCollection)(Collection)).Changed();
		}

		protected internal override string GetDisplayName()
		{
			string Result = default(string);

			Result = Name;
			return Result;
		}

		public TColumnCollectionItem(TCollection Collection) : base(Collection)
		{
			int OfsName = 0;
			string DefName = default(string);

			fExpression = "";
			OfsName = 1;
			// Picks the first free default name: with Column1 and Column2 already present, the
			// loop stops at Column3.
			DefName = ("Column") + (OfsName.ToString());
			while (((TColumnCollection)(Collection)).ContainsColumnNamed(DefName))
			{
				OfsName++;
				DefName = ("Column") + (OfsName.ToString());
			}

			Name = DefName;
		}
	}
}
