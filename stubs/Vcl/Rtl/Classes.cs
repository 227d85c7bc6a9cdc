// Stand-in for the `Elrevia.Vcl` runtime's Classes and Contnrs units (Elrevia.Vcl): lists, persistent objects, components, collections, string lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public delegate void TNotifyEvent(object Sender);

	public enum TOperation { opInsert, opRemove }

	[Flags]
	public enum TComponentState
	{
		csLoading = 1, csReading = 2, csDestroying = 8, csDesigning = 16, csAncestor = 32,
		csUpdating = 64, csInline = 512, csDesignInstance = 1024
	}

	public class EListError : Exception
	{
		public EListError(string message) : base(message) { }
	}

	/// <summary>An ordered list of objects (Delphi TList).</summary>
	public class TList : IEnumerable
	{
		protected internal readonly List<object> FList = new List<object>();

		public int Count { get { return FList.Count; } set { while (FList.Count > value) FList.RemoveAt(FList.Count - 1); while (FList.Count < value) FList.Add(null); } }

		public object this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }

		public object get_Items(int Index)
		{
			if (Index < 0 || Index >= FList.Count)
				throw new EListError(string.Format("List index out of bounds ({0})", Index));
			return FList[Index];
		}

		public void set_Items(int Index, object Value)
		{
			if (Index < 0 || Index >= FList.Count)
				throw new EListError(string.Format("List index out of bounds ({0})", Index));
			FList[Index] = Value;
		}

		public int Add(object Item) { FList.Add(Item); return FList.Count - 1; }
		/// <summary>
		/// Insert and Delete leave bad indexes to List, which throws ArgumentOutOfRangeException,
		/// where Delphi raises EListError.
		/// </summary>
		public void Insert(int Index, object Item) { FList.Insert(Index, Item); }
		public virtual void Clear() { FList.Clear(); }
		public void Delete(int Index) { FList.RemoveAt(Index); }
		public int IndexOf(object Item) { return FList.IndexOf(Item); }
		public int Remove(object Item) { int i = FList.IndexOf(Item); if (i >= 0) FList.RemoveAt(i); return i; }
		public object First() { return get_Items(0); }
		public object Last() { return get_Items(FList.Count - 1); }
		public void Sort(Comparison<object> Compare) { FList.Sort(Compare); }
		public void Free() { Clear(); }
		public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }
	}

	/// <summary>A TList that owns (disposes) its objects when OwnsObjects is set.</summary>
	public class TObjectList : TList
	{
		public bool OwnsObjects { get; set; }

		/// <summary>
		/// The parameterless constructor leaves OwnsObjects false in this stub, while the Delphi
		/// TObjectList owns its objects by default.
		/// </summary>
		public TObjectList() { }
		public TObjectList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }

		/// <summary>
		/// Only Clear disposes owned objects here; in Delphi, Delete and Remove also free an owned
		/// item.
		/// </summary>
		public override void Clear()
		{
			if (OwnsObjects)
				foreach (object o in FList.ToArray())
					(o as IDisposable)?.Dispose();
			base.Clear();
		}
	}

	/// <summary>Delphi TPersistent: an object that can copy itself from another through Assign/AssignTo.</summary>
	public class TPersistent : IDisposable
	{
		public virtual void Assign(TPersistent Source)
		{
			if (Source != null)
				Source.AssignTo(this);
			else
				AssignError(null);
		}

		protected internal virtual void AssignTo(TPersistent Dest) { Dest.AssignError(this); }

		protected internal void AssignError(object Source)
		{
			throw new EConvertError(string.Format("Cannot assign a {0} to a {1}", Source == null ? "nil" : Source.GetType().Name, GetType().Name));
		}

		protected internal virtual TPersistent GetOwner() { return null; }

		public virtual void Destroy() { }
		public void Free() { Dispose(); }
		public void Dispose() { Destroy(); GC.SuppressFinalize(this); }
	}

	/// <summary>
	/// Delphi TComponent on .NET: a System.ComponentModel.Component with an owner that frees what it owns,
	/// a name, component state and free notifications. The state is kept by TComponentHelper, so plain
	/// Components that use the helper and TComponent descendants share one model.
	/// </summary>
	public class TComponent : Component
	{
		[CLSCompliant(false)]
		public class ComponentClass : DelphiClassFactoryBase
		{
			public static DelphiClassRef Instance;

			public virtual object __n44d8890f883820620ec58307(Component AOwner) { return Activator.CreateInstance(InstanceType, AOwner); }
		}

		protected internal bool Disposed_;

		public TComponent(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		public Component Owner { get { return TComponentHelper.GetOwner(this) as Component; } }
		public virtual string Name { get { return TComponentHelper.GetName(this); } set { SetName(value); } }
		protected internal virtual void SetName(string NewName) { TComponentHelper.SetName(this, NewName); }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public object Tag { get { return TComponentHelper.GetTag(this); } set { TComponentHelper.SetTag(this, value); } }
		protected internal virtual void Notification(Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public virtual void Destroying() { TComponentHelper.Destroying(this); }
		protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }

		/// <summary>Frees the owned components, tells the free-notification partners and leaves the owner.</summary>
		public virtual void Destroy()
		{
			Destroying();
			TComponentHelper.Release(this);
		}

		public void Free() { Dispose(); }

		private bool destroyCalled;

		protected override void Dispose(bool disposing)
		{
			if (disposing && !destroyCalled)
			{
				destroyCalled = true;
				Destroy();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>Delphi TCollectionItem.</summary>
	public partial class TCollectionItem : TPersistent
	{
		private TCollection FCollection;
		private int FID;

		public TCollectionItem(TCollection Collection) { SetCollection(Collection); }

		public TCollection Collection { get { return FCollection; } set { SetCollection(value); } }
		public int ID { get { return FID; } }
		public int Index { get { return FCollection == null ? -1 : FCollection.IndexOf(this); } set { if (FCollection != null) FCollection.MoveItem(this, value); } }
		public virtual string DisplayName { get { return GetDisplayName(); } set { SetDisplayName(value); } }

		protected internal virtual string GetDisplayName() { return GetType().Name; }
		protected internal virtual void SetDisplayName(string Value) { Changed(false); }

		protected internal virtual void SetCollection(TCollection Value)
		{
			if (FCollection == Value) return;
			FCollection?.RemoveItem(this);
			if (Value != null)
			{
				FID = Value.NextID++;
				Value.InsertItem(this);
			}
		}

		internal void SetCollectionField(TCollection c) { FCollection = c; }

		protected internal void Changed(bool AllItems) { FCollection?.Changed(AllItems ? null : this); }

		protected internal override TPersistent GetOwner() { return FCollection; }

		public override void Destroy() { SetCollection(null); }
	}

	/// <summary>Delphi TCollection: an owned list of TCollectionItem of one item class.</summary>
	public partial class TCollection : TPersistent, IEnumerable
	{
		protected internal TCollectionItem GetItem(int Index) { return get_Items(Index); }
		protected internal void SetItem(int Index, TCollectionItem Value) { set_Items(Index, Value); }

		private readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
		private readonly Type FItemClass;
		private int FUpdateCount;
		internal int NextID;

		public TCollection(Type ItemClass) { FItemClass = ItemClass; }
		public TCollection(TClass ItemClass) { FItemClass = ItemClass.InstanceType; }

		public int Count { get { return FItems.Count; } }

		public TCollectionItem get_Items(int Index) { return FItems[Index]; }
		public void set_Items(int Index, TCollectionItem Value) { FItems[Index].Assign(Value); }

		public TCollectionItem Add() { return (TCollectionItem)Activator.CreateInstance(FItemClass, this); }
		public TCollectionItem Insert(int Index) { TCollectionItem item = Add(); MoveItem(item, Index); return item; }

		public virtual void Clear()
		{
			if (FItems.Count == 0) return;
			BeginUpdate();
			try
			{
				while (FItems.Count > 0)
					FItems[FItems.Count - 1].Destroy();
			}
			finally { EndUpdate(); }
		}

		public void Delete(int Index) { FItems[Index].Destroy(); }
		public int IndexOf(TCollectionItem Item) { return FItems.IndexOf(Item); }

		internal void InsertItem(TCollectionItem Item)
		{
			FItems.Add(Item);
			Item.SetCollectionField(this);
			Notify(Item, TCollectionNotification.cnAdded);
			Changed(null);
		}

		internal void RemoveItem(TCollectionItem Item)
		{
			Notify(Item, TCollectionNotification.cnExtracting);
			FItems.Remove(Item);
			Item.SetCollectionField(null);
			Changed(null);
		}

		internal void MoveItem(TCollectionItem Item, int NewIndex)
		{
			FItems.Remove(Item);
			FItems.Insert(Math.Max(0, Math.Min(NewIndex, FItems.Count)), Item);
			Changed(null);
		}

		protected internal virtual void Notify(TCollectionItem Item, TCollectionNotification Action) { }

		public virtual void BeginUpdate() { FUpdateCount++; }
		public virtual void EndUpdate() { if (--FUpdateCount == 0) Changed(null); }

		internal void Changed(TCollectionItem Item) { if (FUpdateCount == 0) Update(Item); }
		protected internal virtual void Update(TCollectionItem Item) { }

		public override void Assign(TPersistent Source)
		{
			TCollection src = Source as TCollection;
			if (src == null) { base.Assign(Source); return; }
			BeginUpdate();
			try
			{
				Clear();
				foreach (TCollectionItem i in src.FItems)
					Add().Assign(i);
			}
			finally { EndUpdate(); }
		}

		public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }
	}

	public enum TCollectionNotification { cnAdded, cnExtracting }

	/// <summary>A TCollection that knows its owner.</summary>
	public partial class TOwnedCollection : TCollection
	{
		private readonly object FOwner;

		public TOwnedCollection(TPersistent AOwner, Type ItemClass) : base(ItemClass) { FOwner = AOwner; }
		public TOwnedCollection(object AOwner, Type ItemClass) : base(ItemClass) { FOwner = AOwner; }
		public TOwnedCollection(object AOwner, DelphiClassRef ItemClass) : base(ItemClass.InstanceType) { FOwner = AOwner; }

		public object Owner { get { return FOwner; } }
		protected internal override TPersistent GetOwner() { return FOwner as TPersistent; }
	}

	/// <summary>Delphi TStrings/TStringList: strings with attached objects and name=value access.</summary>
	public class TStrings : TPersistent, IEnumerable
	{
		protected internal readonly List<string> FStrings = new List<string>();
		protected internal readonly List<object> FObjects = new List<object>();

		public int Count { get { return FStrings.Count; } }
		public string this[int Index] { get { return FStrings[Index]; } set { set_Strings(Index, value); } }
		public string get_Strings(int Index) { return FStrings[Index]; }
		public void set_Strings(int Index, string Value) { Changing(); FStrings[Index] = Value; Changed(); }
		public object get_Objects(int Index) { return FObjects[Index]; }

		/// <summary>Called before and after every change of the list.</summary>
		protected internal virtual void Changing() { }
		protected internal virtual void Changed() { }

		public virtual int Add(string S) { return AddObject(S, null); }
		public virtual int AddObject(string S, object AObject) { Changing(); FStrings.Add(S); FObjects.Add(AObject); Changed(); return FStrings.Count - 1; }
		public void Insert(int Index, string S) { Changing(); FStrings.Insert(Index, S); FObjects.Insert(Index, null); Changed(); }
		public virtual void Clear() { if (FStrings.Count == 0) return; Changing(); FStrings.Clear(); FObjects.Clear(); Changed(); }
		public void Delete(int Index) { Changing(); FStrings.RemoveAt(Index); FObjects.RemoveAt(Index); Changed(); }
		/// <summary>
		/// Always ignores case here, even for a TStringList with CaseSensitive set, which the
		/// Delphi TStringList honours.
		/// </summary>
		public virtual int IndexOf(string S) { for (int i = 0; i < FStrings.Count; i++) if (string.Equals(FStrings[i], S, StringComparison.OrdinalIgnoreCase)) return i; return -1; }
		/// <summary>
		/// Both are empty in this stub, so OnChanging and OnChange fire on every edit; Delphi holds
		/// them back until the last EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { }

		public string get_Names(int Index) { string s = FStrings[Index]; int p = s.IndexOf('='); return p < 0 ? "" : s.Substring(0, p); }

		public int IndexOfName(string Name)
		{
			for (int i = 0; i < FStrings.Count; i++)
				if (string.Equals(get_Names(i), Name, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}

		public string get_Values(string Name) { int i = IndexOfName(Name); return i < 0 ? "" : FStrings[i].Substring(FStrings[i].IndexOf('=') + 1); }

		public void set_Values(string Name, string Value)
		{
			// Replacing an existing value writes the list directly and fires no Changing or
			// Changed, unlike Delphi.
			int i = IndexOfName(Name);
			if (string.IsNullOrEmpty(Value)) { if (i >= 0) Delete(i); }
			else if (i < 0) Add(Name + "=" + Value);
			else FStrings[i] = Name + "=" + Value;
		}

		public string Text
		{
			get { return FStrings.Count == 0 ? "" : string.Join(Environment.NewLine, FStrings) + Environment.NewLine; }
			set { Clear(); foreach (string s in (value ?? "").Replace("\r\n", "\n").Split('\n')) Add(s); if (FStrings.Count > 0 && FStrings[FStrings.Count - 1] == "") Delete(FStrings.Count - 1); }
		}

		public string CommaText
		{
			get { return string.Join(",", FStrings.ConvertAll(s => s.IndexOfAny(new[] { ' ', ',', '"' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s)); }
			// Splits on every comma, including commas inside quotes, and not on spaces; Delphi
			// parses quoted items and also splits on unquoted spaces.
			set { Clear(); foreach (string s in (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) Add(s.Trim().Trim('"')); }
		}

		public void AddStrings(TStrings Strings) { for (int i = 0; i < Strings.Count; i++) AddObject(Strings.FStrings[i], Strings.FObjects[i]); }

		public override void Assign(TPersistent Source)
		{
			TStrings s = Source as TStrings;
			if (s == null) { base.Assign(Source); return; }
			Clear();
			AddStrings(s);
		}

		public TStringsEnumerator GetEnumerator() { return new TStringsEnumerator(this); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Walks the strings of a TStrings in order (the for-in enumerator of the Classes unit).</summary>
	public class TStringsEnumerator : IEnumerator
	{
		private readonly TStrings FStrings;
		private int FIndex = -1;

		public TStringsEnumerator(TStrings AStrings) { FStrings = AStrings; }
		public string Current { get { return FStrings[FIndex]; } }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() { if (FIndex >= FStrings.Count - 1) return false; FIndex++; return true; }
		public void Reset() { FIndex = -1; }
	}

	public class TStringList : TStrings
	{
		/// <summary>Run before and after the list changes (set by owners that must react to edits).</summary>
		public TNotifyEvent OnChanging;
		public TNotifyEvent OnChange;

		protected internal override void Changing() { if (OnChanging != null) OnChanging(this); }
		protected internal override void Changed() { if (OnChange != null) OnChange(this); }

		public virtual void Sort()
		{
			int[] order = new int[FStrings.Count];
			for (int i = 0; i < order.Length; i++) order[i] = i;
			string[] keys = FStrings.ToArray();
			StringComparer cmp = CaseSensitive ? StringComparer.CurrentCulture : StringComparer.CurrentCultureIgnoreCase;
			Array.Sort(keys, order, cmp);
			object[] objects = FObjects.ToArray();
			Changing();
			FStrings.Clear(); FObjects.Clear();
			for (int i = 0; i < order.Length; i++) { FStrings.Add(keys[i]); FObjects.Add(objects[order[i]]); }
			Changed();
		}

		/// <summary>
		/// Setting Sorted does not sort the existing strings here, as Delphi does.
		/// </summary>
		public bool Sorted { get; set; }
		public bool CaseSensitive { get; set; }

		/// <summary>
		/// Sorted adds keep duplicates here; Delphi ignores them under its default Duplicates
		/// setting.
		/// </summary>
		public override int AddObject(string S, object AObject)
		{
			if (!Sorted) return base.AddObject(S, AObject);
			int i = 0;
			while (i < FStrings.Count && string.Compare(FStrings[i], S, CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) < 0) i++;
			Changing();
			FStrings.Insert(i, S);
			FObjects.Insert(i, AObject);
			Changed();
			return i;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public delegate void TExceptionEvent(object Sender);

	public static partial class Classes
	{
		/// <summary>Set by the application object; reports an exception raised in an event handler.</summary>
		public static TExceptionEvent ApplicationHandleException;
	}
}
