using System.Collections;

namespace Elrevia.Together.EcoSourceModel
{
	/// <summary>
	/// A dictionary in which we keep values for tagged values including default values.
	/// This one will call TaggedValueChanged on its owning class as values are set.
	/// </summary>
	public class TaggedValueDictionary : DictionaryBase
	{
		IDictionary defaults;
		EcoElement owner;

		int notificationCounter = 0;

		internal void IncreaseCounter()
		{
			notificationCounter++;
		}

		internal void DecreaseCounter()
		{
			notificationCounter--;
			// Notifications are batched: the owner is told only when the outermost Decrease brings
			// the counter back to zero. Calls must be paired.
			if (notificationCounter == 0)
			{
				owner.TaggedValueChanged();
			}
		}

		internal TaggedValueDictionary(EcoElement owner, IDictionary defaultValues)
		{
			this.owner = owner;
			defaults = defaultValues;
		}

		/// <summary>
		/// Return a value for a tagged value, if there is no value, use the
		/// default value defined in the Definitions, if no default value
		/// has been defined, return empty string.
		/// </summary>
		public string GetTaggedValue(string tag)
		{			
			object result = Dictionary[tag];
			
			if (result != null)
			{
				return (string)result;
			}

			// A stored value wins over the default, then the definition default is used, and with
			// neither the result is an empty string. defaults must not be null.
			TaggedValueDefinition def = (TaggedValueDefinition)defaults[tag];

			if (def != null)
			{
				return def.DefaultValue;
			}
		
			return "";
		}

		/// <summary>
		/// Retreive a value given a tag name, return it as a bool.  If the value is not
		/// found or is not "true" or "True" , returns false.
		/// </summary>
		public bool GetTaggedValueBool(string tag)
		{
			string val = GetTaggedValue(tag);
			return val == "true" || val == "True";
		}

		/// <summary>
		/// Sets a tagged value fro a  given tag name - issuing a taggedvaluechanged.
		/// The bool passed in will be representet in the string value as lower-cased
		/// bools. 
		/// </summary>
		public void SetTaggedValueBool(string tag, bool value)
		{
			if (value)
			{
				SetTaggedValue(tag, "true");
			}
			else
			{
				SetTaggedValue(tag, "false");
			}
		}

		// only set the tagged value in the dictionary, do not issue a TaggedValueChanged
		// call on the class since we assume that it synchronizes against it's
		// source file anyway.
		internal void FillDictionary(string tag, string value)
		{
			// Add throws if the tag is already stored, so it suits only the first fill of an empty
			// dictionary.
			Dictionary.Add(tag, value);
		}

		/// <summary>
		/// Sets a value read from source, without a TaggedValueChanged; a repeated tag keeps the
		/// last value.
		/// </summary>
		internal void SetValue(string tag, string value)
		{
			Dictionary[tag] = value;
		}

		/// <summary>
		/// Starts a batch of changes; the owner is told once more when the batch ends.
		/// </summary>
		public void BeginBatchUpdate()
		{
			IncreaseCounter();
		}

		public void EndBatchUpdate()
		{
			DecreaseCounter();
		}

		/// <summary>
		/// Set a tagged value - issuing a taggedvaluechanged.
		/// </summary>
		public void SetTaggedValue(string tag, string value)
		{
			// The owner is notified right away, even while the counter is above zero.
			Dictionary[tag] = value;
			owner.TaggedValueChanged();
		}
	}
}
