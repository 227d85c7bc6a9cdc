/*
 * Holds the variables given to OCL expressions and presents them as an IExternalVariableList.
 * Every insertion, and every change to a member variable, runs Changed. Changed notifies
 * subscribers through the publisher and rebuilds a subscription to each variable handle's static
 * context, so a static-context change on any handle calls Changed again through
 * ElementSubscriberAdapter. Names are compared ignoring case for uniqueness, and Merge builds a
 * new collection in which override variables replace same-named base ones.
 */
using System;
using System.Collections;
using System.Text;
using Eco.Services;
using Eco.ObjectRepresentation;
using Eco.Globalization;
using Eco.Subscription;
using Eco.Handles;

namespace Eco.Handles
{
	public sealed class OclVariableCollection : CollectionBase, IExternalVariableList
	{
		private Eco.Subscription.Publisher publisher = new Eco.Subscription.Publisher();

		void IExternalVariableList.Subscribe(ISubscriber subscriber)
		{
			publisher.AddSubscription(subscriber);
		}

		IExternalVariable IExternalVariableList.this[int i]
		{
			get
			{
				return this[i].Variable;
			}
		}

		IExternalVariable IExternalVariableList.this[String name]
		{
			get
			{
				// Scans from the end with an exact, case-sensitive comparison, so among duplicates
				// the last match wins. Unknown names give null.
				for (int i = Count; i-- > 0;)
				{
					if (this[i].Variable.Name == name)
					{
						return this[i].Variable;
					}
				}
				return null;
			}
		}

		private ElementSubscriberAdapter subscriber;

		public OclVariableCollection()
		{
			subscriber = new ElementSubscriberAdapter(this);
		}

		internal void Changed()
		{
			publisher.Send(this, EventArgs.Empty);
			// The old adapter is deactivated and replaced so that subscriptions made for the
			// previous set of handles stop calling Changed.
			subscriber.Deactivate();
			subscriber = new ElementSubscriberAdapter(this);
			// Variables with no handle are skipped, since there is no static context to watch.
			for (int i = 0; i<Count; i++)
			{
				ElementHandle handle = this[i].ElementHandle;
				if (handle != null)
				{
					handle.SubscribeToStaticContext(subscriber);
				}
			}
		}

		/// <summary>
		/// Uniqueness is checked first, against existing names ignoring case, and then the
		/// identifier rule. Each failure throws with a localized message.
		/// </summary>
		internal void ValidateName(String aName)
		{
			if (NameInList(aName))
				throw new System.Exception(ResManager.GetString(this, "sNameNotUnique", aName));
			if (!NameIsValid(aName))
				throw new System.Exception(ResManager.GetString(this, "sInvalidName", aName));
		}

		private Boolean NameInList(String name)
		{
			for (int i = 0; i < Count; i++)
			{
				if (name.ToLower() == this[i].VariableName.ToLower())
					return true;
			}
			return false;
		}

		/// <summary>
		/// Accepts a letter or underscore followed by letters, digits or underscores, compared
		/// after lowering case. "_x1" and "Foo" pass, "1x" fails at the first character, and the
		/// empty string fails because MoveNext finds nothing.
		/// </summary>
		private Boolean NameIsValid(String aName)
		{
			CharEnumerator cEnum = aName.ToLower().GetEnumerator();
			if (cEnum.MoveNext()) {
				if ((cEnum.Current >= 'a') && (cEnum.Current <= 'z') || (cEnum.Current == '_'))
				{
					while (cEnum.MoveNext ())
					{
						if (!(((cEnum.Current >= 'a') && (cEnum.Current <= 'z')) || 
							((cEnum.Current >= '0') && (cEnum.Current <= '9')) ||
							(cEnum.Current == '_')))
							return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts up from 1 until the localized prefix plus the number is free. For example, if
		/// prefix1 and prefix2 exist, it returns prefix3.
		/// </summary>
		private String StringGetUniqueName()
		{
			int idCode = 1;
			String result;
			String variablePreName = ResManager.GetString(this, "sVariableRoot");
			do
			{
				result = variablePreName + idCode.ToString();
				idCode ++;
			}
			while (NameInList(result));

			return result;
		}

		public OclVariable this [int index]
		{
			get
			{
				return ((OclVariable) (this.List[index]));
			}
		}

		/// <summary>
		/// A variable inserted with no name, such as one from the parameterless constructor,
		/// receives the first free generated name.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			OclVariable ocl = (OclVariable) value;
			ocl.SetOwner(this);
			if (ocl.VariableName == null || ocl.VariableName.Length == 0)
				ocl.VariableName = StringGetUniqueName();
			// Changed runs once the item is actually in the list, so the resubscription loop
			// sees the new variable.
			base.OnInsert(index, value);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			Changed();
		}

		/// <summary>
		/// Goes through List so that CollectionBase runs OnInsert and OnInsertComplete for the
		/// variable.
		/// </summary>
		public void Add(OclVariable oclVariable)
		{
			this.List.Add(oclVariable);
		}

		public void AddRange(OclVariable[] oclVariables)
		{
			foreach (OclVariable variable in oclVariables)
			{
				this.Add(variable);
			}
		}

		/// <summary>
		/// Copies rather than moves: each result item is a new OclVariable sharing its source's
		/// definition. A base variable is kept only if no override has the same name ignoring case.
		/// For example, base {a, b} and override {B, c} give {a, B, c}.
		/// </summary>
		public static OclVariableCollection Merge(OclVariableCollection baseVars, OclVariableCollection overrideVars)
		{
			OclVariableCollection result = new OclVariableCollection();
			for (int i = 0; i < baseVars.Count; i++)
			{
				if (!overrideVars.NameInList(baseVars[i].VariableName))
				{
					result.Add(new OclVariable(baseVars[i]));
				}
			}
			for (int i = 0; i<overrideVars.Count; i++)
			{
				result.Add(new OclVariable(overrideVars[i]));
			}
			return result;
		}

		private sealed class ElementSubscriberAdapter : SubscriberAdapterBase
		{
			public ElementSubscriberAdapter(object subscriber) : base(subscriber)
			{
			}

			/// <summary>
			/// Any notification from a watched handle reruns Changed on the collection this adapter
			/// was made for.
			/// </summary>
			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((OclVariableCollection)actualSubscriber).Changed();
			}
		}
	}
}
