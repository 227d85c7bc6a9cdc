/*
 * Builds a runtime model and its type information from attributes on an EcoSpace type, then serves
 * them to callers as a service provider and validates the model. The constructor fills
 * SourceMoldModel from package attributes, derives SystemTypeInfoSource from it, and then builds
 * the OCL service from that type info, so the three fields depend on each other in that order.
 * ValidateModel reads the same model and services. Region definitions are parsed from the model
 * once, on first request, and kept in ParsedRegionDefinitions. The remaining members pass calls on
 * to TObjectHelper.
 */
namespace Eco
{
	using System;
	using System.Collections.Specialized;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Eco.Internal;
	using Eco.Persistence.Configuration;

	partial class EcoServiceProvider: global::Eco.ObjectRepresentation.IEcoServiceProvider, global::Eco.Services.ITypeSystemService, global::Eco.IMoldModelProvider
	{
		/// <summary>
		/// Type information built from SourceMoldModel in the constructor; SystemTypeInfo and
		/// TypeSystem both return it.
		/// </summary>
		internal TBoldSystemTypeInfo SystemTypeInfoSource;
		/// <summary>
		/// Cache for ParseRegionDefinitions; it stays null until that method is first called.
		/// </summary>
		internal TBoldRegionDefinitions ParsedRegionDefinitions;
		internal TMoldModel SourceMoldModel;
		internal global::Eco.Services.IOclTypeService OclTypeService;
		/// <summary>
		/// Matches the requested type exactly with Object.Equals, so only these three service types
		/// are answered; any other type, including a base or derived interface, yields null.
		/// </summary>
		public object GetEcoService(System.Type serviceType)
		{
			object result;
			if (global::System.Object.Equals(serviceType, typeof( Eco.Services.ITypeSystemService )))
				result = this;
			else if (global::System.Object.Equals(serviceType, typeof( Eco.Services.IOclTypeService )))
				result = this.OclTypeService;
			else if (global::System.Object.Equals(serviceType, typeof( Eco.Services.IVariableFactoryService )))
				result = this.SystemTypeInfo.VariableFactoryService;
			else result = null;
			return result;
		}

		public TMoldModel MoldModel
		{
			get
			{
				return SourceMoldModel;
			}
		}

		public global::Eco.UmlRt.IEcoTypeSystem TypeSystem
		{
			get
			{
				global::Eco.UmlRt.IEcoTypeSystem result;
				result = this.SystemTypeInfo;
				return result;
			}
		}

		/// <summary>
		/// Returns true only when the model is sane, ModelValidator finds no violations for the
		/// given SQL configuration, and the OCL checker finds none either. Messages from whichever
		/// stage ran are appended to ModelErrors; if ModelErrors is null, only the result is
		/// reported.
		/// </summary>
		public bool ValidateModel(StringCollection ModelErrors, SqlDatabaseConfig SQLDatabaseConfig)
		{
			int __loopctr_1_start;
			int __loopctr_1_end;
			ModelValidator Validator;
			int __loopctr_2_start;
			int __loopctr_3_start;
			int __loopctr_2_end;
			int __loopctr_3_end;
			bool result = false;
			// A model that is not sane is not validated further: its own errors are copied and the
			// result stays false.
			if (!SourceMoldModel.IsSane)
			{
				if (ModelErrors != null)
				{
					// Copies every entry by index. With 3 errors the end becomes 2, then 3 after
					// the increment, and indexes 0, 1 and 2 are added before the counter reaches
					// 3. With no errors the end is -1, below the start, so the loop body is
					// skipped.
					int _b0 = 0;
					__loopctr_1_end = SourceMoldModel.Errors.Count - 1;
					__loopctr_1_start = _b0;
					if (__loopctr_1_end >= __loopctr_1_start)
					{
						__loopctr_1_end = __loopctr_1_end + 1;
						do
						{
							ModelErrors.Add(SourceMoldModel.Errors[__loopctr_1_start]);
							System.Math.Max(System.Threading.Interlocked.Increment(ref __loopctr_1_start), __loopctr_1_start - (1));
						}
						while (__loopctr_1_start != __loopctr_1_end);
					}
				}
			}
			else
			{
				Validator = new ModelValidator(SourceMoldModel, SQLDatabaseConfig);
				Validator.Validate();
				// Structural violations decide the result here. The OCL check below runs only if
				// there were none, so its messages never mix with these.
				result = Validator.Violations.Count == 0;
				if (ModelErrors != null)
				{
					int _a0 = 0;
					__loopctr_2_end = Validator.Violations.Count - 1;
					__loopctr_2_start = _a0;
					if (__loopctr_2_end >= __loopctr_2_start)
					{
						__loopctr_2_end = __loopctr_2_end + 1;
						do
						{
							ModelErrors.Add(Validator.Violations[__loopctr_2_start]);
							System.Math.Max(System.Threading.Interlocked.Increment(ref __loopctr_2_start), __loopctr_2_start - (1));
						}
						while (__loopctr_2_start != __loopctr_2_end);
					}
				}
				if (result)
				{
					// Checks the model's OCL expressions against this provider's type system and
					// OCL service, which the constructor must already have built.
					OCLValidityChecker ChkEngine = new OCLValidityChecker(SourceMoldModel, null);
					ChkEngine.ValidateModel(this.TypeSystem, OclTypeService);
					// The OCL result replaces the earlier true, so any OCL violation makes the
					// whole validation fail.
					result = ChkEngine.Violations.Count == 0;
					if (ModelErrors != null)
					{
						int _c0 = 0;
						__loopctr_3_end = ChkEngine.Violations.Count - 1;
						__loopctr_3_start = _c0;
						if (__loopctr_3_end >= __loopctr_3_start)
						{
							__loopctr_3_end = __loopctr_3_end + 1;
							do
							{
								ModelErrors.Add(ChkEngine.Violations[__loopctr_3_start]);
								System.Math.Max(System.Threading.Interlocked.Increment(ref __loopctr_3_start), __loopctr_3_start - (1));
							}
							while (__loopctr_3_start != __loopctr_3_end);
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Parses the model's region definitions on the first call and returns the same object on
		/// every later call. The field is set before parsing, so if parsing fails and throws, a
		/// later call returns the object from that attempt without parsing again or throwing.
		/// </summary>
		internal TBoldRegionDefinitions ParseRegionDefinitions()
		{
			TBoldRegionDefinitions result;
			TBoldRegionParser Parser;
			if (this.ParsedRegionDefinitions == null)
			{
				this.ParsedRegionDefinitions = new TBoldRegionDefinitions();
				Parser = new TBoldRegionParser(this.ParsedRegionDefinitions, this.TypeSystem);
				// A parse failure becomes an EBoldBadLockExpression whose message joins the
				// parser's errors into one string.
				if (!Parser.Parse(this.SourceMoldModel.RegionDefinitions))
					throw new global::Eco.Internal.EBoldBadLockExpression(global::Eco.Internal.Units.BoldUtils.StringCollectionToString(Parser.Errors));
			}

			result = ParsedRegionDefinitions;
			return result;
		}

		/// <summary>
		/// Builds the model from the attributes on ecoSpaceType; the model name comes from its
		/// EcoSpaceAttribute if one is present.
		/// </summary>
		public EcoServiceProvider(System.Type ecoSpaceType)
		{
			int __loopctr_4_start;
			int __loopctr_4_end;
			string FModelName;
			object[] Attributes;
			ReflectionReader EcoSpaceReader;
			global::Eco.UmlCodeAttributes.EcoSpaceAttribute atr;
			// Default model name, used when the type has no EcoSpaceAttribute.
			FModelName = "BusinessClasses";
			atr = System.Attribute.GetCustomAttribute(ecoSpaceType, typeof( global::Eco.UmlCodeAttributes.EcoSpaceAttribute )) as global::Eco.UmlCodeAttributes.EcoSpaceAttribute;
			if (atr != null)
				FModelName = atr.Name;
			this.SourceMoldModel = new TMoldModel(FModelName);
			EcoSpaceReader = new ReflectionReader();
			// Each EcoSpacePackageAttribute contributes one package. All of them are read into the
			// same model, in the order returned, before the model is finalised below.
			Attributes = System.Attribute.GetCustomAttributes(ecoSpaceType, typeof( global::Eco.UmlCodeAttributes.EcoSpacePackageAttribute ));
			{
				int _d0 = 0;
				// A null array counts as length 0, so the loop below is skipped.
				__loopctr_4_end = ((Attributes != null) ? (Attributes.Length) : (0)) - 1;
				__loopctr_4_start = _d0;
				if (__loopctr_4_end >= __loopctr_4_start)
				{
					__loopctr_4_end = __loopctr_4_end + 1;
					do
					{
						EcoSpaceReader.ReadPackage(((global::Eco.UmlCodeAttributes.EcoSpacePackageAttribute)Attributes[__loopctr_4_start]).Package, SourceMoldModel);
						System.Math.Max(System.Threading.Interlocked.Increment(ref __loopctr_4_start), __loopctr_4_start - (1));
					}
					while (__loopctr_4_start != __loopctr_4_end);
				}
			}

			// Boldify runs after all packages are read, and the type information is built from its
			// result. The OCL service is built last because it reads SystemTypeInfo, which returns
			// SystemTypeInfoSource.
			this.SourceMoldModel.Boldify();
			SystemTypeInfoSource = new TBoldSystemTypeInfo(SourceMoldModel);
			OclTypeService = new TBoldOcl(this.SystemTypeInfo);
		}

		/// <summary>
		/// Each read goes through ParseRegionDefinitions, so the first read can throw if the
		/// definitions fail to parse.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public TBoldRegionDefinitions RegionDefinitions
		{
			get { return  ParseRegionDefinitions(); }
		}

		[global::System.ComponentModel.Browsable(false)]
		public TBoldSystemTypeInfo SystemTypeInfo
		{
			get { return  SystemTypeInfoSource; }
		}

		/// <summary>
		/// Free and the class-query members below hand this object to TObjectHelper and return its
		/// result unchanged.
		/// </summary>
		public void Free()
		{
			global::Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.DelphiClassRef))]
		public global::Elrevia.Delphi.DelphiClassRef ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static string ClassName(EcoServiceProviderPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static bool ClassNameIs(EcoServiceProviderPrototype Self, [global::System.Runtime.InteropServices.InAttribute()]string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.DelphiClassRef))]
		public static global::Elrevia.Delphi.DelphiClassRef ClassParent(EcoServiceProviderPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static System.Type ClassInfo(EcoServiceProviderPrototype Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static bool InheritsFrom(
				EcoServiceProviderPrototype Self,
				global::Elrevia.Delphi.DelphiClassRef AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static MemberInfo MethodAddress(EcoServiceProviderPrototype Self, [global::System.Runtime.InteropServices.InAttribute()]string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[global::Elrevia.Delphi.TMethod(4)]
		public static string MethodName(EcoServiceProviderPrototype Self, MemberInfo ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()]string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the static constructor of AbstractEcoSpace to run before this class is first
		/// used.
		/// </summary>
		static EcoServiceProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
							typeof(global::Eco.Units.AbstractEcoSpace).TypeHandle );
		}
	}
}
