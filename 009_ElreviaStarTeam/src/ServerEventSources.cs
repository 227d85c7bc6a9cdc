/*
 * Connects five kinds of listener registration (project, user, type, server-control and MPX
 * status) to the wrapped server object. Each nested class is bound to one Server through its base
 * constructor. Its addListener and removeListener overrides get that Server back from Parent and
 * unwrap it with the implicit conversion. They then call the matching add or remove method on the
 * underlying server, and any java.lang.Throwable is rethrown as the result of Wrapper.Wrap. The
 * public New…EventSource methods at the end are the only way out of this class to these private
 * subclasses.
 */
namespace Elrevia.StarTeam
{
	public partial class Server : Elrevia.StarTeam.Util.JSharp.IWrapper
	{
		private class MyProjectEventSource : ProjectEventSource
		{
			/// <summary>
			/// Parent, used by the overrides below, is inherited rather than set here; this
			/// constructor only passes the owning Server up to the base.
			/// </summary>
			internal MyProjectEventSource(Server parent) : base(parent) {}

			internal override void addListener(com.quavavio.starteam.ProjectListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).addProjectListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					// Callers see whatever Wrapper.Wrap builds from the throwable, not the raw
					// java.lang.Throwable.
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ProjectListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).removeProjectListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		private class MyUserEventSource : UserEventSource
		{
			internal MyUserEventSource(Server parent) : base(parent) {}

			internal override void addListener(com.quavavio.starteam.UserListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).addUserListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}

			internal override void removeListener(com.quavavio.starteam.UserListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).removeUserListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		private class MyTypeEventSource : TypeEventSource
		{
			internal MyTypeEventSource(Server parent) : base(parent) {}

			internal override void addListener(com.quavavio.starteam.TypeListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).addTypeListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}

			internal override void removeListener(com.quavavio.starteam.TypeListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).removeTypeListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		private class MyServerControlEventSource : ServerControlEventSource
		{
			internal MyServerControlEventSource(Server parent) : base(parent) {}

			internal override void addListener(com.quavavio.starteam.ServerControlListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).addServerControlListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}

			internal override void removeListener(com.quavavio.starteam.ServerControlListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).removeServerControlListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		private class MyMPXStatusEventSource : MPXStatusEventSource
		{
			internal MyMPXStatusEventSource(Server parent) : base(parent) {}

			internal override void addListener(com.quavavio.starteam.MPXStatusListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).addMPXStatusListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}

			internal override void removeListener(com.quavavio.starteam.MPXStatusListener L)
			{
				try
				{
					((com.quavavio.starteam.Server)(Server)Parent).removeMPXStatusListener(L);
				}
				catch (java.lang.Throwable __ex)
				{
					throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__ex);
				}
			}
		}

		/// <summary>
		/// Each call builds a new source bound to this Server, and nothing is cached. Two calls
		/// give two distinct source objects that both reach the same underlying server.
		/// </summary>
		public ProjectEventSource NewProjectEventSource() { return new MyProjectEventSource(this); }
		public UserEventSource NewUserEventSource() { return new MyUserEventSource(this); }
		public TypeEventSource NewTypeEventSource() { return new MyTypeEventSource(this); }
		public ServerControlEventSource NewServerControlEventSource() { return new MyServerControlEventSource(this); }
		public MPXStatusEventSource NewMPXStatusEventSource() { return new MyMPXStatusEventSource(this); }
	}
}
