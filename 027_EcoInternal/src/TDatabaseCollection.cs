/*
 * Keeps a name-keyed snapshot of a database collection. The constructor wraps each named database
 * in a TDatabaseRT record stored in a hashtable, and later lookups, enumeration and name lists
 * read that table rather than the source collection. It also holds the source collection and a
 * transaction context object that callers set and read. Enumeration yields the TDatabaseRT records
 * in hashtable order, not in the source's order.
 */
namespace Eco.Internal
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using Elrevia.Delphi;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using Eco.Internal.Units;
	using Eco.Persistence.Connection;
	
	
	[TUnitName("Eco.Internal.BoldPMappers")]
	public class TDatabaseCollection : IEnumerable
	{
		private Hashtable fHashTable;
		private object fTransactionContext;
		private IDatabaseCollection fDatabases;

		public TDatabaseCollection(IDatabaseCollection databases)
		{
			fDatabases = databases;
			fHashTable = new Hashtable();
			System.Collections.Specialized.StringEnumerator enumerator;
			{
				string ItemName;
				TDatabaseRT RT;
				enumerator = databases.GetNames().GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						ItemName = enumerator.Current;
						RT = new TDatabaseRT();
						RT.Name = ItemName;
						RT.Database = databases.GetDatabase(ItemName);
						// Indexer assignment, so a repeated name overwrites the earlier record
						// instead of throwing.
						fHashTable[ItemName] = RT;
					}
				}
				finally
				{
					// StringEnumerator is disposed only if it implements IDisposable.
					if (enumerator is IDisposable) 
						((IDisposable) enumerator).Dispose();
					enumerator = null;
				}
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return fHashTable.Values.GetEnumerator();
		}

		public IDatabase GetDatabase(string name)
		{
			IDatabase result;
			TDatabaseRT databaseRT;
			databaseRT = GetDatabaseRT(name);
			if (databaseRT != null) result = databaseRT.Database;
			else result = null;
			return result;
		}

		public TDatabaseRT GetDatabaseRT(string name)
		{
			// A name that is not present gives null, because the Hashtable indexer returns null;
			// GetDatabase depends on this to return null for unknown names.
			return (TDatabaseRT) fHashTable[name];
		}

		public StringCollection GetNames()
		{
			StringCollection result;
			string ItemName;
			System.Collections.IEnumerator enumerator;
			// A new collection is built on every call, in hashtable key order, so changing it does
			// not affect this table.
			result = new StringCollection();
			enumerator = fHashTable.Keys.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ItemName = enumerator.Current as string;
					result.Add(ItemName);
				}
			}
			finally
			{
				if (enumerator is IDisposable) 
					((IDisposable) enumerator).Dispose();
				enumerator = null;
			}
			return result;
		}

		
		public int Count()
		{
			return fHashTable.Count;
		}

		[System.ComponentModel.Browsable(false)]
		public IDatabaseCollection Databases
		{
			get
			{
				return fDatabases;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public object TransactionContext
		{
			get
			{
				return fTransactionContext;
			}
			set
			{
				fTransactionContext = value;
			}
		}
	}
}
