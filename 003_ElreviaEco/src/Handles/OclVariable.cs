/*
 * Binds a name to an element handle so OCL expressions can use that handle's element as a
 * variable. The pair lives in a private VariableDefinition that implements IExternalVariable. It
 * is never changed in place: each edit to the name or handle builds a new one and tells the owning
 * OclVariableCollection, which republishes and resubscribes. The collection sets the owner on
 * insert, and LinksToHandle lets callers find variables that reach a given handle.
 */
using System;
using System.Text;
using System.ComponentModel;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.Globalization;

namespace Eco.Handles
{
	[TypeConverter("Elrevia.Eco.Handles.Design.OclVariableConverter, Elrevia.Eco.Handles.Design"), Serializable()]
	public sealed class OclVariable
	{
		/// <summary>
		/// Forwards element, static type and subscription to the handle, returning null or doing
		/// nothing when no handle is set.
		/// </summary>
		private sealed class VariableDefinition : IExternalVariable
		{
			private Eco.Handles.ElementHandle elementHandle;
			private String variableName;

			IElement IExternalVariable.Element
			{
				get
				{
					// Like Subscribe, this getter tolerates a missing handle.
					if (this.elementHandle == null)
						return null;
					return this.elementHandle.Element;
				}
			}

			public IStaticContext StaticContext
			{
				get
				{
					// The handle itself serves as the static context, so this is null when no
					// handle is set.
					return this.elementHandle;
				}
			}

			void IExternalVariable.Subscribe(ISubscriber subscriber)
			{
				if (this.elementHandle != null)
				{
					elementHandle.SubscribeToElement(subscriber);
				}
			}

			IClassifier IExternalVariable.StaticUmlType
			{
				get
				{
					if (this.StaticContext == null)
						return null;
					return this.StaticContext.StaticUmlType;
				}
			}

			public String Name
			{
				get
				{
					return variableName;
				}
			}

			public VariableDefinition(String aVariableName, Eco.Handles.ElementHandle aHandle)
			{
				variableName = aVariableName;
				elementHandle = aHandle;
			}


			public Eco.Handles.ElementHandle ElementHandle
			{
				get
				{
					return elementHandle;
				}
			}
		}

		private VariableDefinition variableDefinition;
		private OclVariableCollection owner;

		internal Boolean LinksToHandle(ElementHandle handle)
		{
			// A direct match counts, and so does a RootedHandle whose IsRootLinkedTo reports a
			// link to the given handle.
			Boolean Result = (this.ElementHandle != null) && (handle == this.ElementHandle);
			if (!Result && this.ElementHandle is RootedHandle)
			{
				Result = (this.ElementHandle as RootedHandle).IsRootLinkedTo(handle);
			}
			return Result;
		}

		internal void SetOwner(OclVariableCollection value)
		{
			owner = value;
		}

		/// <summary>
		/// Starts with an empty name and no handle; inserting it into a collection then gives it a
		/// generated name.
		/// </summary>
		public OclVariable()
		{
			SetDefinition("", null);
		}

		public OclVariable(String variableName, Eco.Handles.ElementHandle elementHandle)
		{
			SetDefinition(variableName, elementHandle);
		}

		/// <summary>
		/// Shares the source's definition object but not its owner. Definitions are replaced rather
		/// than edited, so later edits to either variable leave the other unchanged.
		/// </summary>
		public OclVariable(OclVariable oclVariable)
		{
			variableDefinition = oclVariable.variableDefinition;
		}

		private void SetDefinition(String variableName, Eco.Handles.ElementHandle elementHandle)
		{
			// Replaced, not edited, so anything still holding the old definition keeps the old
			// name and handle.
			variableDefinition = new VariableDefinition(variableName, elementHandle);
			// The owner is null until the variable is inserted, so edits made before then notify
			// nobody.
			if (owner != null)
				owner.Changed();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Eco.ObjectRepresentation.IExternalVariable Variable
		{
			get
			{
				return variableDefinition;
			}
		}

		public override String ToString()
		{
			// Shows the handle's site name. For example, a variable named self bound to a sited
			// handle named Customers gives "self: Customers". Without a handle or site, the
			// localized not-connected text follows the colon instead.
			if (variableDefinition.ElementHandle != null && variableDefinition.ElementHandle.Site != null)
				return variableDefinition.Name + ": " + variableDefinition.ElementHandle.Site.Name;
			else
				return variableDefinition.Name + ": " + ResManager.GetString(this, "sNotConnected");
		}

		[LocalizableCategory("sCategoryOCL"), LocalizableDescription("sPropertyVariableName")]
		public String VariableName
		{
			get
			{
				return variableDefinition.Name;
			}
			set
			{
				SetDefinition(value, variableDefinition.ElementHandle);
			}
		}

		[LocalizableDescription("sPropertyElementHandle"), LocalizableCategory("sCategoryConnections")]
		public ElementHandle ElementHandle
		{
			get
			{
				return variableDefinition.ElementHandle;
			}
			set
			{
				SetDefinition(variableDefinition.Name, value);
			}
		}
	}
}
