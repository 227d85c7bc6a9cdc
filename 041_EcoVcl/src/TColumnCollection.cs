/*
 * Stores column items in a collection tied to an owner object and lets foreach walk them through a
 * private index-based enumerator. Each item update reported by the base collection raises the
 * single OnChange handler. The constructor's owner is both the persistence owner and, by a cast,
 * the static context.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Eco.Services;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Eco.Vcl
{
	[UnitName("Eco.Vcl.Columns")]
	public class TColumnCollection : TCollection, IEnumerable
	{
		/// <summary>
		/// Reads the live Count and item at FIndex on each call, so edits made during a walk change
		/// what is seen.
		/// </summary>
		private class TColumnCollectionEnumerator : IEnumerator
		{
			internal int FIndex;

			internal TColumnCollection FCollection;

			public TColumnCollectionEnumerator(TColumnCollection ACollection)
				: base()
			{
				FIndex = -1;
				FCollection = ACollection;
			}
			
			public object Current
			{
				get
				{
					object result = default(object);
					result = FCollection.get_Items(FIndex);
					return result;
				}
			}
			
			public bool MoveNext()
			{
				bool result = false;
				// For three items FIndex goes 0, 1, 2 and the fourth call returns false; when
				// empty, -1 < -1 fails at once.
				result = (FIndex < FCollection.Count - 1);
				if (result)
					FIndex++;
				return result;
			}
			
			public void Reset()
			{
				FIndex = -1;
			}
			
			static TColumnCollectionEnumerator()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Columns).TypeHandle);
			}
			
		}
		
		private TPersistent fOwner;
		
		private EventHandler fOnChange;
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator result = default(IEnumerator);
			result = new TColumnCollection.TColumnCollectionEnumerator(this) as IEnumerator;
			return result;
		}
		
		internal void Changed()
		{
			if (this.get_OnChange() != null)
				get_OnChange()(this, EventArgs.Empty);
		}
		
		internal IStaticContext StaticContext
		{
			get
			{
				// The cast throws if the owner does not implement IStaticContext.
				IStaticContext result = (IStaticContext) (object) fOwner;
				return result;
			}
		}
		
		protected internal override void AssignTo(TPersistent Dest)
		{
			if (Dest is TColumnCollection)
			{
				((TColumnCollection) Dest).Assign(this);
			}
			else
				base.AssignTo(Dest);
		}
		
		protected internal override TPersistent GetOwner()
		{
			return fOwner;
		}
		
		protected internal override void Update(TCollectionItem Item)
		{
			base.Update(Item);
			// Listeners are notified only after the base update has run.
			Changed();
		}
		
		public TColumnCollection(TPersistent Owner): base(typeof(TColumnCollectionItem))
		{
			fOwner = Owner;
		}
		
		public bool ContainsColumnNamed(string Name)
		{
			int Bound, Index;
			bool result = false;
			int First = 0;
			Bound = this.Count - 1;
			Index = First;
			if (Bound >= Index)
			{
				// Turns Bound into an exclusive end: two items give Bound 2 and indexes 0 and 1;
				// an empty collection skips the loop and returns false.
				Bound++;
				do
				{
					// The match ignores case under the invariant culture, and scanning continues
					// after a match.
					if (String.Compare(Name, ((TColumnCollectionItem) get_Items(Index)).Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
						result = true;
					Index++;
				}
				while (Index != Bound);
			}
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		
		public EventHandler get_OnChange()
		{
			EventHandler result = default(EventHandler);
			result = fOnChange;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		
		public void set_OnChange(EventHandler Value)
		{
			fOnChange = Value;
		}
		
		[System.ComponentModel.Browsable(false)]
		
		public event EventHandler OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Only one handler is held: adding replaces any earlier one rather than combining.
				set_OnChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing a handler that is not the current one does nothing.
				if (fOnChange == value)
					set_OnChange(null);
			}
		}
		static TColumnCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Units.Columns).TypeHandle);
		}
		
	}
	
	
}
