namespace Eco.Vcl
{
  public partial class TOclVariableCollection
  {
    /// <summary>Tells the subscribers of the list that a variable changed.</summary>
    internal Eco.Subscription.Publisher fPublisher;

    /// <summary>The subscriber placed on the static contexts of the variables' handles.</summary>
    internal TElementSubscriberAdapter fSubscriber;

    internal TOclVariables FOwner;

    Eco.ObjectRepresentation.IExternalVariable Eco.ObjectRepresentation.IExternalVariableList.this[int index]
    {
      get { return get_Item(index); }
    }

    Eco.ObjectRepresentation.IExternalVariable Eco.ObjectRepresentation.IExternalVariableList.this[string name]
    {
      get { return get_Item(name); }
    }

    int Eco.ObjectRepresentation.IExternalVariableList.Count
    {
      get { return get_Count(); }
    }

    internal partial class TOclVariableCollectionEnumerator
    {
      internal int FIndex;

      internal TOclVariableCollection FCollection;
    }
  }
}
