/*
 * Parses, type-checks and evaluates OCL expressions against a model, and turns them into
 * persistence retrieval conditions. The evaluation, condition and query paths each make a child
 * environment of GlobalEnvironment, push the caller's external variables into it, and call
 * ResolveExpression. ResolveExpression parses into a TBoldOclEntry and runs a semantics pass with
 * "self" typed to the context. After the work, an entry owned by the symbol dictionary is only
 * marked as no longer in use, and any other entry is freed. The constructor installs the default
 * symbols and defines true, false, timeStampNow and nil in the global environment. Lexer and
 * parser tables are cached per thread.
 */
namespace Eco.Internal
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using System.Reflection;
	
	public partial class TBoldOcl : Eco.Services.IOclService, Eco.Ocl.Support.IOclTypeFactory, Eco.Internal.CoreGate.IDefaultOclService, Eco.Services.IOclTypeService
	{
		internal System.Collections.Hashtable ValueTable;
		
		/// <summary>
		/// Symbol dictionary built by the constructor and exposed as SymbolTable. Its help object
		/// backs the service properties below and is passed to the semantics, evaluator and
		/// node-maker visitors.
		/// </summary>
		internal TBoldSymbolDictionary Symbols;
		
		/// <summary>
		/// Model given to the constructor. ResolveExpression copies it into each entry's Model
		/// before the semantics pass.
		/// </summary>
		internal Eco.UmlRt.IEcoTypeSystem TypeSystem;
		
		/// <summary>
		/// Parent of every per-call environment, so names defined here are visible to all
		/// expressions. DefineVariable creates it on first use.
		/// </summary>
		internal TBoldOclEnvironment GlobalEnvironment;
		
		/// <summary>
		/// Set to true before the symbol dictionary is built and passed to it by reference, so the
		/// dictionary's constructor can change it. Evaluate and CreateRetrieveCondition throw while
		/// it is false.
		/// </summary>
		internal bool IsEvaluatorFit;
		
		/// <summary>
		/// Backing store for Cache. It is handed to the node maker and to the built condition in
		/// BuildCondition.
		/// </summary>
		internal Eco.Cache.ICache CacheStore;
		
		/// <summary>
		/// Backing store for ObjectRepresentationProvider. It is used alongside CacheStore when
		/// building conditions.
		/// </summary>
		internal Eco.Framework.IObjectRepresentationProvider RepresentationSource;
		
		/// <summary>
		/// ThreadStatic gives each thread its own slot, and the slot starts as null on every
		/// thread. For that reason GetLexTable creates the table on first use instead of relying on
		/// an initializer.
		/// </summary>
		[ThreadStatic()]
		internal static Eco.Ocl.ParserCore.SSLexTable LexTableInstance;
		
		/// <summary>
		/// Per-thread parser table, created lazily by GetYaccTable for the same reason as the lexer
		/// table.
		/// </summary>
		[ThreadStatic()]
		internal static Eco.Ocl.ParserCore.SSYaccTable YaccTableInstance;
		
		/// <summary>
		/// A null or empty expression means the root itself is the result. Because no evaluation
		/// runs in that case, reevaluateSubscriber is subscribed directly to the root's value, and
		/// resubscribeSubscriber is not used. Otherwise both subscribers travel to Evaluate as one
		/// SubscriberPair.
		/// </summary>
		public Eco.ObjectRepresentation.IElement EvaluateAndSubscribe(Eco.ObjectRepresentation.IElement root, Eco.UmlRt.IClassifier Context, Eco.ObjectRepresentation.IExternalVariableList vars, string expression, Eco.Subscription.ISubscriber reevaluateSubscriber, Eco.Subscription.ISubscriber resubscribeSubscriber)
		{
			Eco.ObjectRepresentation.IElement result;
			if (string.IsNullOrEmpty(expression))
			{
				if (((object) reevaluateSubscriber != null) && ((object) root != null))
				{
					root.SubscribeToValue(reevaluateSubscriber);
				}
				result = root;
			}
			else
			{
				result = Evaluate(expression, root, Context, new Eco.Subscription.SubscriberPair(reevaluateSubscriber, resubscribeSubscriber), vars);
			}
			return result;
		}
		
		/// <summary>
		/// This overload and the two below forward to the full overload, passing null for whichever
		/// of context and variable list they lack.
		/// </summary>
		public Eco.ObjectRepresentation.IElement EvaluateAndSubscribe(Eco.ObjectRepresentation.IElement root, string expression, Eco.Subscription.ISubscriber reevaluateSubscriber, Eco.Subscription.ISubscriber resubscribeSubscriber)
		{
			return EvaluateAndSubscribe(root, null, null, expression, reevaluateSubscriber, resubscribeSubscriber);
		}
		
		public Eco.ObjectRepresentation.IElement EvaluateAndSubscribe(Eco.ObjectRepresentation.IElement root, Eco.ObjectRepresentation.IExternalVariableList vars, string expression, Eco.Subscription.ISubscriber reevaluateSubscriber, Eco.Subscription.ISubscriber resubscribeSubscriber)
		{
			return EvaluateAndSubscribe(root, null, vars, expression, reevaluateSubscriber, resubscribeSubscriber);
		}
		
		public Eco.ObjectRepresentation.IElement EvaluateAndSubscribe(Eco.ObjectRepresentation.IElement root, Eco.UmlRt.IClassifier Context, string expression, Eco.Subscription.ISubscriber reevaluateSubscriber, Eco.Subscription.ISubscriber resubscribeSubscriber)
		{
			return EvaluateAndSubscribe(root, Context, null, expression, reevaluateSubscriber, resubscribeSubscriber);
		}
		
		/// <summary>
		/// Reports the static result type without evaluating anything. Expression must not be null
		/// because Trim is called on it, and a whitespace-only expression yields Context unchanged.
		/// The result is null when the resolved node has no UML type, or when resolution fails and
		/// ReRaise is false.
		/// </summary>
		public Eco.UmlRt.IClassifier ExpressionType([In] string Expression, Eco.UmlRt.IClassifier Context, bool ReRaise, [In] Eco.ObjectRepresentation.IExternalVariableList VariableList)
		{
			TBoldOclEnvironment env;
			EBoldOCLAbort abort;
			EBoldOCLError error;
			Eco.UmlRt.IClassifier result = null;
			TBoldOclEntry te = null;
			if (string.IsNullOrEmpty(Expression.Trim()))
			{
				result = Context;
			}
			else
			{
				env = new TBoldOclEnvironment(GlobalEnvironment);
				// setValue is false because only types are needed here. The variables get bindings
				// with types but no elements.
				PushExternalVariables(env, VariableList, false);
				try
				{
					ResolveExpression(Expression, Context, false, ref te, env);
					if ((te != null) && te.Ocl.OCLType.HasUMLType())
					{
						result = te.Ocl.OCLType.UMLType;
					}
				}
				catch (EBoldOCLAbort __ex)
				{
					abort = __ex;
					result = null;
					if (ReRaise)
					{
						throw ;
					}
				}
				catch (EBoldOCLError __ex)
				{
					error = __ex;
					result = null;
					if (ReRaise)
					{
						throw ;
					}
				}
				finally
				{
					// Entries cached by the dictionary are returned to the pool by clearing the
					// in-use flag. Entries made only for this call are freed. The environment is
					// freed in every case.
					if (te != null)
					{
						if (te.OwnedByDictionary)
						{
							te.UsedByOtherEvaluation = false;
						}
						else
						{
							te.Free();
							te = null;
						}
					}
					env.Free();
				}
			}
			return result;
		}
		
		public Eco.UmlRt.IClassifier ExpressionType([In] string Expression, Eco.UmlRt.IClassifier Context, bool ReRaise)
		{
			return ExpressionType(Expression, Context, ReRaise, null);
		}
		
		public Eco.UmlRt.IStructuralFeature ExpressionModelInfo([In] string Expression, Eco.UmlRt.IClassifier Context, bool ReRaise)
		{
			return ExpressionModelInfo(Expression, Context, ReRaise, null);
		}
		
		/// <summary>
		/// Returns the structural feature only when the resolved root node is a TBoldOclMember. Any
		/// other kind of expression, an empty expression, or a suppressed error gives null.
		/// </summary>
		public Eco.UmlRt.IStructuralFeature ExpressionModelInfo([In] string Expression, Eco.UmlRt.IClassifier Context, bool ReRaise, [In] Eco.ObjectRepresentation.IExternalVariableList VariableList)
		{
			TBoldOclEnvironment env;
			EBoldOCLAbort abort;
			EBoldOCLError error;
			Eco.UmlRt.IStructuralFeature result = null;
			TBoldOclEntry te = null;
			if (string.IsNullOrEmpty(Expression.Trim()))
			{
				result = null;
			}
			else
			{
				env = new TBoldOclEnvironment(GlobalEnvironment);
				PushExternalVariables(env, VariableList, false);
				try
				{
					ResolveExpression(Expression, Context, false, ref te, env);
					if ((te != null) && (te.Ocl is TBoldOclMember))
					{
						result = ((TBoldOclMember) te.Ocl).MemberMeta;
					}
				}
				catch (EBoldOCLAbort __ex)
				{
					abort = __ex;
					result = null;
					if (ReRaise)
					{
						throw ;
					}
				}
				catch (EBoldOCLError __ex)
				{
					error = __ex;
					result = null;
					if (ReRaise)
					{
						throw ;
					}
				}
				finally
				{
					if (te != null)
					{
						if (te.OwnedByDictionary)
						{
							te.UsedByOtherEvaluation = false;
						}
						else
						{
							te.Free();
							te = null;
						}
					}
					env.Free();
				}
			}
			return result;
		}
		
		public bool ExpressionIsReadOnly([In] string Expression, Eco.UmlRt.IClassifier Context, bool ReRaise)
		{
			return ExpressionIsReadOnly(Expression, Context, ReRaise, null);
		}
		
		/// <summary>
		/// An empty expression counts as writable (false). An expression that fails to resolve
		/// counts as read-only (true) when the error is not rethrown.
		/// </summary>
		public bool ExpressionIsReadOnly([In] string Expression, Eco.UmlRt.IClassifier Context, bool ReRaise, [In] Eco.ObjectRepresentation.IExternalVariableList VariableList)
		{
			bool result = false;
			TBoldOclEnvironment env;
			EBoldOCLAbort abort;
			EBoldOCLError error;
			TBoldOclEntry te = null;
			if (string.IsNullOrEmpty(Expression.Trim()))
			{
				result = false;
			}
			else
			{
				env = new TBoldOclEnvironment(GlobalEnvironment);
				PushExternalVariables(env, VariableList, false);
				try
				{
					ResolveExpression(Expression, Context, false, ref te, env);
					if (te != null)
					{
						result = te.Ocl.IsReadOnly;
					}
				}
				catch (EBoldOCLAbort __ex)
				{
					abort = __ex;
					result = true;
					if (ReRaise)
					{
						throw ;
					}
				}
				catch (EBoldOCLError __ex)
				{
					error = __ex;
					result = true;
					if (ReRaise)
					{
						throw ;
					}
				}
				finally
				{
					if (te != null)
					{
						if (te.OwnedByDictionary)
						{
							te.UsedByOtherEvaluation = false;
						}
						else
						{
							te.Free();
							te = null;
						}
					}
					env.Free();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Wraps root, this service and the expression in a DerivedElement, leaving the work of the
		/// expression to that element.
		/// </summary>
		public Eco.ObjectRepresentation.IElement GetDerivedElement(Eco.ObjectRepresentation.IElement root, string expression)
		{
			return new DerivedElement(root, this, expression);
		}
		
		/// <summary>
		/// Exposes the symbol dictionary itself as the collection of installed operations.
		/// </summary>
		public Eco.Ocl.Support.IOclOperationCollection InstalledOclOperations()
		{
			return SymbolTable;
		}
		
		/// <summary>
		/// Follows the same steps as Evaluate, but translates the resolved tree into a persistence
		/// condition instead of computing a value. The root class always comes from root.UmlType,
		/// or is null when root is null.
		/// </summary>
		public Eco.Persistence.AbstractCondition CreateRetrieveCondition(Eco.ObjectRepresentation.IElement root, Eco.ObjectRepresentation.IExternalVariableList vars, string expression)
		{
			if (! IsEvaluatorFit)
			{
				throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclConst.sEvaluatorUnfitForEvaluation);
			}
			Eco.Persistence.AbstractCondition result;
			TBoldOclEnvironment env;
			EBoldOCLAbort abort;
			EBoldOCLError error;
			Eco.UmlRt.IClassifier rootClass;
			TBoldOclEntry te = null;
			result = null;
			env = null;
			Eco.Internal.Units.BoldOcl.BoldOCLLog(expression);
			try
			{
				// Counter advanced once per call, after the expression has been logged.
				Eco.Internal.Units.BoldOcl.LogId = Eco.Internal.Units.BoldOcl.LogId + 1;
				if (((object) root) != null)
				{
					rootClass = root.UmlType;
				}
				else
				{
					rootClass = null;
				}
				try
				{
					env = new TBoldOclEnvironment(GlobalEnvironment);
					PushExternalVariables(env, vars, true);
					// forceFirstPass is true exactly when vars is null.
					ResolveExpression(expression, rootClass, ! (((object) vars) != null), ref te, env);
					// A constant expression that has already been evaluated once skips building,
					// so result stays null for it. Self is bound to root first so that the node
					// maker can see it.
					if (! te.Ocl.IsConstant || ! te.EvaluatedOnce)
					{
						te.SelfVar.SetReferenceElement(root);
						result = BuildCondition(expression, root, te, env);
					}
				}
				catch (EBoldOCLAbort __ex)
				{
					abort = __ex;
					// The expression text is attached and FixError is called before rethrowing, so
					// callers see which OCL failed.
					abort.OCL = expression;
					abort.FixError();
					throw ;
				}
				catch (EBoldOCLError __ex)
				{
					error = __ex;
					error.OCL = expression;
					error.FixError();
					throw ;
				}
				catch (Exception __ex)
				{
					System.Exception e = __ex;
					throw ;
				}
			}
			finally
			{
				env.Free();
				if (te != null)
				{
					if (te.OwnedByDictionary)
					{
						// For a pooled entry, referenced values are cleared so that the cached
						// entry does not keep root or variable elements alive between calls.
						te.ClearReferencedValues();
						te.UsedByOtherEvaluation = false;
					}
					else
					{
						te.Free();
						te = null;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Creates a new type wrapper on each call; nothing is cached.
		/// </summary>
		public Eco.Ocl.Support.IOclType TypeForClassifier(Eco.UmlRt.IClassifier classifier)
		{
			return new TOclType(classifier);
		}
		
		public Eco.Ocl.Support.IOclType TypeType
		{
			get {
			return TOclType.TypeType();
			}
		}
		
		/// <summary>
		/// Parses the expression, reusing a cached entry when ParseExpression supplies one, then
		/// runs the semantics pass unless the earlier analysis can be reused. Returns the entry's
		/// root node, or null when parsing produced no entry. Failures are rethrown with the full
		/// expression attached.
		/// </summary>
		internal TBoldOclNode ResolveExpression(string Expression, Eco.UmlRt.IClassifier Context, bool forceFirstPass, ref TBoldOclEntry te, TBoldOclEnvironment varNames)
		{
			TBoldOclSemanticsVisitor semanticsVisitor;
			EBoldOCLAbort abort;
			EBoldOCLError error;
			int levelstart;
			TBoldOclNode result;
			try
			{
				ParseExpression(Expression, forceFirstPass, ref te, Context);
				if (te == null)
				{
					return null;
				}
				// The condition groups as (analysed before and the new context conforms to the old
				// one) or (the tree is constant). For example, an entry analysed for class A and
				// now used with a subclass B of A is reused. The same entry used with an unrelated
				// class is analysed again.
				if (! te.firstSemanticPass && (((object) Context != null) && Context.EcoClassifier.ConformsTo(te.Context)) || (te.Ocl != null && te.Ocl.IsConstant))
				{
					return te.Ocl;
				}
				te.Context = Context;
				te.Model = TypeSystem;
				// The environment size is recorded before self is pushed. After self is popped,
				// the size must match again.
				levelstart = varNames.Count;
				// The previous self binding is discarded. A fresh one is typed to the new context,
				// or to the Any type when there is no context.
				te.SelfVar.Free();
				te.SelfVar = new TBoldOclVariableBinding();
				te.SelfVar.VariableName = "self";
				if (((object) te.Context) != null)
				{
					te.SelfVar.OCLType = new TOclType(te.Context);
				}
				else
				{
					te.SelfVar.OCLType = TOclType.AnyType();
				}
				varNames.pushBinding(te.SelfVar);
				semanticsVisitor = new TBoldOclSemanticsVisitor(this.SymbolTable.help, this.SymbolTable, varNames);
				try
				{
					// The visitor may replace the root node, so its return value is stored back
					// into te.Ocl.
					te.Ocl = semanticsVisitor.Traverse(te.Ocl);
				}
				catch (EBoldOCLAbort __ex)
				{
					abort = __ex;
					abort.OCL = te.OclString;
					// Context is cleared on every failure, so the entry does not keep the context
					// of an analysis that did not complete.
					te.Context = null;
					throw ;
				}
				catch (EBoldOCLError __ex)
				{
					error = __ex;
					error.OCL = te.OclString;
					te.Context = null;
					throw ;
				}
				catch (Exception __ex)
				{
					System.Exception e = __ex;
					te.Context = null;
					// Any other exception is wrapped into an EBoldOCLAbort that carries the
					// original message.
					throw new EBoldOCLAbort("%d: %s", new object[]{(sbyte) (-1), e.Message}, default(ErrorCode));
				}
				finally
				{
					semanticsVisitor.Free();
					varNames.popBinding();
					// Checks that the visitor's pushes and pops balanced out. For example, with 2
					// external variables, the count goes 2, then 3 with self, then back to 2. Any
					// other count raises an internal error.
					if (levelstart != varNames.Count)
					{
						throw new EBoldOCLInternalError(Eco.Internal.Units.BoldOclError.boeEnvSizeError, new object[]{(byte) 0, levelstart, varNames.Count}, default(ErrorCode));
					}
				}
				// Clearing the first-pass flag is what lets a later call with a conforming context
				// skip analysis.
				te.firstSemanticPass = false;
				result = te.Ocl;
			}
			catch (EBoldOCLAbort __ex)
			{
				abort = __ex;
				// This replaces the OCL text set inside, which was the entry's own string, with
				// the caller's expression, then calls FixError.
				abort.OCL = Expression;
				abort.FixError();
				throw ;
			}
			catch (EBoldOCLError __ex)
			{
				error = __ex;
				error.OCL = Expression;
				error.FixError();
				throw ;
			}
			
			return result;
		}
		
		/// <summary>
		/// A node-maker visitor translates the resolved tree. On failure it throws a runtime error
		/// with the position and reason the visitor reported. The condition is keyed by the
		/// internal index of the result's element class, so the result type must have an element
		/// type that is a class.
		/// </summary>
		internal Eco.Persistence.AbstractCondition BuildCondition([In] string Expression, Eco.ObjectRepresentation.IElement root, TBoldOclEntry temp, TBoldOclEnvironment varNames)
		{
			TBoldOLWNodeMaker nodeMaker = new TBoldOLWNodeMaker(temp.Ocl, varNames, this.SymbolTable.help, this.CacheStore, this.RepresentationSource);
			temp.Ocl.AcceptVisitor(nodeMaker);
			int i;
			TBoldOclCondition result;
			if (nodeMaker.Failed)
			{
				throw new EBoldOclRunTimeError("%d:%s", new object[]{nodeMaker.FailurePosition, nodeMaker.FailureReason}, default(ErrorCode));
			}
			result = new TBoldOclCondition(((Eco.UmlRt.IClass) temp.Ocl.OCLType.ElementType().UMLType).EcoClass.InternalIndex);
			var loop0ub = nodeMaker.ExternalVarBindings.Count - 1;
			for (i = 0; i <= loop0ub; i++)
			{
				// External variable bindings collected by the node maker are copied into the
				// condition's environment. The node maker's list is then cleared, so the bindings
				// are held only by the condition.
				result.Env.Add(nodeMaker.ExternalVarBindings[i] as TBoldOLWVariableBinding);
			}
			nodeMaker.ExternalVarBindings.Clear();
			result.OclExpr = Expression;
			result.RootNode = nodeMaker.RootNode;
			// The condition is attached to the root using the same cache and representation
			// provider that the node maker used.
			result.AddToContext(root, this.CacheStore, this.RepresentationSource);
			return result;
		}
		
		/// <summary>
		/// Pushes one binding per external variable, in list order; a null list pushes nothing.
		/// Elements are bound only when setValue is true. A variable without a static type throws,
		/// leaving any earlier bindings already pushed on varNames.
		/// </summary>
		internal void PushExternalVariables(TBoldOclEnvironment varNames, [In] Eco.ObjectRepresentation.IExternalVariableList varList, bool setValue)
		{
			if (varList != null)
			{
				TBoldOclVariableBinding varBinding;
				var loop1ub = varList.Count - 1;
				for (int iIdx = 0; iIdx <= loop1ub; iIdx++)
				{
					varBinding = new TBoldOclVariableBinding();
					Eco.ObjectRepresentation.IExternalVariable externalVar = varList[iIdx];
					varBinding.VariableName = externalVar.Name;
					if (setValue)
					{
						varBinding.SetReferenceElement(externalVar.Element);
					}
					Eco.UmlRt.IClassifier classifier = externalVar.StaticUmlType;
					if (classifier == null)
					{
						throw new EBoldOCLError(Eco.Internal.Units.BoldOclConst.sVariablelacksType, new object[]{externalVar.Name}, default(ErrorCode));
					}
					varBinding.OCLType = new TOclType(classifier);
					varNames.pushBinding(varBinding);
				}
			}
		}
		
		/// <summary>
		/// This property and the three that follow read and write the symbol table's help object. A
		/// service set here is therefore the same one the visitors use.
		/// </summary>
		public Eco.Services.IVariableFactoryService VariableFactory
		{
			get
			{
				return this.SymbolTable.help.VariableFactory;
			}
			set
			{
				this.SymbolTable.help.VariableFactory = value;
			}
		}
		public Eco.Services.IExternalIdService ExternalIdService
		{
			get
			{
				return this.SymbolTable.help.ExternalIdService;
			}
			set
			{
				this.SymbolTable.help.ExternalIdService = value;
			}
		}
		public Eco.Services.IExtentService ExtentService
		{
			get
			{
				return this.SymbolTable.help.ExtentService;
			}
			set
			{
				this.SymbolTable.help.ExtentService = value;
			}
		}
		public Eco.Services.IVersionService VersionService
		{
			get
			{
				return this.SymbolTable.help.VersionService;
			}
			set
			{
				this.SymbolTable.help.VersionService = value;
			}
		}
		public Eco.Cache.ICache Cache
		{
			get
			{
				return CacheStore;
			}
			set
			{
				CacheStore = value;
			}
		}
		public Eco.Framework.IObjectRepresentationProvider ObjectRepresentationProvider
		{
			get
			{
				return RepresentationSource;
			}
			set
			{
				RepresentationSource = value;
			}
		}
		/// <summary>
		/// The evaluator is its own OCL service.
		/// </summary>
		public Eco.Services.IOclService OclService
		{
			get
			{
				return this;
			}
		}
		
		internal static Eco.Ocl.ParserCore.SSLexTable GetLexTable()
		{
			if (LexTableInstance == null)
			{
				LexTableInstance = new Eco.Ocl.ParserCore.BoldOclLexTable();
			}
			return LexTableInstance;
		}
		
		internal static Eco.Ocl.ParserCore.SSYaccTable GetYaccTable()
		{
			if (YaccTableInstance == null)
			{
				YaccTableInstance = new Eco.Ocl.ParserCore.BoldOclYaccTable();
			}
			return YaccTableInstance;
		}
		
		/// <summary>
		/// IsEvaluatorFit is set before the dictionary is built because the dictionary receives it
		/// by reference. The three constants are owned by their bindings. nil has no element and is
		/// typed with the model's null type.
		/// </summary>
		public TBoldOcl(Eco.UmlRt.IEcoTypeSystem Model)
			: base()
		{
			TypeSystem = Model;
			ValueTable = new System.Collections.Hashtable();
			IsEvaluatorFit = true;
			Symbols = new TBoldSymbolDictionary(Model, this, ref IsEvaluatorFit);
			TBoldDefaultOclSymbolFactory.InstallSymbols(Symbols);
			Eco.ObjectRepresentation.IElement trueConstant = new Eco.ObjectRepresentation.Impl.PrimitiveConstantImpl((Eco.UmlRt.IDataType) Symbols.help.BooleanType.UMLType, TBoxedBoolean.Box(true));
			DefineVariable("true", trueConstant, Symbols.help.BooleanType.UMLType, true);
			Eco.ObjectRepresentation.IElement falseConstant = new Eco.ObjectRepresentation.Impl.PrimitiveConstantImpl((Eco.UmlRt.IDataType) Symbols.help.BooleanType.UMLType, TBoxedBoolean.Box(false));
			DefineVariable("false", falseConstant, Symbols.help.BooleanType.UMLType, true);
			// timeStampNow is bound to an integer constant holding Int32.MaxValue.
			Eco.ObjectRepresentation.IElement timeStampNowConstant = new Eco.ObjectRepresentation.Impl.PrimitiveConstantImpl((Eco.UmlRt.IDataType) Symbols.help.IntegerType.UMLType, TBoxedInteger.Box(Int32.MaxValue));
			DefineVariable("timeStampNow", timeStampNowConstant, Symbols.help.IntegerType.UMLType, true);
			DefineVariable("nil", null, Model.PredefinedTypes.NullType, false);
		}
		
		/// <summary>
		/// BrowsableAttribute(false) hides the property from designer property grids.
		/// </summary>
		[BrowsableAttribute(false)]
		public TBoldSymbolDictionary SymbolTable
		{
			get
			{
				return Symbols;
			}
		}
		
		/// <summary>
		/// Defines a global variable, or updates it when the name is already bound. An existing
		/// binding is changed in place, so no duplicate is pushed.
		/// </summary>
		public void DefineVariable([In] string VariableName, Eco.ObjectRepresentation.IElement VarValue, Eco.UmlRt.IClassifier VariableType, bool OwnValue)
		{
			if (GlobalEnvironment == null)
			{
				GlobalEnvironment = new TBoldOclEnvironment(null);
			}
			TBoldOclVariableBinding binding = GlobalEnvironment.Lookup(VariableName);
			if (binding == null)
			{
				binding = new TBoldOclVariableBinding();
				binding.VariableName = VariableName;
				GlobalEnvironment.pushBinding(binding);
			}
			// An explicit type wins over the value's UmlType. When neither is given, an existing
			// binding keeps its old type, and a new binding gets no type.
			if (VariableType != null)
			{
				binding.OCLType = new TOclType(VariableType);
			}
			else if (VarValue != null)
			{
				binding.OCLType = new TOclType(VarValue.UmlType);
			}
			// A null value is stored as a null reference. OwnValue decides whether the binding
			// owns the element or only references it.
			if (VarValue == null)
			{
				binding.SetReferenceElement(null);
			}
			else if (OwnValue)
			{
				binding.SetOwnedElement(VarValue);
			}
			else
			{
				binding.SetReferenceElement(VarValue);
			}
		}
		
		/// <summary>
		/// Computes the value of an expression for a root element. The subscriber pair is passed to
		/// the evaluator visitor, and the result is read from the root node afterwards.
		/// </summary>
		public Eco.ObjectRepresentation.IElement Evaluate(string Ocl, Eco.ObjectRepresentation.IElement RootElement, Eco.UmlRt.IClassifier Context, Eco.Subscription.SubscriberPair SubscriberBlock, [In] [DefaultParameterValue(null)] Eco.ObjectRepresentation.IExternalVariableList VariableList)
		{
			if (! IsEvaluatorFit)
			{
				throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclConst.sEvaluatorUnfitForEvaluation);
			}
			Eco.ObjectRepresentation.IElement result;
			TBoldOclEnvironment env;
			EBoldOCLAbort abort;
			EBoldOCLError error;
			TBoldOclEvaluatorVisitor evaluator;
			Eco.UmlRt.IClassifier rootClass;
			TBoldOclEntry te = null;
			env = null;
			Eco.Internal.Units.BoldOcl.BoldOCLLog(Ocl);
			try
			{
				Eco.Internal.Units.BoldOcl.LogId = Eco.Internal.Units.BoldOcl.LogId + 1;
				if (((object) Context) != null)
				{
					rootClass = Context;
				}
				else if (((object) RootElement) != null)
				{
					// An empty object-container property has no element to inspect. In that case
					// the class is taken from the declared type of the property's structural
					// feature.
					if ((RootElement is Eco.ObjectRepresentation.IObjectContainer) && (RootElement is Eco.ObjectRepresentation.IProperty) && ((Eco.ObjectRepresentation.IObjectContainer) RootElement).Count == 0)
					{
						rootClass = ((Eco.ObjectRepresentation.IProperty) RootElement).StructuralFeature.Type_;
					}
					else
					{
						rootClass = RootElement.UmlType;
					}
				}
				else
				{
					rootClass = null;
				}
				try
				{
					env = new TBoldOclEnvironment(GlobalEnvironment);
					this.PushExternalVariables(env, VariableList, true);
					// forceFirstPass is true exactly when no variable list was given.
					ResolveExpression(Ocl, rootClass, ! (((object) VariableList) != null), ref te, env);
					// A constant expression is evaluated only once. Later calls skip the visitor
					// and return the result already held by the tree.
					if (! te.Ocl.IsConstant || ! te.EvaluatedOnce)
					{
						te.SelfVar.SetReferenceElement(RootElement);
						evaluator = new TBoldOclEvaluatorVisitor(SubscriberBlock, this.SymbolTable.help);
						try
						{
							te.Ocl.AcceptVisitor(evaluator);
						}
						finally
						{
							evaluator.Free();
						}
						// Marking the entry as evaluated lets a constant tree skip the visitor on
						// later calls.
						te.EvaluatedOnce = true;
					}
					result = te.Ocl.GetResult();
				}
				catch (EBoldOCLAbort __ex)
				{
					abort = __ex;
					abort.OCL = Ocl;
					abort.FixError();
					throw ;
				}
				catch (EBoldOCLError __ex)
				{
					error = __ex;
					error.OCL = Ocl;
					error.FixError();
					throw ;
				}
				catch (Exception __ex)
				{
					System.Exception e = __ex;
					throw ;
				}
			}
			finally
			{
				// Cleanup follows the same steps as CreateRetrieveCondition, so pooled entries do
				// not hold the root or variable elements after the call.
				env.Free();
				if (te != null)
				{
					if (te.OwnedByDictionary)
					{
						te.ClearReferencedValues();
						te.UsedByOtherEvaluation = false;
					}
					else
					{
						te.Free();
						te = null;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// This method and the members that follow delegate to TObjectHelper. The static ones cast
		/// the handle to a class reference before the call.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(TBoldOcl.ObjectHandle Self)
		{
			return TObjectHelper.ClassName((Elrevia.Delphi.DelphiClassRef) Self);
		}
		
		public static bool ClassNameIs(TBoldOcl.ObjectHandle Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((Elrevia.Delphi.DelphiClassRef) Self, Name);
		}
		
		public static Elrevia.Delphi.DelphiClassRef ClassParent(TBoldOcl.ObjectHandle Self)
		{
			return TObjectHelper.ClassParent((Elrevia.Delphi.DelphiClassRef) Self);
		}
		
		public static System.Type ClassInfo(TBoldOcl.ObjectHandle Self)
		{
			return TObjectHelper.ClassInfo((Elrevia.Delphi.DelphiClassRef) Self);
		}
		
		public static bool InheritsFrom(TBoldOcl.ObjectHandle Self, Elrevia.Delphi.DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((Elrevia.Delphi.DelphiClassRef) Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TBoldOcl.ObjectHandle Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((Elrevia.Delphi.DelphiClassRef) Self, AName);
		}
		
		public static string MethodName(TBoldOcl.ObjectHandle Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((Elrevia.Delphi.DelphiClassRef) Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
