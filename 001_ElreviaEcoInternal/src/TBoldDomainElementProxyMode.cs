namespace Eco.Internal
{
    using Elrevia.Delphi;

    /// <summary>
    /// What a value proxy of a member is handed out for: the current contents, undo, the
    /// initialisation of a member from an embedded link kept on the locator, or the boxing of a
    /// value at prepare time (the proxies apply the matching checks and side effects).
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldSystem")]
    public enum TBoldDomainElementProxyMode
    {
        bdepContents,
        bdepUnDo,
        bdepInternalInitialize,
        bdepPreparetimeBoxing
    }
}
