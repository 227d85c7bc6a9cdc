namespace com.elrevia.starteam.gui.model
{
    public abstract partial class ReportLocation
    {
        /// <summary>
        /// The number a text holds, or -1 when it holds none.
        /// </summary>
        private int getInt(System.String text)
        {
            int value;
            return int.TryParse(text, out value) ? value : -1;
        }
    }
}
