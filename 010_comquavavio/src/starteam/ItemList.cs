/*
 * Holds an ordered list of items and makes sure the requested property values are loaded before an
 * item is handed out. Loading can happen all at once, in chunks when an unloaded item is reached,
 * or on a worker thread running this object's run loop. getAt and setAt fall back to getItemsFrom,
 * which either fetches a chunk itself or points the thread at the index and waits. Each chunk is
 * grouped by item type and then by server, so each pair gets one populateValues call.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;java/lang/Runnable;com/quavavio/starteam/Items;")]
	public class ItemList : java.lang.Runnable, Items
	{
		private java.lang.Thread m_Thread;

		private Vector m_Items;

		/// <summary>
		/// Names every item must have values for; set by the populate methods and passed to
		/// hasValues and populateValues.
		/// </summary>
		private string[] m_Properties;

		private bool m_RunInBackground;

		/// <summary>
		/// Index the worker thread should load from next; -1 means none was requested, so run scans
		/// for the first unloaded item.
		/// </summary>
		private int m_ThreadStartFrom;

		/// <summary>
		/// Items per fetch: 0 makes fetchChunk do nothing, and a negative value means the whole
		/// list.
		/// </summary>
		private int m_ChunkSize;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)][com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initFields()
		{
			m_Thread = null;
			m_Items = new Vector();
			m_Properties = null;
			m_RunInBackground = false;
			m_ThreadStartFrom = -1;
			m_ChunkSize = 0;
		}

		public ItemList()
		{
			ItemList self = this;
			self.initFields();
		}

		public virtual void addItem(Item item)
		{
			m_Items.addElement(item);
		}

		public virtual void removeItem(Item item)
		{
			m_Items.removeElement(item);
		}

		public virtual void copyInto(ItemList list)
		{
			Enumeration E = m_Items.elements();
			while (E.hasMoreElements())
			{
				list.addItem((Item) E.nextElement());
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal virtual Item[] toArray()
		{
			Item[] result;
			int count;
			if ((count = m_Items.size()) >= 0)
			{
			}
			else
			{
				throw new NegativeArraySizeException();
			}
			result = new Item[count];
			m_Items.copyInto(result);
			return result;
		}

		public virtual int size()
		{
			return m_Items.size();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		public virtual Item getAt(int index)
		{
			ItemList self = this;
			Item item = (Item) m_Items.elementAt(index);
			// A missing value triggers a load starting at this index, so the items after it are
			// filled in the same chunk.
			if (!item.hasValues(m_Properties))
			{
				self.getItemsFrom(index);
			}
			return item;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		public virtual void setAt(Item item, int index)
		{
			ItemList self = this;
			m_Items.setElementAt(item, index);
			if (!item.hasValues(m_Properties))
			{
				self.getItemsFrom(index);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void swap(int indexA, int indexB)
		{
			object first = m_Items.elementAt(indexA);
			m_Items.setElementAt(m_Items.elementAt(indexB), indexA);
			m_Items.setElementAt(first, indexB);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual Enumeration elements()
		{
			return new ListEnumerator(this);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		public virtual void populateNow(string[] propertyNames)
		{
			ItemList self = this;
			// -1 makes fetchChunk load every item that lacks values in a single pass.
			m_ChunkSize = -1;
			m_RunInBackground = false;
			m_Properties = propertyNames;
			self.fetchChunk(0, m_ChunkSize);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		public virtual void populateAsNeeded(string[] propertyNames, int chunkSize)
		{
			ItemList self = this;
			m_ChunkSize = chunkSize;
			m_RunInBackground = false;
			m_Properties = propertyNames;
			// Only the first chunk is loaded now; later chunks are loaded when getAt or setAt
			// reaches an unloaded item.
			self.fetchChunk(0, m_ChunkSize);
		}

		public virtual void populateInBackground(string[] propertyNames, int chunkSize)
		{
			m_ChunkSize = chunkSize;
			m_RunInBackground = true;
			m_Properties = propertyNames;
			startThread();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void startThread()
		{
			// A zero chunk size would make every fetch by the thread do nothing, so it is widened
			// to the whole list.
			if (m_ChunkSize == 0)
			{
				m_ChunkSize = -1;
			}
			if (m_Thread == null)
			{
				m_Thread = new java.lang.Thread(this);
				m_Thread.start();
			}
			else
			{
				// An existing thread is resumed, picking up after endThread suspended it.
				m_Thread.resume();
			}
		}

		public virtual void endThread()
		{
			if (m_Thread != null)
			{
				m_Thread.suspend();
			}
		}

		public virtual void killThread()
		{
			if (m_Thread != null)
			{
				m_Thread.stop();
				// Cleared so the next startThread creates a new thread.
				m_Thread = null;
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		private void getItemsFrom(int i)
		{
			ItemList self = this;
			if (m_RunInBackground)
			{
				m_ThreadStartFrom = i;
				startThread();
				Item item = (Item) m_Items.elementAt(i);
				// Yields until the worker has filled this item; the caller blocks until then.
				while (!item.hasValues(m_Properties))
				{
					java.lang.Thread.currentThread();
					java.lang.Thread.@yield();
				}
			}
			else
			{
				self.fetchChunk(i, m_ChunkSize);
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		private void fetchChunk(int nStartIndex, int chunkSize)
		{
			ItemList self = this;
			if (chunkSize == 0)
			{
				return;
			}
			Vector items = new Vector();
			int k = nStartIndex;
			int totalItems = m_Items.size();
			int i = 0;
			int itemCounter = 0;
			// Example: with 10 items, start 8 and chunk 3, it visits 8, 9, 0, 1 and so on,
			// wrapping by modulo. It stops after 3 unloaded items or one full lap. An empty list
			// skips the loop, so the modulo never divides by zero.
			int limit = chunkSize > 0 ? chunkSize : totalItems;
			while ((i < totalItems) && (itemCounter < limit))
			{
				Item item = (Item) m_Items.elementAt(k);
				if (!item.hasValues(m_Properties))
				{
					items.addElement(item);
					itemCounter++;
				}
				i++;
				k = (k + 1) % totalItems;
			}
			self.fetchThisChunk(items);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavavio/starteam/NoSuchPropertyException;")]
		private void fetchThisChunk(Vector items)
		{
			// The first pass buckets items by type; the second splits each bucket by server. For
			// example, two types on one server make two populateValues calls.
			Hashtable chunks = new Hashtable();
			Enumeration E = items.elements();
			while (E.hasMoreElements())
			{
				Item item = (Item) E.nextElement();
				Type chunk = item.getType();
				object existing = chunks.get(chunk);
				Vector chunkedByTypeList;
				if (existing == null)
				{
					chunkedByTypeList = new Vector();
					chunks.put(chunk, chunkedByTypeList);
				}
				else
				{
					chunkedByTypeList = (Vector) existing;
				}
				chunkedByTypeList.addElement(item);
			}
			E = chunks.keys();
			while (E.hasMoreElements())
			{
				Type chunk = (Type) E.nextElement();
				Hashtable serverChunks = new Hashtable();
				Enumeration listOfItems = ((Vector) chunks.get(chunk)).elements();
				while (listOfItems.hasMoreElements())
				{
					Item item = (Item) listOfItems.nextElement();
					Server server = item.getServer();
					object existing = serverChunks.get(server);
					Vector v;
					if (existing == null)
					{
						v = new Vector();
						serverChunks.put(server, v);
					}
					else
					{
						v = (Vector) existing;
					}
					v.addElement(item);
				}
				listOfItems = serverChunks.keys();
				while (listOfItems.hasMoreElements())
				{
					Server server = (Server) listOfItems.nextElement();
					server.populateValues((Vector) serverChunks.get(server), m_Properties);
				}
			}
		}

		public virtual void run()
		{
			ItemList self = this;
			// Returns at once when run is called directly rather than through startThread, or
			// after killThread.
			if (m_Thread == null)
			{
				return;
			}
			bool more = true;
			while (more)
			{
				int startIndex = -1;
				if (m_ThreadStartFrom == -1)
				{
					// With no requested index, scans for the first item still lacking values; if
					// none is found, startIndex stays -1.
					for (int size = m_Items.size(), j = 0; j < size; j++)
					{
						Item item = (Item) m_Items.elementAt(j);
						if (!item.hasValues(m_Properties))
						{
							startIndex = j;
							break;
						}
					}
				}
				else
				{
					startIndex = m_ThreadStartFrom;
					m_ThreadStartFrom = -1;
				}
				if (startIndex == -1)
				{
					// Rechecked under the lock that startThread also takes, so an index posted by
					// getItemsFrom after the scan keeps the loop running instead of ending the
					// thread.
					lock (this)
					{
						if (m_ThreadStartFrom == -1)
						{
							more = false;
							m_Thread = null;
						}
					}
				}
				else
				{
					self.fetchChunk(startIndex, m_ChunkSize);
				}
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.@lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(32769)]
		public override string ToString()
		{
			return com.ms.vjsharp.@lang.ObjectImpl.jloToString(this);
		}
	}
}
