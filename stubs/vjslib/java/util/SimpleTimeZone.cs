// Stand-in for the `vjslib` runtime's java.util.SimpleTimeZone: a fixed offset from UTC, without daylight saving.
namespace java.util
{
	public class SimpleTimeZone : TimeZone
	{
		/// <summary>A zone rawOffset milliseconds ahead of UTC.</summary>
		public SimpleTimeZone(int rawOffset, string ID)
			: base(global::System.TimeZoneInfo.CreateCustomTimeZone(ID, global::System.TimeSpan.FromMilliseconds(rawOffset), ID, ID), ID)
		{
		}
	}
}
