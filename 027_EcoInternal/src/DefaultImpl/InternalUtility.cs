using Eco.DataRepresentation;
using Eco.Persistence;
using Eco.Persistence.Connection;

namespace Eco.Internal.DefaultImpl
{
	/// <summary>The arguments and results of one update, handed through a transaction manager to PerformUpdate.</summary>
	public class InternalUtility
	{
		public IDatabaseCollection Databases;
		public ObjectIdList IdList;
		public Datablock ValueSpace;
		public UpdatePrecondition Precondition;
		public IdTranslationList TranslationList;
		public int TimeStamp;
		public ISyncSink SyncSink;
		public Datablock SecKeyDatablock;
		public TDatabaseCollection DatabasesRT;
		public UpdateResult aResult;
		public SyncVersion aSyncVersion;
	}
}
