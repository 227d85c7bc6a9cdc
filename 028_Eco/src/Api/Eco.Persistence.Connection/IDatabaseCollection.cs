using System.Collections;
using System.Collections.Specialized;
using Eco.Internal.DefaultImpl;

namespace Eco.Persistence.Connection
{
	/// <summary>Runs an update inside a transaction that spans the databases of the collection.</summary>
	public interface ITransactionManager
	{
		void PerformOperationInTransaction(object operationParams, ITransactionable callback, IDatabaseCollection databases);
	}

	/// <summary>
	/// The databases a persistence mapper works on, by name; enumerating gives the IDatabase
	/// objects. TransactionManager is null when each database commits on its own.
	/// </summary>
	public interface IDatabaseCollection : IEnumerable
	{
		IDatabase GetDatabase(string name);

		StringCollection GetNames();

		ITransactionManager TransactionManager { get; }
	}

	/// <summary>A plain collection of named databases.</summary>
	public class DatabaseCollection : IDatabaseCollection
	{
		private readonly Hashtable m_Databases = new Hashtable();
		private readonly StringCollection m_Names = new StringCollection();
		private readonly ITransactionManager m_TransactionManager;

		public DatabaseCollection() { }

		public DatabaseCollection(ITransactionManager transactionManager)
		{
			m_TransactionManager = transactionManager;
		}

		/// <summary>Adds the database under the name (replacing one of the same name).</summary>
		public void Add(IDatabase database, string name)
		{
			if (!m_Databases.ContainsKey(name))
				m_Names.Add(name);
			m_Databases[name] = database;
		}

		public IDatabase GetDatabase(string name)
		{
			return (IDatabase)m_Databases[name ?? ""];
		}

		public StringCollection GetNames()
		{
			StringCollection result = new StringCollection();
			foreach (string name in m_Names)
				result.Add(name);
			return result;
		}

		public ITransactionManager TransactionManager
		{
			get { return m_TransactionManager; }
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList result = new ArrayList();
			foreach (string name in m_Names)
				result.Add(m_Databases[name]);
			return result.GetEnumerator();
		}
	}
}
