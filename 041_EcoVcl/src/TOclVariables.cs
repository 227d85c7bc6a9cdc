namespace Eco.Vcl
{
  public partial class TOclVariables
  {
    /// <summary>The variables; created with the component and kept for its lifetime.</summary>
    internal TOclVariableCollection fVariables;
  }
}
