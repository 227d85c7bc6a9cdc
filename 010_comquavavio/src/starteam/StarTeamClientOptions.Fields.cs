// Members of the partial class in StarTeamClientOptions.cs whose declarations were lost.
namespace com.quavavio.starteam
{
    public partial class StarTeamClientOptions
    {
        /// <summary>
        /// The counterpart of setNumberProp: an absent key, or text that is not a decimal
        /// number, gives defaultValue.
        /// </summary>
        private int getNumberProp(string key, int defaultValue)
        {
            string value = getOption(key, null);
            int result;
            if (value == null || !int.TryParse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                return defaultValue;
            }
            return result;
        }

        /// <summary>
        /// The class id of the process item setProcessItem stored for the view, or -1 when none
        /// is stored (or clearProcessItem reset it).
        /// </summary>
        public virtual int getProcessItemClassID(View view)
        {
            string key = PROCESS_ITEM_KEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID() + "\\ClassID";
            return getNumberProp(key, -1);
        }

        /// <summary>
        /// The item id of the process item setProcessItem stored for the view, or -1 when none
        /// is stored (or clearProcessItem reset it).
        /// </summary>
        public virtual int getProcessItemID(View view)
        {
            string key = PROCESS_ITEM_KEY + view.getServer().getRepositoryID().ToString().ToLower() + '\\' + view.getID() + "\\ItemID";
            return getNumberProp(key, -1);
        }
    }
}
