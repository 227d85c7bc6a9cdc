// Stand-in for the `vjslib` runtime's java.lang.Thread, on System.Threading.Thread.
using System.Threading;

namespace java.lang
{
	public class Thread : Runnable
	{
		public const int MIN_PRIORITY = 1;
		public const int NORM_PRIORITY = 5;
		public const int MAX_PRIORITY = 10;

		private static int threadNumber;

		[global::System.ThreadStatic]
		private static Thread current;

		private readonly global::System.Threading.Thread thread;
		private readonly Runnable target;
		private ThreadGroup group;
		private string name;
		private int priority;
		private bool daemon;
		private volatile bool started;
		private volatile bool interruptedFlag;

		public Thread() : this(null, null, null)
		{
		}

		public Thread(Runnable target) : this(null, target, null)
		{
		}

		public Thread(string name) : this(null, null, name)
		{
		}

		/// <summary>A new thread takes its group (unless given), priority and daemon state from the thread that makes it.</summary>
		public Thread(ThreadGroup group, Runnable target, string name)
		{
			Thread parent = currentThread();
			this.group = group ?? parent.getThreadGroup();
			this.target = target;
			this.name = name ?? "Thread-" + Interlocked.Increment(ref threadNumber);
			daemon = parent.isDaemon();
			priority = global::System.Math.Min(parent.getPriority(), this.group.getMaxPriority());
			thread = new global::System.Threading.Thread(body);
			thread.IsBackground = daemon;
			thread.Name = this.name;
		}

		/// <summary>Wraps a thread this runtime did not start (the main thread, pool threads).</summary>
		private Thread(global::System.Threading.Thread thread, ThreadGroup group)
		{
			this.thread = thread;
			this.group = group;
			name = thread.Name ?? (thread.ManagedThreadId == 1 ? "main" : "Thread-" + Interlocked.Increment(ref threadNumber));
			priority = NORM_PRIORITY;
			daemon = thread.IsBackground;
			started = true;
			group.add(this);
		}

		private void body()
		{
			current = this;
			try
			{
				run();
			}
			catch (ThreadAbortException)
			{
			}
			catch (ThreadInterruptedException)
			{
			}
			catch (global::System.Exception e)
			{
				// An exception that ends a thread is printed, as Java's ThreadGroup.uncaughtException does.
				System.err.print("Exception in thread \"" + name + "\" ");
				Throwable t = e as Throwable;
				if (t != null)
					t.printStackTrace();
				else
					System.err.println(e.ToString());
			}
			finally
			{
				ThreadGroup g = group;
				if (g != null)
					g.remove(this);
			}
		}

		public static Thread currentThread()
		{
			Thread t = current;
			if (t == null)
			{
				t = new Thread(global::System.Threading.Thread.CurrentThread, ThreadGroup.mainGroup());
				current = t;
			}
			return t;
		}

		/// <summary>The target's run, if there is a target; subclasses override this.</summary>
		public virtual void run()
		{
			if (target != null)
				target.run();
		}

		public virtual void start()
		{
			lock (this)
			{
				if (started)
					throw new IllegalThreadStateException();
				started = true;
				group.add(this);
			}
			thread.Priority = toNetPriority(priority);
			thread.Start();
		}

		public bool isAlive()
		{
			return started && thread.IsAlive;
		}

		public void join()
		{
			if (!started)
				return;
			try
			{
				thread.Join();
			}
			catch (ThreadInterruptedException)
			{
				throw new InterruptedException();
			}
		}

		public void join(long millis)
		{
			if (millis < 0)
				throw new IllegalArgumentException("timeout value is negative");
			if (millis == 0)
			{
				join();
				return;
			}
			if (!started)
				return;
			try
			{
				thread.Join(millis > int.MaxValue ? int.MaxValue : (int)millis);
			}
			catch (ThreadInterruptedException)
			{
				throw new InterruptedException();
			}
		}

		public static void sleep(long millis)
		{
			if (millis < 0)
				throw new IllegalArgumentException("timeout value is negative");
			Thread me = currentThread();
			if (me.interruptedFlag)
			{
				me.clearInterrupt();
				throw new InterruptedException("sleep interrupted");
			}
			try
			{
				global::System.Threading.Thread.Sleep(millis > int.MaxValue ? int.MaxValue : (int)millis);
			}
			catch (ThreadInterruptedException)
			{
				me.interruptedFlag = false;
				throw new InterruptedException("sleep interrupted");
			}
		}

		public static void yield()
		{
			global::System.Threading.Thread.Sleep(0);
		}

		/// <summary>Sets the interrupt flag and wakes the thread if it sleeps, waits or joins.</summary>
		public void interrupt()
		{
			interruptedFlag = true;
			if (started)
				thread.Interrupt();
		}

		/// <summary>Whether the current thread was interrupted; clears the flag.</summary>
		public static bool interrupted()
		{
			Thread me = currentThread();
			bool was = me.interruptedFlag;
			if (was)
				me.clearInterrupt();
			return was;
		}

		internal void clearInterrupt()
		{
			interruptedFlag = false;
			if (global::System.Threading.Thread.CurrentThread == thread)
			{
				// Take back the pending wake-up that interrupt() left, so it does not hit a later wait.
				try
				{
					global::System.Threading.Thread.Sleep(0);
				}
				catch (ThreadInterruptedException)
				{
				}
			}
		}

		/// <summary>Ends the thread by aborting it.</summary>
		public void stop()
		{
			if (started && thread.IsAlive)
			{
				try
				{
					thread.Abort();
				}
				catch (global::System.PlatformNotSupportedException)
				{
					thread.Interrupt();
				}
			}
		}

		/// <summary>Stops the thread where it is until resume is called.</summary>
		public void suspend()
		{
			if (!started || !thread.IsAlive)
				return;
			try
			{
				thread.Suspend();
			}
			catch (ThreadStateException)
			{
			}
		}

		/// <summary>Lets a suspended thread go on; nothing happens if it is not suspended.</summary>
		public void resume()
		{
			if (!started)
				return;
			try
			{
				if ((thread.ThreadState & ThreadState.Suspended) != 0 || (thread.ThreadState & ThreadState.SuspendRequested) != 0)
					thread.Resume();
			}
			catch (ThreadStateException)
			{
			}
		}

		public int getPriority()
		{
			return priority;
		}

		public void setPriority(int newPriority)
		{
			if (newPriority < MIN_PRIORITY || newPriority > MAX_PRIORITY)
				throw new IllegalArgumentException();
			if (group != null && newPriority > group.getMaxPriority())
				newPriority = group.getMaxPriority();
			priority = newPriority;
			if (started && thread.IsAlive)
			{
				try
				{
					thread.Priority = toNetPriority(newPriority);
				}
				catch (ThreadStateException)
				{
				}
			}
		}

		private static ThreadPriority toNetPriority(int p)
		{
			if (p <= 2)
				return ThreadPriority.Lowest;
			if (p <= 4)
				return ThreadPriority.BelowNormal;
			if (p == 5)
				return ThreadPriority.Normal;
			if (p <= 8)
				return ThreadPriority.AboveNormal;
			return ThreadPriority.Highest;
		}

		public bool isDaemon()
		{
			return daemon;
		}

		public void setDaemon(bool on)
		{
			if (started)
				throw new IllegalThreadStateException();
			daemon = on;
			thread.IsBackground = on;
		}

		/// <summary>The group, or null once the thread has ended.</summary>
		public ThreadGroup getThreadGroup()
		{
			return started && !thread.IsAlive ? null : group;
		}

		public override string ToString()
		{
			ThreadGroup g = getThreadGroup();
			return "Thread[" + name + "," + priority + "," + (g != null ? g.getName() : "") + "]";
		}
	}
}
