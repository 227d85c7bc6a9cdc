using System;
using System.Collections;
using System.Windows.Forms;

namespace Eco.Handles
{
	/// <summary>
	/// The rendered lists whose element changed since they were last shown. They are brought up to
	/// date and told to their bound controls together: when the application goes idle, or at once
	/// by DisplayAll (ElementHandle.EnsureAllBindingLists).
	/// </summary>
	internal sealed class DisplayQueue
	{
		private static readonly ArrayList m_Queue = new ArrayList();
		private static bool m_IdleHooked;
		private static bool m_Displaying;

		private DisplayQueue()
		{
		}

		public static void Add(HandleAdapter.RenderedList list)
		{
			lock (m_Queue)
			{
				if (!m_Queue.Contains(list))
					m_Queue.Add(list);
				if (!m_IdleHooked)
				{
					m_IdleHooked = true;
					Application.Idle += new EventHandler(ApplicationIdle);
				}
			}
		}

		private static void ApplicationIdle(object sender, EventArgs e)
		{
			DisplayAll();
		}

		/// <summary>
		/// Shows every queued list. A list queued again while the others are shown (a bound control
		/// wrote a value back) is shown in the same call.
		/// </summary>
		public static void DisplayAll()
		{
			if (m_Displaying)
				return;
			m_Displaying = true;
			try
			{
				while (true)
				{
					HandleAdapter.RenderedList[] lists;
					lock (m_Queue)
					{
						if (m_Queue.Count == 0)
							return;
						lists = (HandleAdapter.RenderedList[])m_Queue.ToArray(typeof(HandleAdapter.RenderedList));
						m_Queue.Clear();
					}
					foreach (HandleAdapter.RenderedList list in lists)
						list.Display();
				}
			}
			finally
			{
				m_Displaying = false;
			}
		}
	}
}
