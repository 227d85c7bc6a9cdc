namespace Eco.VsWizards
{
  /// <summary>
  /// The storage chosen in ProjectWizardForm for the EcoSpace's persistence mapper: none, an XML
  /// file or a database server.
  /// </summary>
  public enum Storage
  {
    None,
    Xml,
    SqlServer,
    Oracle
  }
}
