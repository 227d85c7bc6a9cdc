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
    }
}
