// Stand-in for the `vjslib` runtime's java.lang.ThreadGroup: a named tree of threads and groups.
using System.Collections.Generic;

namespace java.lang
{
	public class ThreadGroup
	{
		private static ThreadGroup main;

		private readonly ThreadGroup parent;
		private readonly string name;
		private int maxPriority;
		private bool daemon;
		private readonly List<Thread> threads = new List<Thread>();
		private readonly List<ThreadGroup> groups = new List<ThreadGroup>();

		/// <summary>The top group, "system", and its child "main", where threads this runtime did not start are put.</summary>
		internal static ThreadGroup mainGroup()
		{
			lock (typeof(ThreadGroup))
			{
				if (main == null)
				{
					ThreadGroup system = new ThreadGroup();
					main = new ThreadGroup(system, "main");
				}
				return main;
			}
		}

		private ThreadGroup()
		{
			name = "system";
			maxPriority = Thread.MAX_PRIORITY;
		}

		public ThreadGroup(ThreadGroup parent, string name)
		{
			if (parent == null)
				throw new NullPointerException();
			this.parent = parent;
			this.name = name;
			maxPriority = parent.maxPriority;
			daemon = parent.daemon;
			lock (parent) parent.groups.Add(this);
		}

		public string getName()
		{
			return name;
		}

		public ThreadGroup getParent()
		{
			return parent;
		}

		public int getMaxPriority()
		{
			return maxPriority;
		}

		internal void add(Thread t)
		{
			lock (this) threads.Add(t);
		}

		internal void remove(Thread t)
		{
			lock (this) threads.Remove(t);
		}

		/// <summary>The live threads of this group and its subgroups.</summary>
		public int activeCount()
		{
			lock (this)
			{
				int n = 0;
				foreach (Thread t in threads)
					if (t.isAlive())
						n++;
				foreach (ThreadGroup g in groups)
					n += g.activeCount();
				return n;
			}
		}

		public int activeGroupCount()
		{
			lock (this)
			{
				int n = groups.Count;
				foreach (ThreadGroup g in groups)
					n += g.activeGroupCount();
				return n;
			}
		}

		/// <summary>Fills list with live threads (of the subgroups too if recurse); the count put in.</summary>
		public int enumerate(Thread[] list, bool recurse)
		{
			return enumerate(list, 0, recurse);
		}

		private int enumerate(Thread[] list, int n, bool recurse)
		{
			lock (this)
			{
				foreach (Thread t in threads)
				{
					if (n >= list.Length)
						return n;
					if (t.isAlive())
						list[n++] = t;
				}
				if (recurse)
					foreach (ThreadGroup g in groups)
						n = g.enumerate(list, n, true);
				return n;
			}
		}

		public int enumerate(ThreadGroup[] list, bool recurse)
		{
			return enumerate(list, 0, recurse);
		}

		private int enumerate(ThreadGroup[] list, int n, bool recurse)
		{
			lock (this)
			{
				foreach (ThreadGroup g in groups)
				{
					if (n >= list.Length)
						return n;
					list[n++] = g;
					if (recurse)
						n = g.enumerate(list, n, true);
				}
				return n;
			}
		}

		public override string ToString()
		{
			return GetType().FullName + "[name=" + name + ",maxpri=" + maxPriority + "]";
		}
	}
}
