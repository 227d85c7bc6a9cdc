/*
 * Defines factory objects that act as class references: each nested factory records the runtime
 * type handle of the type it builds, and the derived ones also set FClassParent to the singleton
 * of their parent factory, so the factories form a chain that mirrors the inheritance of the
 * index, TBoxed, exception and SQL-description types. Each factory's static constructor stores one
 * shared singleton in Instance and then forces the outer type's own static constructor to run.
 * Callers create objects through the singleton's CreateInstance-style methods. These either call a
 * constructor directly or, for TBoldIndexTraverser, TBoldIndex, TBoldHashIndex and
 * TBoldSQLDescriptionElement, go through Activator.
 */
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
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldIndex")]
	public partial class TBoldHashIndexItemEntry {
		
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class HashIndexItemEntryFactory : DelphiClassRef {
			/// <summary>
			/// Single shared factory for TBoldHashIndexItemEntry, set by the static constructor
			/// below before any other use of this factory type.
			/// </summary>
			internal static HashIndexItemEntryFactory Instance;
			
			public HashIndexItemEntryFactory() {
				this.FInstanceTypeHandle = typeof(TBoldHashIndexItemEntry).TypeHandle;
			}
			static HashIndexItemEntryFactory() {
				// Instance is assigned before RunClassConstructor, so it is already set if
				// TBoldHashIndexItemEntry's static initialization reaches back into this factory;
				// RunClassConstructor does nothing when that initializer has already run.
				HashIndexItemEntryFactory.Instance = new TBoldHashIndexItemEntry.HashIndexItemEntryFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldHashIndexItemEntry).TypeHandle);
			}
			/// <summary>
			/// The item goes straight to the constructor with no check here, so how a null item is
			/// handled depends on TBoldHashIndexItemEntry alone.
			/// </summary>
			public virtual System.Object CreateInstance(System.Object Item) {
				return new TBoldHashIndexItemEntry(Item);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldIndex")]
	public abstract partial class TBoldIndexTraverser {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class IndexTraverserFactory : DelphiClassRef {
			internal static IndexTraverserFactory Instance;
			
			public IndexTraverserFactory() {
				this.FInstanceTypeHandle = typeof(TBoldIndexTraverser).TypeHandle;
			}
			static IndexTraverserFactory() {
				IndexTraverserFactory.Instance = new TBoldIndexTraverser.IndexTraverserFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldIndexTraverser).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				// Passing true lets Activator use a non-public parameterless constructor, which
				// plain new could not reach from here.
				return Activator.CreateInstance(typeof(TBoldIndexTraverser), true);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldIndex")]
	public abstract partial class TBoldIndex {
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class IndexFactory : DelphiClassRef {
			internal static IndexFactory Instance;
			
			public IndexFactory() {
				this.FInstanceTypeHandle = typeof(TBoldIndex).TypeHandle;
			}
			static IndexFactory() {
				IndexFactory.Instance = new TBoldIndex.IndexFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldIndex).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				return Activator.CreateInstance(typeof(TBoldIndex), true);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldIndex")]
	public partial class TBoldIntegerIndex : TBoldIndex, System.IDisposable {
		
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class IntegerIndexFactory : TBoldIndex.IndexFactory {
			internal static IntegerIndexFactory Instance;
			
			public IntegerIndexFactory() {
				// The IndexFactory base constructor has just set the handle to TBoldIndex, and
				// this assignment overwrites it, so the factory reports TBoldIntegerIndex; the
				// same order applies to every derived factory in this file.
				this.FInstanceTypeHandle = typeof(TBoldIntegerIndex).TypeHandle;
				// The parent link points to the TBoldIndex factory singleton. Running the
				// IndexFactory base constructor has already triggered IndexFactory's static
				// constructor, so IndexFactory.Instance is set by the time it is read here.
				this.FClassParent = IndexFactory.Instance;
			}
			static IntegerIndexFactory() {
				IntegerIndexFactory.Instance = new TBoldIntegerIndex.IntegerIndexFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldIntegerIndex).TypeHandle);
			}
			public override System.Object CreateInstance() {
				// A direct constructor call replaces the reflection path that the base factory
				// uses.
				return new TBoldIntegerIndex();
			}
		}
	}
	
	/* Eco.Internal.BoldPortTemp.TBoxedCardinal */
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPortTemp")]
	public partial class TBoxedCardinal : TBoxed {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class BoxedCardinalFactory : TBoxed.BoxedFactory {
			internal static BoxedCardinalFactory Instance;
			
			public BoxedCardinalFactory() {
				this.FInstanceTypeHandle = typeof(TBoxedCardinal).TypeHandle;
				// TBoxed is declared further down the file, but the link is resolved at run time,
				// so declaration order does not matter.
				this.FClassParent = BoxedFactory.Instance;
			}
			static BoxedCardinalFactory() {
				BoxedCardinalFactory.Instance = new TBoxedCardinal.BoxedCardinalFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoxedCardinal).TypeHandle);
			}
			public override System.Object CreateInstance() {
				return new TBoxedCardinal();
			}
		}
	}
	
	/* Eco.Internal.BoldPortTemp.TBoxed */
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPortTemp")]
	public partial class TBoxed {
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class BoxedFactory : DelphiClassRef {
			internal static BoxedFactory Instance;
			
			public BoxedFactory() {
				this.FInstanceTypeHandle = typeof(TBoxed).TypeHandle;
			}
			static BoxedFactory() {
				BoxedFactory.Instance = new TBoxed.BoxedFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoxed).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				return new TBoxed();
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldDefs")]
	public partial class EcoException : Eco.Exceptions.EcoException {
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class EcoExceptionFactory : DelphiClassRef {
			internal static EcoExceptionFactory Instance;
			
			public EcoExceptionFactory() {
				// Inside this nested class the name EcoException resolves to the enclosing
				// Eco.Internal.EcoException, not to the Eco.Exceptions base of the same name, so
				// every method of this factory builds the internal subclass.
				this.FInstanceTypeHandle = typeof(EcoException).TypeHandle;
			}
			static EcoExceptionFactory() {
				EcoExceptionFactory.Instance = new EcoException.EcoExceptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EcoException).TypeHandle);
			}
			/// <summary>
			/// Serves the deserialization path by rebuilding the exception from a SerializationInfo
			/// and StreamingContext. Being protected internal, it can only be reached from this
			/// assembly or from derived factories.
			/// </summary>
			protected internal virtual System.Object CreateFromSerialization(SerializationInfo info, StreamingContext context) {
				return new EcoException(info, context);
			}
			public virtual System.Object CreateWithMessage(System.String msg) {
				return new EcoException(msg);
			}
			/// <summary>
			/// Message, format arguments and flags pass through unchanged; the flags parameter
			/// records default(EcoExceptionFlags), the enum's zero value, as its default.
			/// </summary>
			public virtual System.Object CreateWithMessageArgs([System.Runtime.InteropServices.InAttribute()] System.String msg, System.Object[] args, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(default(EcoExceptionFlags))] EcoExceptionFlags flags) {
				return new EcoException(msg, args, flags);
			}
			public virtual System.Object CreateDefault() {
				return new EcoException();
			}
			public virtual System.Object CreateWithInner(System.String message, System.Exception inner) {
				return new EcoException(message, inner);
			}
		}
	}
	
	/* Eco.Internal.BoldPortTemp.TBoxedString */
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPortTemp")]
	public partial class TBoxedString : TBoxed {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class BoxedStringFactory : TBoxed.BoxedFactory {
			internal static BoxedStringFactory Instance;
			
			public BoxedStringFactory() {
				this.FInstanceTypeHandle = typeof(TBoxedString).TypeHandle;
				this.FClassParent = BoxedFactory.Instance;
			}
			static BoxedStringFactory() {
				BoxedStringFactory.Instance = new TBoxedString.BoxedStringFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoxedString).TypeHandle);
			}
			public override System.Object CreateInstance() {
				return new TBoxedString();
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldIndex")]
	public partial class TBoldHashIndexTraverser : TBoldIndexTraverser, System.IDisposable {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class HashIndexTraverserFactory : TBoldIndexTraverser.IndexTraverserFactory {
			internal static HashIndexTraverserFactory Instance;
			
			public HashIndexTraverserFactory() {
				this.FInstanceTypeHandle = typeof(TBoldHashIndexTraverser).TypeHandle;
				// Hangs this factory under the traverser base factory singleton, matching
				// TBoldHashIndexTraverser deriving from TBoldIndexTraverser.
				this.FClassParent = IndexTraverserFactory.Instance;
			}
			static HashIndexTraverserFactory() {
				HashIndexTraverserFactory.Instance = new TBoldHashIndexTraverser.HashIndexTraverserFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldHashIndexTraverser).TypeHandle);
			}
			/// <summary>
			/// This adds an overload that takes the hash index to traverse rather than overriding
			/// anything. A call to the inherited parameterless CreateInstance still runs
			/// IndexTraverserFactory's version, which creates TBoldIndexTraverser by reflection.
			/// </summary>
			public virtual System.Object CreateInstance(TBoldHashIndex HashIndex) {
				return new TBoldHashIndexTraverser(HashIndex);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldIndex")]
	public abstract partial class TBoldHashIndex : TBoldIndex, System.IDisposable {
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class HashIndexFactory : TBoldIndex.IndexFactory {
			internal static HashIndexFactory Instance;
			
			public HashIndexFactory() {
				this.FInstanceTypeHandle = typeof(TBoldHashIndex).TypeHandle;
				this.FClassParent = IndexFactory.Instance;
			}
			static HashIndexFactory() {
				HashIndexFactory.Instance = new TBoldHashIndex.HashIndexFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldHashIndex).TypeHandle);
			}
			public override System.Object CreateInstance() {
				// The override keeps the reflection path and only changes the type to create, to
				// TBoldHashIndex.
				return Activator.CreateInstance(typeof(TBoldHashIndex), true);
			}
		}
	}
	
	/* Eco.Internal.CompilerInsight.CompilerSettings */
	[TUnitNameAttribute("Elrevia.Eco.Internal.CompilerInsight")]
	public partial class CompilerSettings {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class CompilerSettingsFactory : DelphiClassRef {
			internal static CompilerSettingsFactory Instance;
			
			public CompilerSettingsFactory() {
				this.FInstanceTypeHandle = typeof(CompilerSettings).TypeHandle;
			}
			static CompilerSettingsFactory() {
				CompilerSettingsFactory.Instance = new CompilerSettings.CompilerSettingsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(CompilerSettings).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				return new CompilerSettings();
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldLogHandler")]
	public partial class TBoldLogHandler : ILogger {
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class LogHandlerFactory : DelphiClassRef {
			
			public LogHandlerFactory() {
				this.FInstanceTypeHandle = typeof(TBoldLogHandler).TypeHandle;
			}
			static LogHandlerFactory() {
				LogHandlerFactory.Instance = new TBoldLogHandler.LogHandlerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldLogHandler).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				return new TBoldLogHandler();
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPSDescriptionsSQL")]
	public partial class TBoldSQLColumnDescription : TBoldSQLDescriptionElement {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class SQLColumnDescriptionFactory : TBoldSQLDescriptionElement.SQLDescriptionElementFactory {
			internal static SQLColumnDescriptionFactory Instance;
			
			public SQLColumnDescriptionFactory() {
				this.FInstanceTypeHandle = typeof(TBoldSQLColumnDescription).TypeHandle;
				// The column factory sits under the shared SQL description element factory, as
				// does the table factory below.
				this.FClassParent = SQLDescriptionElementFactory.Instance;
			}
			static SQLColumnDescriptionFactory() {
				SQLColumnDescriptionFactory.Instance = new TBoldSQLColumnDescription.SQLColumnDescriptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldSQLColumnDescription).TypeHandle);
			}
			/// <summary>
			/// A column needs its owning table and its name, and both go straight to the
			/// constructor.
			/// </summary>
			public virtual System.Object CreateInstance(TBoldSQLTableDescription aOwner, System.String ColumnName) {
				return new TBoldSQLColumnDescription(aOwner, ColumnName);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPSDescriptionsSQL")]
	public abstract partial class TBoldSQLDescriptionElement {
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class SQLDescriptionElementFactory : DelphiClassRef {
			internal static SQLDescriptionElementFactory Instance;
			
			public SQLDescriptionElementFactory() {
				this.FInstanceTypeHandle = typeof(TBoldSQLDescriptionElement).TypeHandle;
			}
			static SQLDescriptionElementFactory() {
				SQLDescriptionElementFactory.Instance = new TBoldSQLDescriptionElement.SQLDescriptionElementFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldSQLDescriptionElement).TypeHandle);
			}
			public virtual System.Object CreateInstance() {
				return Activator.CreateInstance(typeof(TBoldSQLDescriptionElement), true);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPSDescriptionsSQL")]
	public partial class TBoldSQLSystemDescription {
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public partial class SQLSystemDescriptionFactory : DelphiClassRef {
			internal static SQLSystemDescriptionFactory Instance;
			
			public SQLSystemDescriptionFactory() {
				// Unlike the table and column factories, this one sets no FClassParent, so its
				// chain of parents stops here.
				this.FInstanceTypeHandle = typeof(TBoldSQLSystemDescription).TypeHandle;
			}
			static SQLSystemDescriptionFactory() {
				SQLSystemDescriptionFactory.Instance = new TBoldSQLSystemDescription.SQLSystemDescriptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldSQLSystemDescription).TypeHandle);
			}
			/// <summary>
			/// The system description is built from a database configuration instead of an owner
			/// object.
			/// </summary>
			public virtual System.Object CreateInstance(Eco.Persistence.Configuration.SqlDatabaseConfig SQLDatabaseConfig) {
				return new TBoldSQLSystemDescription(SQLDatabaseConfig);
			}
		}
	}
	
	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPSDescriptionsSQL")]
	public partial class TBoldSQLTableDescription : TBoldSQLDescriptionElement, System.IDisposable {
		
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class SQLTableDescriptionFactory : TBoldSQLDescriptionElement.SQLDescriptionElementFactory {
			internal static SQLTableDescriptionFactory Instance;
			
			public SQLTableDescriptionFactory() {
				this.FInstanceTypeHandle = typeof(TBoldSQLTableDescription).TypeHandle;
				this.FClassParent = SQLDescriptionElementFactory.Instance;
			}
			static SQLTableDescriptionFactory() {
				SQLTableDescriptionFactory.Instance = new TBoldSQLTableDescription.SQLTableDescriptionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TBoldSQLTableDescription).TypeHandle);
			}
			/// <summary>
			/// A table takes its owning system description, just as a column takes its owning
			/// table, giving an ownership chain of system, then table, then column.
			/// </summary>
			public virtual System.Object CreateInstance(TBoldSQLSystemDescription aOwner, System.String TableName) {
				return new TBoldSQLTableDescription(aOwner, TableName);
			}
		}
	}
}
