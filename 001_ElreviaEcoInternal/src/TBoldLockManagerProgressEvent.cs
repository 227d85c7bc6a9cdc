namespace Eco.Internal
{
    /// <summary>
    /// Progress of a region expansion: the regions found so far and the regions still queued.
    /// </summary>
    public delegate void TBoldLockManagerProgressEvent(int Done, int Remaining);
}
