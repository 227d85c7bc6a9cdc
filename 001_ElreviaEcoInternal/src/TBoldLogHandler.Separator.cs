namespace Eco.Internal
{
    using System.Diagnostics;
    using Eco.Logging;

    public partial class TBoldLogHandler
    {
        /// <summary>
        /// Writes a separator line, to set off what is logged next (the region expansion logs).
        /// </summary>
        public void Separator()
        {
            lock (m_Lock)
            {
                Trace.WriteLine(EcoTraceCategories.Separator, LogType.Info.ToString());
            }
        }
    }
}
