using System;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Names shared by the XML the SDK reads and writes: settings files and MPX event messages.
	/// </summary>
	public class StarTeamConstants
	{
		private StarTeamConstants()
		{
		}

		/// <summary>
		/// Element names of the StarTeam settings files.
		/// </summary>
		public class StarTeamXML
		{
			/// <summary>
			/// The root element of the MPX client settings as older clients wrote them, without
			/// the enclosing StarTeam element.
			/// </summary>
			public const string ELT_MPX_CLIENT_OLD = "MPXClient";

			private StarTeamXML()
			{
			}
		}

		/// <summary>
		/// Names used in MPX event messages.
		/// </summary>
		public class EventXML
		{
			/// <summary>
			/// The EventVerb of an object event sent when a new revision of the object is made.
			/// </summary>
			public const string VERB_REVISION_CHANGED = "RevisionChanged";

			private EventXML()
			{
			}
		}
	}
}
