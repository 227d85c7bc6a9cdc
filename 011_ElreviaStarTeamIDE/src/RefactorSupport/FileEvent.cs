/*
 * Base for pending rename and delete records. Each instance takes the next value of a shared
 * counter as its timestamp, and CompareTo orders events by that value, so sorting an array puts
 * them in creation order. The class also formats events for display through the resource strings,
 * deletes the side file kept beside a project file, and prints a project's events to the console.
 */
using System;
using System.IO;

namespace Elrevia.StarTeam.IDE.RefactorSupport
{
	[Serializable()]
	public class FileEvent : System.IComparable
	{
		private const System.String RenameEventType = "RenameEvent";
		private const System.String DeleteEventType = "DeleteEvent";

		/// <summary>
		/// Set from m_baseTimeStamp at construction, so later events get larger values within one
		/// run.
		/// </summary>
		private int m_timeStamp;
		private System.String m_key;

		public FileEvent()
		{
            m_key = "Special";
            m_timeStamp = m_baseTimeStamp++;
		}

		protected FileEvent(System.String key)
		{
			m_timeStamp = m_baseTimeStamp++;
            m_key = key;
		}

        public System.String Key
        {
            get
            {
                return m_key;
            }
        }

        public int TimeStamp
        {
            get
            {
                return m_timeStamp;
            }
        }

		public int CompareTo(System.Object obj)
		{
			// A null argument sorts before any event; a non-event argument throws.
			if(obj == null)
			{
				return 1;
			}
            if (!(obj is FileEvent))
            {
                throw new System.ArgumentException();
            }
            
            FileEvent fileEvent = (FileEvent) obj;

            if (m_timeStamp < fileEvent.TimeStamp)
						{
							return -1;
						}
            else if(m_timeStamp == fileEvent.TimeStamp)
						{   
							return 0;
						}
            else
						{      
							return 1;
						}
		}

        /// <summary>
        /// Example: "App.proj" gives "App.proj.FileEvents".
        /// </summary>
        private static System.String GetEventsFilePath(System.String projectFilePath)
        {
            return projectFilePath + ".FileEvents";
        }

        public static void Disconnect(System.String projectFilePath)
        {
            System.String eventsFilePath = GetEventsFilePath(projectFilePath);
            if (System.IO.File.Exists(eventsFilePath))
            {
                System.IO.File.Delete(eventsFilePath);
            }
        }

		public override System.String ToString()
		{
			// Anything that is not a RenameEvent is treated as a DeleteEvent here.
			if(this is RenameEvent)
			{
				RenameEvent rEvent = (RenameEvent) this;
				return Res.getString(ResIDs.FILEEVENT_RENAMED) + rEvent.FromPath + Res.getString(ResIDs.FILEEVENT_TO_) + rEvent.ToPath;
			}
			else
			{
				DeleteEvent dEvent = (DeleteEvent) this;
				return Res.getString(ResIDs.FILEEVENT_DELETED_) + dEvent.Path;
			}
		}

        //for debugging
		public static void Dump(System.String projectFilePath)
		{
			VcsProject vcsProject = VcsProject.getVcsProject(projectFilePath);
			FileEvent[] events = VcsProject.UIUpdater.GetFileEvents(vcsProject);
			for (int ix = 0; ix < events.Length; ix++)
			{
				System.Console.Out.WriteLine(events[ix].ToString()); // NOI18N
			}
		}

        /// <summary>
        /// Shared counter behind every timestamp; each constructor reads it and then increments it.
        /// </summary>
        public static int m_baseTimeStamp = 0;
 	}
}
