namespace Eco.VsWizards
{
  /// <summary>
  /// Where the persistence mapper runs, as chosen in ProjectWizardForm: in the application itself,
  /// or in a separate persistence server of one of four kinds.
  /// </summary>
  public enum Persistence
  {
    Local,
    Winform,
    Console,
    WebService,
    WinService
  }
}
