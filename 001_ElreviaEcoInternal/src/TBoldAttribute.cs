/*
 * Stores one model attribute's value in a private field and checks each value against the model's
 * declared type before it is stored. Current-value reads and writes clone arrays, so callers never
 * share an array instance with the stored content. Fetched values go to the owning system's
 * old-value handler instead of the field, and changes that write the field are bracketed by a
 * pre-change notice and a Changed call.
 */
using Eco.DataRepresentation;
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Eco.Cache;
using Eco.Internal.Units;
using Eco.UmlRt;
namespace Eco.Internal
{
	[TUnitName("Elrevia.Eco.Internal.BoldSystem")]
	public class TBoldAttribute : TBoldMember
	{
		private object content;
		protected internal object Content
		{
			get
			{
				return this.content;
			}
			set
			{
				this.content = value;
			}
		}
		protected internal override IBoldValue GetProxyObject(TBoldObject OwningObject, TBoldDomainElementProxyMode Mode)
		{
			return new AttributeValueProxy(this, OwningObject, Mode);
		}
		/// <summary>
		/// Requires the exact runtime type, so an instance of a subclass of the declared type is
		/// rejected, while null always passes.
		/// </summary>
		private void CheckValueType(object value)
		{
			if (value != null && !object.Equals(value.GetType(), UMLType.ObjectType))
			{
				throw new Exception(BoldUtils.Format("Tried to assign a value to %s.%s that is not compatible with the model  (was: %s, expected %s)", new object[]
				{
					((IModelElement)base.StructuralFeature.Owner).Name,
					((IModelElement)base.StructuralFeature).Name,
					value.GetType().ToString(),
					UMLType.ObjectType.ToString()
				}));
			}
		}
		protected internal override void SetCurrentValue_cache(TBoldObject OwningObject, object value)
		{
			this.CheckValueType(value);
			// The handler is told before the field is overwritten, so it can still see the value
			// being replaced.
			OwningObject.BoldSystem.OldValueHandler.MemberValuePreChange(OwningObject, this);
			if (UMLType.ObjectType.IsArray && value != null)
			{
				this.Content = ((Array)value).Clone();
			}
			else
			{
				this.Content = value;
			}
			this.Changed(OwningObject, false);
		}
		protected internal override object GetCurrentValue_cache(TBoldObject OwningObject)
		{
			object result;
			if (UMLType.ObjectType.IsArray && this.Content != null)
			{
				result = ((Array)this.Content).Clone();
			}
			else
			{
				result = this.Content;
			}
			return result;
		}
		protected internal override void SetBoxedContent(TBoldObject OwningObject, object Value)
		{
			// An Invalid state forces the write even when the value is equal, which refreshes the
			// member; otherwise an equal value is skipped. Unlike the next method, this path does
			// no type check.
			if (this.GetBoldPersistenceState(OwningObject) == PersistenceState.Invalid || !object.Equals(Value, this.Content))
			{
				base.PreChange(OwningObject);
				this.Content = Value;
				this.Changed(OwningObject, false);
			}
		}
		protected internal override void SetCurrentAndFetchedValue(object Value, TBoldObject OwningObject)
		{
			if (this.GetBoldPersistenceState(OwningObject) == PersistenceState.Invalid || !object.Equals(Value, this.Content))
			{
				this.CheckValueType(Value);
				base.PreChange(OwningObject);
				this.Content = Value;
				this.Changed(OwningObject, false);
			}
		}
		protected internal override void SetFetchedValue(TBoldObject OwningObject, object Value)
		{
			this.CheckValueType(Value);
			if (UMLType.ObjectType.IsArray && Value != null)
			{
				Value = ((Array)Value).Clone();
			}
			// The fetched value is kept by the handler rather than in this field, and
			// GetFetchedValue reads it back through GetOldBoxedValue.
			OwningObject.BoldSystem.OldValueHandler.SetOldValue(OwningObject, this, Value);
		}
		protected internal override object GetFetchedValue(TBoldObject OwningObject)
		{
			return this.GetOldBoxedValue(OwningObject);
		}
		protected internal override void FreeContent()
		{
			this.Content = null;
		}
		public override object GetBoxedContent(TBoldObject OwningObject)
		{
			return this.Content;
		}
		public override bool IsEqualToValue(TBoldObject OwningObject, IBoldValue Value)
		{
			// With object.Equals, a null Content matches only a null BoxedContent.
			return object.Equals(this.Content, Value.BoxedContent);
		}
		static TBoldAttribute()
		{
			// Runs the static constructor of the BoldSystem unit before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldSystem).TypeHandle);
		}
		public TBoldAttribute(TBoldObject OwningObject, TBoldMemberRTInfo MemberRTInfo) : base(OwningObject, MemberRTInfo)
		{
		}
	}
}
