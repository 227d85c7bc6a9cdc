// The class references of the SQL mappers' classes (the DB validators and the system persistence
// mapper), moved here out of BoldIndex.cs: their classes' bodies are in the SQL mapper files
// (Elrevia.Eco.Internal.BoldPMappers.cs; the validators only in 027), so this file goes with them.
using Eco.Exceptions;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Eco.Logging;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal {
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldDbStructureValidator")]
	public partial class TBoldDbStructureValidator : TBoldDbValidator {
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class DbStructureValidatorFactory : TBoldDbValidator.DbValidatorFactory {
			internal static DbStructureValidatorFactory Instance;
			
			public DbStructureValidatorFactory() {
				this.FInstanceTypeHandle = typeof(TBoldDbStructureValidator).TypeHandle;
				// This links to the abstract validator's factory, so class checks follow the .NET
				// inheritance.
				this.FClassParent = DbValidatorFactory.Instance;
			}
			static DbStructureValidatorFactory() {
				DbStructureValidatorFactory.Instance = new TBoldDbStructureValidator.DbStructureValidatorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldDbStructureValidator).TypeHandle);
			}
			/// <summary>
			/// This overrides the base method with the same two arguments, so code that holds the
			/// base reference creates the concrete validator.
			/// </summary>
			public override System.Object CreateInstance(Eco.Persistence.Connection.IDatabase Database, TBoldSystemPersistenceMapper Mapper) {
				object instance;
				instance = new TBoldDbStructureValidator(Database, Mapper);
				return instance;
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldDbValidator")]
	public abstract partial class TBoldDbValidator {
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class DbValidatorFactory : DelphiClassRef {
			internal static DbValidatorFactory Instance;
			
			public DbValidatorFactory() {
				this.FInstanceTypeHandle = typeof(TBoldDbValidator).TypeHandle;
			}
			static DbValidatorFactory() {
				DbValidatorFactory.Instance = new TBoldDbValidator.DbValidatorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldDbValidator).TypeHandle);
			}
			public virtual System.Object CreateInstance(Eco.Persistence.Connection.IDatabase Database, TBoldSystemPersistenceMapper Mapper) {
				object instance;
				// The arguments are passed by position to the matching constructor of the abstract
				// type. That type cannot be instantiated directly, so concrete factories must
				// override this method.
				instance = Activator.CreateInstance(typeof(TBoldDbValidator), Database, Mapper);
				return instance;
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPMappers")]
	public partial class TBoldSystemPersistenceMapper {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class ClassReference : DelphiClassRef {
			internal static ClassReference Instance;
			
			public ClassReference() {
				this.FInstanceTypeHandle = typeof(TBoldSystemPersistenceMapper).TypeHandle;
			}
			static ClassReference() {
				ClassReference.Instance = new TBoldSystemPersistenceMapper.ClassReference();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldSystemPersistenceMapper).TypeHandle);
			}
			/// <summary>
			/// The mapper is built from the type system, the mapping definition and the database
			/// configuration, in that order.
			/// </summary>
			public virtual System.Object CreateInstance(Eco.Services.ITypeSystemService TypeSystemService, Eco.Persistence.ORMapping.ORMappingDefinition Mapping, Eco.Persistence.Configuration.SqlDatabaseConfig SQLDatabaseConfig) {
				object instance;
				instance = new TBoldSystemPersistenceMapper(TypeSystemService, Mapping, SQLDatabaseConfig);
				return instance;
			}
		}
	}
}
