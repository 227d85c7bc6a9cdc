// Stand-in for the `Elrevia.Vcl` runtime's component and persistent helpers (Elrevia.Vcl.TComponentHelper, TPersistentHelper): the `Elrevia.Vcl` component model (owner, name, state, owned components, free notifications) kept beside any System.ComponentModel.Component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
	public delegate void TGetChildProc(Component Child);

	public delegate void TGetStrProc(string S);

	/// <summary>The designer a root component reports to (no designer runs here).</summary>
	public interface IDesignerNotify
	{
		void Modified();
		void Notification(MarshalByRefObject AnObject, TOperation Operation);
	}

	/// <summary>The site a component has while a designer hosts it.</summary>
	public class TComponentSite : ISite
	{
		private readonly Component component;
		private readonly string name;

		public IComponent Component { get { return component; } }
		public IContainer Container { get { return null; } }
		public bool DesignMode { get { return false; } }
		public string Name { get { return name; } set { } }
		public object GetService(Type serviceType) { return null; }
	}

	/// <summary>Enumerates the components a component owns.</summary>
	public class TComponentEnumerator : IEnumerator
	{
		private readonly Component owner;
		private int index = -1;

		public TComponentEnumerator(Component AComponent) { owner = AComponent; }
		public object Current { get { return TComponentHelper.get_Components(owner, index); } }
		public bool MoveNext() { index++; return index < TComponentHelper.get_ComponentCount(owner); }
		public void Reset() { index = -1; }
	}

	/// <summary>A named action a component can execute or update (Delphi TBasicAction).</summary>
	public class TBasicAction : TComponent
	{
		public TNotifyEvent OnExecute;
		public TNotifyEvent OnUpdate;

		public TBasicAction(Component AOwner) : base(AOwner) { }

		public virtual bool Execute() { if (OnExecute == null) return false; OnExecute(this); return true; }
		public virtual bool Update() { if (OnUpdate == null) return false; OnUpdate(this); return true; }
		public virtual bool HandlesTarget(object Target) { return false; }
		public virtual void ExecuteTarget(object Target) { }
		public virtual void UpdateTarget(object Target) { }
	}

	public static partial class TComponentHelper
	{
		private sealed class Data
		{
			internal MarshalByRefObject Owner;
			internal string Name = "";
			internal object Tag;
			internal TComponentState State;
			internal readonly List<Component> Components = new List<Component>();
			internal List<Component> FreeNotifies;
			internal bool Released;
		}

		private static readonly ConditionalWeakTable<Component, Data> table = new ConditionalWeakTable<Component, Data>();

		private static Data D(Component Self) { return table.GetValue(Self, c => new Data()); }

		/// <summary>Sets a new component up: the owner (a Component) takes it into its owned components.</summary>
		public static void Create(Component Self, Component AOwner)
		{
			if (AOwner != null)
				InsertComponent(AOwner, Self);
		}

		public static MarshalByRefObject GetOwner(Component Self) { return D(Self).Owner; }
		public static string GetName(Component Self) { return D(Self).Name; }

		/// <summary>
		/// This stub rejects only a name already used by another component of the same owner.
		/// Delphi's TComponent.SetName also raises EComponentError for a name that is not a valid
		/// identifier.
		/// </summary>
		public static void SetName(Component Self, string NewName)
		{
			Data d = D(Self);
			if (d.Name == (NewName ?? "")) return;
			Component owner = d.Owner as Component;
			if (!string.IsNullOrEmpty(NewName) && owner != null)
			{
				Component other = FindComponent(owner, NewName);
				if (other != null && other != Self)
					throw new EComponentError(string.Format("A component named {0} already exists", NewName));
			}
			d.Name = NewName ?? "";
		}

		public static void ChangeName(Component Self, string NewName) { D(Self).Name = NewName ?? ""; }
		public static void ChangeComponentName(Component Instance, string NewName) { ChangeName(Instance, NewName); }
		public static bool stored_Name(Component Self) { return true; }
		public static object GetTag(Component Self) { return D(Self).Tag; }
		public static void SetTag(Component Self, object Value) { D(Self).Tag = Value; }
		public static TComponentState get_ComponentState(Component Self) { return D(Self).State; }
		internal static void SetState(Component Self, TComponentState Flag, bool Value) { Data d = D(Self); if (Value) d.State |= Flag; else d.State &= ~Flag; }
		public static int get_ComponentCount(Component Self) { return D(Self).Components.Count; }
		public static Component get_Components(Component Self, int Index) { return D(Self).Components[Index]; }
		public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Self); }

		public static void InsertComponent(Component Self, Component AComponent)
		{
			Data child = D(AComponent);
			Component oldOwner = child.Owner as Component;
			if (oldOwner != null)
				RemoveComponent(oldOwner, AComponent);
			D(Self).Components.Add(AComponent);
			child.Owner = Self;
			CallNotification(AComponent, Self, TOperation.opInsert);
		}

		public static void RemoveComponent(Component Self, Component AComponent)
		{
			CallNotification(Self, AComponent, TOperation.opRemove);
			D(Self).Components.Remove(AComponent);
			D(AComponent).Owner = null;
		}

		public static Component FindComponent(Component Self, string AName)
		{
			if (string.IsNullOrEmpty(AName)) return null;
			foreach (Component c in D(Self).Components)
				if (string.Equals(D(c).Name, AName, StringComparison.OrdinalIgnoreCase))
					return c;
			return null;
		}

		/// <summary>The component-level reaction to a notification: a removed partner is forgotten.</summary>
		public static void Notification(Component Self, Component AComponent, TOperation Operation)
		{
			if (Operation == TOperation.opRemove && AComponent != null)
				D(Self).FreeNotifies?.Remove(AComponent);
		}

		/// <summary>Calls Target's own Notification method (virtual in the component's class).</summary>
		private static void CallNotification(Component Target, Component AComponent, TOperation Operation)
		{
			TComponent t = Target as TComponent;
			if (t != null)
			{
				t.Notification(AComponent, Operation);
				return;
			}
			__nee4b568280f14116b953c323 component = Target as __nee4b568280f14116b953c323;
			if (component != null)
			{
				component.Notification(AComponent, Operation);
				return;
			}
			MethodInfo m = Target.GetType().GetMethod("Notification", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Component), typeof(TOperation) }, null);
			if (m != null)
				m.Invoke(Target, new object[] { AComponent, Operation });
			else
				Notification(Target, AComponent, Operation);
		}

		public static void FreeNotification(Component Self, Component AComponent)
		{
			if (AComponent == null || AComponent == Self) return;
			Data a = D(Self), b = D(AComponent);
			if (a.FreeNotifies == null) a.FreeNotifies = new List<Component>();
			if (!a.FreeNotifies.Contains(AComponent)) a.FreeNotifies.Add(AComponent);
			if (b.FreeNotifies == null) b.FreeNotifies = new List<Component>();
			if (!b.FreeNotifies.Contains(Self)) b.FreeNotifies.Add(Self);
		}

		public static void RemoveFreeNotification(Component Self, Component AComponent)
		{
			if (AComponent == null) return;
			D(Self).FreeNotifies?.Remove(AComponent);
			D(AComponent).FreeNotifies?.Remove(Self);
		}

		public static void Destroying(Component Self) { D(Self).State |= TComponentState.csDestroying; }

		public static void DestroyComponents(Component Self)
		{
			Data d = D(Self);
			while (d.Components.Count > 0)
			{
				Component c = d.Components[d.Components.Count - 1];
				d.Components.RemoveAt(d.Components.Count - 1);
				D(c).Owner = null;
				c.Dispose();
			}
		}

		/// <summary>The end of a component's life: partners are told, owned components freed, the owner left.</summary>
		public static void Release(Component Self)
		{
			Data d = D(Self);
			if (d.Released) return;
			d.Released = true;
			d.State |= TComponentState.csDestroying;
			if (d.FreeNotifies != null)
			{
				foreach (Component c in d.FreeNotifies.ToArray())
				{
					D(c).FreeNotifies?.Remove(Self);
					CallNotification(c, Self, TOperation.opRemove);
				}
				d.FreeNotifies = null;
			}
			DestroyComponents(Self);
			Component owner = d.Owner as Component;
			if (owner != null)
				RemoveComponent(owner, Self);
		}

		/// <summary>Called when a plain Component is disposed.</summary>
		public static void HandleDisposed(Component Self, object Sender, EventArgs Args) { Release(Self); }

		public static void Loaded(Component Self) { D(Self).State &= ~TComponentState.csLoading; }
		public static void Updating(Component Self) { D(Self).State |= TComponentState.csUpdating; }
		public static void Updated(Component Self) { D(Self).State &= ~TComponentState.csUpdating; }
		public static void PaletteCreated(Component Self) { }
		public static void SetAncestor(Component Self, bool Value) { SetState(Self, TComponentState.csAncestor, Value); }
		public static void SetInline(Component Self, bool Value) { SetState(Self, TComponentState.csInline, Value); }
		public static void SetDesignInstance(Component Self, bool Value) { SetState(Self, TComponentState.csDesignInstance, Value); }

		public static void SetDesigning(Component Self, bool Value, bool SetChildren = true)
		{
			SetState(Self, TComponentState.csDesigning, Value);
			if (SetChildren)
				foreach (Component c in D(Self).Components.ToArray())
					SetDesigning(c, Value, true);
		}

		public static void SetSubComponent(Component Self, bool IsSubComponent) { }
		public static void SetChildOrder(Component Self, Component Child, int Order) { }

		public static void GetChildren(Component Self, TGetChildProc Proc, Component Root)
		{
			foreach (Component c in D(Self).Components.ToArray())
				Proc(c);
		}

		public static Component GetChildOwner(Component Self) { return null; }
		public static Component GetChildParent(Component Self) { return Self; }
		public static Component GetParentComponent(Component Self) { return null; }
		public static bool HasParent(Component Self) { return false; }
		public static void SetParentComponent(Component Self, Component Value) { }
		public static void SetComponentParent(Component Instance, Component Parent) { }

		public static string GetNamePath(Component Self) { return D(Self).Name; }
		public static TComponentSite GetSiteObject(Component Self) { return Self.Site as TComponentSite; }

		public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
		{
			if (AComponent != null && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase) && FindComponent(Self, NewName) != null)
				throw new EComponentError(string.Format("A component named {0} already exists", NewName));
		}

		/// <summary>
		/// This does nothing in the stub. Delphi's TComponent.ValidateContainer calls
		/// AComponent.ValidateInsert(Self).
		/// </summary>
		public static void ValidateContainer(Component Self, Component AComponent) { }
		public static void ValidateInsert(Component Self, Component AComponent) { }

		public static bool ExecuteAction(Component Self, TBasicAction Action)
		{
			if (Action != null && Action.HandlesTarget(Self)) { Action.ExecuteTarget(Self); return true; }
			return false;
		}

		public static bool UpdateAction(Component Self, TBasicAction Action)
		{
			if (Action != null && Action.HandlesTarget(Self)) { Action.UpdateTarget(Self); return true; }
			return false;
		}

		public static bool IsImplementorOf(Component Self, object I) { return I != null && (I == Self || (I is Component && D((Component)I).Owner == Self)); }

		public static bool ReferenceInterface(Component Self, object I, TOperation Operation)
		{
			Component c = I as Component;
			if (c == null) return false;
			if (Operation == TOperation.opInsert) FreeNotification(Self, c); else RemoveFreeNotification(Self, c);
			return true;
		}

		/// <summary>Registering COM servers writes nothing here; there is no COM registry to write to.</summary>
		public static void UpdateRegistry(Elrevia.Delphi.DelphiClassRef Self, bool Register, string ClassID, string ProgID) { }

		/// <summary>
		/// This defines nothing in the stub. Delphi's TComponent.DefineProperties defines the
		/// hidden Left and Top design-position properties.
		/// </summary>
		public static void DefineProperties(Component Self, TFiler Filer) { }
		/// <summary>
		/// This stub reads no property data and only clears csReading. Delphi's
		/// TComponent.ReadState reads the component's data through Reader.
		/// </summary>
		public static void ReadState(Component Self, TReader Reader) { SetState(Self, TComponentState.csReading, false); }
		public static void WriteState(Component Self, TWriter Writer) { }
	}

	public static class TPersistentHelper
	{
		/// <summary>Copies Source into Self through Source's AssignTo; a mismatch raises EConvertError.</summary>
		public static void Assign(object Self, MarshalByRefObject Source)
		{
			if (Source == null)
				throw new EConvertError(string.Format("Cannot assign a nil to a {0}", Self.GetType().Name));
			MethodInfo m = Source.GetType().GetMethod("AssignTo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(MarshalByRefObject) }, null);
			if (m != null && Self is MarshalByRefObject)
				m.Invoke(Source, new object[] { Self });
			else
				AssignTo(Source, Self as MarshalByRefObject);
		}

		public static void AssignTo(object Self, MarshalByRefObject Dest)
		{
			throw new EConvertError(string.Format("Cannot assign a {0} to a {1}", Self == null ? "nil" : Self.GetType().Name, Dest == null ? "nil" : Dest.GetType().Name));
		}

		public static IDesignerNotify GetRootDesigner(object Self) { return null; }
	}

	public class EComponentError : Exception
	{
		public EComponentError(string message) : base(message) { }
	}
}
