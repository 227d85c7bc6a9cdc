/*
 * Defines a named external variable for OCL expressions, bound to a VCL handle. HandleMode picks
 * what the variable stands for. In rmElement mode it is the handle's Element, with that element's
 * subscription and static type. In rmCurrentElement mode it is the handle's CurrentElement, with a
 * collection type unwrapped to its element type. The name is kept unique within the owning
 * TOclVariableCollection, and changes to the name, handle or mode are reported to it through
 * Changed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.Services;
using Eco.Exceptions;
using Eco.Handles;

namespace Eco.Vcl
{
	[TUnitName(@"Eco.Vcl.OclVariables")]
	public class TOclVariableCollectionItem : TCollectionItem, IExternalVariable
	{
		internal string fName;
		internal IVclHandle fHandle;
		internal TRootMode fHandleMode;

		public IClassifier StaticUmlType
		{get{
			IClassifier Result = default(IClassifier);

			// With no handle the type is null. In current-element mode a collection type is
			// unwrapped, since the variable holds a single element of it.
			if (Handle != null)
			{
				if (HandleMode == TRootMode.rmElement)
					Result = ((IStaticContext)(Handle)).StaticUmlType;
				else
				{
					Result = ((IStaticContext)(Handle)).StaticUmlType;
					if (Result is ICollectionType)
						Result = ((ICollectionType)(((IClassifier)(Result)))).ElementType;
				}
			}
			else
				Result = null;

			return Result;
		}}

		public void Subscribe(ISubscriber subscriber)
		{
			// Without a handle the subscriber is not registered anywhere.
			if (Handle != null)
			{
				if (HandleMode == TRootMode.rmElement)
					((ISubscribableElementProvider)(Handle)).SubscribeToElement(((ISubscriber)(subscriber)));
				else
					Handle.SubscribeToCurrentElement(((ISubscriber)(subscriber)));
			}
		}

		public IElement Element
		{get{
			IElement Result = default(IElement);

			if (Handle != null)
			{
				if (HandleMode == TRootMode.rmElement)
					Result = ((IElementProvider)(Handle)).Element;
				else
					Result = Handle.CurrentElement;
			}
			else
				Result = null;

			return Result;
		}}

		public string Name
		{
			get{ return fName; }
			[param: In]
			set{
				if (value != Name)
				{
					// Uniqueness is decided by the collection's NameIsUnique and checked only for
					// a new name.
					if (! (CheckUniqueName(value)))
						throw new System.InvalidOperationException( Eco.Handles.HandlesStringRes.sNameNotUnique(value));

					fName = value;
					VariableCollection.Changed();
				}
			}
		}

		internal bool CheckUniqueName(string name)
		{
			bool Result = false;

			Result = VariableCollection.NameIsUnique(name);
			return Result;
		}

		protected internal override string GetDisplayName()
		{
			string Result = default(string);
			string S = default(string);

			// A new item with no handle shows as "Variable1: Not Connected (CurrentElement)".
			Result = Name;
			if (Handle != null)
				Result = ((string)((((string)(Result)) + (": ")) + (Handle.Name)));
			else
				Result = ((string)(((string)(Result)) + (": Not Connected")));

			if (HandleMode == TRootMode.rmCurrentElement)
				S = " (CurrentElement)";
			else
				S = " (Element)";

			Result = ((string)(((string)(Result)) + (S)));
			return Result;
		}

		protected internal bool CanSetHandleTo(IVclHandle aHandle)
		{
			bool Result = false;

			// A null handle is always allowed. A non-null one is refused when the item has no
			// collection, or when the handle uses the variables of the collection's owner, which
			// would make the variable depend on itself.
			Result = !(((aHandle != null) && ((VariableCollection == null) || (aHandle.UsesVariables(VariableCollection.MyOwner)))));
			return Result;
		}

		public TOclVariableCollectionItem(TCollection Collection) : base(Collection)
		{
			int OfsName = 0;
			string DefName = default(string);

			fHandleMode = TRootMode.rmCurrentElement;
			OfsName = 1;
			DefName = ("Variable") + (OfsName.ToString());
			// Default names are tried as Variable1, Variable2 and so on until NameIsUnique accepts
			// one.
			while (! (VariableCollection.NameIsUnique(DefName)))
			{
				OfsName++;
				DefName = ("Variable") + (OfsName.ToString());
			}

			Name = DefName;
		}

		[Browsable(true)]
		public IVclHandle Handle {get{ return fHandle; } [param: In]
		set{
			if (value == Handle)
				return ;

			// The check runs before assigning, so a refused handle leaves the old one in place and
			// throws the circular-reference exception.
			if (! CanSetHandleTo(value))
				throw new EcoException(Eco.Vcl.Units.HandlesConst.sCircularReference);

			fHandle = value;
			// Asks the new handle to notify the collection's owner when it is freed.
			if (Handle != null)
				Handle.FreeNotification(VariableCollection.MyOwner);
			VariableCollection.Changed();
		}}

		[Browsable(true)]
		[DefaultValue((short)1)]
		public TRootMode HandleMode {get{ return fHandleMode; } [param: In]
		set{
			if (value == HandleMode)
				return ;

			fHandleMode = value;
			VariableCollection.Changed();
		}}

		[Browsable(false)]
		public TOclVariableCollection VariableCollection {get{ return ((TOclVariableCollection)(Collection)); } }
		public bool LinksToHandle(IVclHandle Handle)
		{
			bool Result = false;

			// True when the argument is this item's own handle, or when that handle is rooted and
			// reports a root link to the argument; a null argument never matches directly.
			Result = (((Handle != null) && (Handle == this.Handle)));
			if (!Result && (this.Handle is IRooted))
				Result = ((IRooted)(this.Handle)).IsRootLinkedTo(Handle);

			return Result;
		}
	}
}
