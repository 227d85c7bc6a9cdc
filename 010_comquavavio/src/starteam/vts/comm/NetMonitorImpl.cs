namespace com.quavavio.starteam.vts.comm
{
    /// <summary>
    /// Displays monitor text, shows a view of it and destroys it.
    /// </summary>
    internal interface NetMonitorImpl
    {
        void display(string info);
        void showVM();
        void destroy();
    }
}
