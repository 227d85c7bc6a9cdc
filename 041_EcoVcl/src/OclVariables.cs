/*
 * Holds a component's list of named OCL variables and exposes it as an external variable list. The
 * TOclVariables component owns one TOclVariableCollection, and any setter of Variables copies
 * items into it rather than replacing it. When any item is updated, the collection notifies its
 * own subscribers through a publisher. It then drops its old handle subscriptions and subscribes
 * again to the static context of each item's handle. A change reported by any of those handles
 * runs the same notify-and-resubscribe step again.
 */
namespace Eco.Vcl
{
  #region TOclVariables

  [System.ComponentModel.ToolboxItem(false)]
  public partial class TOclVariables : System.ComponentModel.Component, Eco.Handles.IOclVariables
  {
    #region Protected & Internal Members

    /// <summary>
    /// When a component is being removed, each variable whose Handle is that component has its
    /// Handle cleared, so no item keeps pointing at it.
    /// </summary>
    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
    {
      Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);

      if (Operation == Elrevia.Vcl.TOperation.opRemove)
      {
        for (int i = 0; i <= Variables.Count - 1; i++)
        {
          if (AComponent.Equals(Variables[i].Handle))
            Variables[i].Handle = null;
        }
      }
    }
    #endregion

    public TOclVariables(System.ComponentModel.Component AOwner) : base()
    {
      Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
      fVariables = new TOclVariableCollection(this);
    }

    /// <summary>
    /// Every item is checked even after a match is found; the result is true if at least one
    /// variable links to the handle.
    /// </summary>
    public bool LinksToHandle(IVclHandle Handle)
    {
      bool result = false;

      for (int i = 0; i <= Variables.Count - 1; i++)
      {
        TOclVariableCollectionItem variable = Variables[i];

        result = result || variable.LinksToHandle(Handle);
      }
      return result;
    }

    #region Published properties

    [System.ComponentModel.Browsable(false)]
    public Eco.ObjectRepresentation.IExternalVariableList ExternalVariables
    {
      get { return fVariables; }
    }

    /// <summary>
    /// Variables count as stored only when the collection holds at least one item.
    /// </summary>
    private bool AreVariablesStored()
    {
      return Variables.Count > 0;
    }

    #endregion

    #region Public Members

    public Eco.ObjectRepresentation.IExternalVariableList get_VariableList()
    {
      return fVariables;
    }
    #endregion

    public TOclVariableCollection Variables
    {
      get { return fVariables; }
      // The setter copies the given items into the existing collection, so the collection object,
      // its publisher and its subscriptions stay the same.
      set { fVariables.Assign(value); }
    }

    public bool stored_Variables()
    {
      return AreVariablesStored();
    }
  }
  #endregion
  #region TOclVariableCollection

  public partial class TOclVariableCollection : Elrevia.Vcl.TCollection, Eco.ObjectRepresentation.IExternalVariableList
  {
    #region IExternalVariableList Members

    public Eco.ObjectRepresentation.IExternalVariable get_Item(int index)
    {
      return this[index];
    }

    /// <summary>
    /// The match is exact and case-sensitive, unlike NameIsUnique. The first match is returned, and
    /// null is returned when no item has that name.
    /// </summary>
    public Eco.ObjectRepresentation.IExternalVariable get_Item(string name)
    {
      for (int i = 0; i <= Count - 1; i++)
      {
        if (string.CompareOrdinal(this[i].Name, name) == 0)
          return this[i];
      }
      return null;
    }

    public void Subscribe(Eco.Subscription.ISubscriber subscriber)
    {
      fPublisher.AddSubscription(subscriber);
    }

    public System.Collections.IEnumerator GetEnumerator()
    {
      return new TOclVariableCollection.TOclVariableCollectionEnumerator(this);
    }

    internal void Changed()
    {
      fPublisher.Send(this, System.EventArgs.Empty);

      // We need to clear all running subscriptions as they will now be incomplete. Since
      // we can't remove all subscriptions directly from the _instance_ we create a new
      // subscriberadapter for this collection and sets its fSubscriber property to the new
      // adapter. This way we are protected from the callbacks from now running subscriptions
      fSubscriber.Deactivate();
      fSubscriber = new TElementSubscriberAdapter(this);

      // Items without a handle are skipped, and each remaining handle must also be an
      // IElementHandle for the cast to succeed.
      for (int i = 0; i <= Count - 1; i++)
      {
        IVclHandle handle = this[i].Handle;
        if (handle != null)
          ((Eco.Handles.IElementHandle)handle).SubscribeToStaticContext(fSubscriber);
      }
    }

    #endregion

    #region Internal Members

    /// <summary>
    /// Forwards any notification it receives to the collection's Changed method. A static-context
    /// change in a subscribed handle therefore notifies the collection's subscribers and renews all
    /// handle subscriptions.
    /// </summary>
    internal class TElementSubscriberAdapter : Eco.Subscription.SubscriberAdapterBase
    {
      protected override void DoReceive(object sender, System.EventArgs e, object actualSubscriber)
      {
        if (actualSubscriber == null)
          throw new System.ArgumentNullException("actualSubscriber");
        ((TOclVariableCollection)actualSubscriber).Changed();
      }

      public TElementSubscriberAdapter(object subscriber) : base(subscriber)
      {
      }
    }

    internal partial class TOclVariableCollectionEnumerator : System.Collections.IEnumerator
    {
      /// <summary>
      /// The index starts before the first item, so MoveNext must be called before Current.
      /// </summary>
      public TOclVariableCollectionEnumerator(TOclVariableCollection ACollection)
      {
        FIndex = -1;
        FCollection = ACollection;
      }

      public object Current
      {
        get { return FCollection[FIndex]; }
      }

      public bool MoveNext()
      {
        // For example, with Count 2 the index moves from -1 to 0 and then to 1, returning true
        // each time. The next call returns false and leaves the index at 1.
        bool result = FIndex < FCollection.Count - 1;

        if (result)
          FIndex++;
        return result;
      }

      public void Reset()
      {
        FIndex = -1;
      }
    }
    #endregion

    /// <summary>
    /// The publisher and the first adapter are created here, so Subscribe and Changed can be used
    /// as soon as the collection exists.
    /// </summary>
    public TOclVariableCollection(TOclVariables Owner) : base(typeof(TOclVariableCollectionItem))
    {
      fPublisher = new Eco.Subscription.Publisher();
      fSubscriber = new TOclVariableCollection.TElementSubscriberAdapter(this);
      FOwner = Owner;
    }

    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]
    public TOclVariableCollectionItem this[int Index]
    {
      // The as-cast gives null for a stored item that isn't a TOclVariableCollectionItem.
      get { return get_Items(Index) as TOclVariableCollectionItem; }
      set { set_Items(Index, value); }
    }

    /// <summary>
    /// Case is ignored under the invariant culture, so "Total" and "total" clash. An empty
    /// collection returns true.
    /// </summary>
    public bool NameIsUnique(string name)
    {
      bool result = true;

      for (int i = 0; i <= Count - 1; i++)
      {
        if (string.Compare(name, this[i].Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
          result = false;
      }
      return result;
    }

    internal TOclVariables MyOwner
    {
      get { return FOwner; }
    }

    protected internal override void AssignTo(Elrevia.Vcl.TPersistent Dest)
    {
      // Copying onto another TOclVariableCollection is done by having the destination assign from
      // this one.
      if (Dest is TOclVariableCollection)
        (Dest as TOclVariableCollection).Assign(this);
      else
        base.AssignTo(Dest);
    }

    protected internal override Elrevia.Vcl.TPersistent GetOwner()
    {
      return base.GetOwner();
    }

    /// <summary>
    /// Each item update passes through Changed, so subscribers hear about it and handle
    /// subscriptions are renewed.
    /// </summary>
    protected internal override void Update(Elrevia.Vcl.TCollectionItem Item)
    {
      base.Update(Item);
      Changed();
    }


    public int get_Count()
    {
      return base.Count;
    }
  }
  #endregion
}
