using Elrevia.Delphi;
using Eco.Persistence.Connection;

namespace Eco.Internal
{
	// The class references (Delphi metaclasses) of the classes whose class methods take one as
	// Self; each sets the class it stands for, as the units declare them.
	partial class StaticDependencyEquivalenceGroup
	{
		public partial class EquivalenceGroupFactory : DelphiClassType
		{
			/// <summary>
			/// Each constructor stores the type handle of the class this reference stands for in
			/// FInstanceTypeHandle; the other class references below do the same.
			/// </summary>
			public EquivalenceGroupFactory() { this.FInstanceTypeHandle = typeof(StaticDependencyEquivalenceGroup).TypeHandle; }
		}
	}

	partial class KeyComparer
	{
		public partial class KeyComparerFactory : DelphiClassType
		{
			public KeyComparerFactory() { this.FInstanceTypeHandle = typeof(KeyComparer).TypeHandle; }
		}
	}

	partial class LinkOrderComparer
	{
		public partial class ClassReference : DelphiClassType
		{
			public ClassReference() { this.FInstanceTypeHandle = typeof(LinkOrderComparer).TypeHandle; }
		}
	}

	partial class TBoldScriptOperation
	{
		public partial class ScriptOperationFactory : DelphiClassType
		{
			public ScriptOperationFactory() { this.FInstanceTypeHandle = typeof(TBoldScriptOperation).TypeHandle; }
		}
	}

	partial class TBoldDataBaseEvolutorScript
	{
		public partial class EvolutorScriptFactory : DelphiClassType
		{
			public EvolutorScriptFactory() { this.FInstanceTypeHandle = typeof(TBoldDataBaseEvolutorScript).TypeHandle; }
		}
	}

	partial class TBoldMemberPersistenceMapper
	{
		public partial class MemberPersistenceMapperFactory : DelphiClassType
		{
			public MemberPersistenceMapperFactory() { this.FInstanceTypeHandle = typeof(TBoldMemberPersistenceMapper).TypeHandle; }
		}
	}

	partial class TBoldDataBaseEvolutor
	{
		public partial class DataBaseEvolutorFactory : DelphiClassType
		{
			public DataBaseEvolutorFactory() { this.FInstanceTypeHandle = typeof(TBoldDataBaseEvolutor).TypeHandle; }
		}

		/// <summary>
		/// This explicit IDBEvolutor member forwards to get_Database, so callers through the
		/// interface see the same database as the evolutor.
		/// </summary>
		IDatabase Eco.Internal.DefaultImpl.IDBEvolutor.Database
		{
			get { return get_Database(); }
		}
	}

	partial class MappedMemberList
	{
		public partial class MappedMemberListFactory : DelphiClassType
		{
			public MappedMemberListFactory() { this.FInstanceTypeHandle = typeof(MappedMemberList).TypeHandle; }
		}
	}

	partial class TBoldDbValidator
	{
		public partial class DbValidatorFactory : DelphiClassType
		{
			public DbValidatorFactory() { this.FInstanceTypeHandle = typeof(TBoldDbValidator).TypeHandle; }
		}
	}

	partial class TBoldDbDataValidator
	{
		public partial class DataValidatorClassRef : TBoldDbValidator.DbValidatorFactory
		{
			/// <summary>
			/// This derives from DbValidatorFactory so it can be passed wherever the validator's
			/// class reference is taken. The base constructor runs first and sets TBoldDbValidator,
			/// and this line then replaces it with TBoldDbDataValidator.
			/// </summary>
			public DataValidatorClassRef() { this.FInstanceTypeHandle = typeof(TBoldDbDataValidator).TypeHandle; }
		}
	}

	partial class TBoldSqlNodeVisitor
	{
		public partial class SqlNodeVisitorFactory : DelphiClassType
		{
			public SqlNodeVisitorFactory() { this.FInstanceTypeHandle = typeof(TBoldSqlNodeVisitor).TypeHandle; }
		}
	}

	partial class TBoldSqlNode
	{
		public partial class SqlNodeFactory : DelphiClassType
		{
			public SqlNodeFactory() { this.FInstanceTypeHandle = typeof(TBoldSqlNode).TypeHandle; }
		}
	}

	partial class TBoldObjectPersistenceMapper
	{
		public partial class MapperClassRef : DelphiClassType
		{
			public MapperClassRef() { this.FInstanceTypeHandle = typeof(TBoldObjectPersistenceMapper).TypeHandle; }
		}
	}

	partial class TDatabaseRT
	{
		public partial class DatabaseRTFactory : DelphiClassType
		{
			public DatabaseRTFactory() { this.FInstanceTypeHandle = typeof(TDatabaseRT).TypeHandle; }
		}
	}

	partial class TBoldCreateDatabaseSupport
	{
		partial class CreateDatabaseSupportFactory
		{
			/// <summary>The class reference the class methods are called with.</summary>
			public static CreateDatabaseSupportFactory Instance
			{
				// The reference is made on the first read and kept in
				// CreateDatabaseSupportPrototype, so later reads return that same object.
				get { return CreateDatabaseSupportPrototype ?? (CreateDatabaseSupportPrototype = new CreateDatabaseSupportFactory()); }
			}
		}
	}
}

namespace Eco.Persistence
{
	partial class TKeyJoinPair
	{
		public partial class KeyJoinPairFactory : DelphiClassType
		{
			/// <summary>The class reference of TKeyJoinPair (under both names the units use).</summary>
			public static readonly KeyJoinPairFactory KeyJoinPairPrototype = new KeyJoinPairFactory();

			public static KeyJoinPairFactory Instance
			{
				// This returns the same object as KeyJoinPairPrototype, so both names compare
				// equal.
				get { return KeyJoinPairPrototype; }
			}

			public KeyJoinPairFactory() { this.FInstanceTypeHandle = typeof(TKeyJoinPair).TypeHandle; }
		}
	}
}

namespace Eco.Internal
{
	partial class TBoldDbValidator
	{
		/// <summary>Logs for a validator object (the class method takes its class reference).</summary>
		protected static void ValidationLog(TBoldDbValidator validator, string message)
		{
			// The cast binds the call to the overload that takes the class reference rather than
			// back to this method. A null reference is passed, so the validator object is not
			// forwarded.
			ValidationLog((DbValidatorFactory)null, message);
		}
	}
}
