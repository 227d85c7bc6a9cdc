using System;
using Eco.Handles;
using Eco.Internal;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.ModelLayer.Design
{
	/// <summary>
	/// An EcoSpace over a type system built at run time (from a model-layer model by
	/// ModelLayerToUmlRt) rather than read from compiled code: the model's classes have no code
	/// of their own, so their objects keep their values in the space only. Used to try a model out
	/// (the prototype tool, the debugger); a persistence mapper may be set before activation.
	/// Without one the objects can be kept nowhere, so switching the space off drops them; with
	/// one, unsaved changes stop the space being switched off, as in any space.
	/// </summary>
	public class PrototypeEcoSpace : DefaultEcoSpace
	{
		/// <summary>The service of the space being constructed: the base constructor asks for it before this class's fields are set.</summary>
		[ThreadStatic]
		private static ITypeSystemService pendingTypeService;
		private ITypeSystemService typeService;

		public PrototypeEcoSpace(IEcoTypeSystem typeSystem) : this(MakeTypeService(typeSystem))
		{
		}

		private PrototypeEcoSpace(ITypeSystemService typeService) : base()
		{
			this.typeService = typeService;
			pendingTypeService = null;
		}

		private static ITypeSystemService MakeTypeService(IEcoTypeSystem typeSystem)
		{
			TBoldSystemTypeInfo systemTypeInfo = typeSystem as TBoldSystemTypeInfo;
			if (systemTypeInfo == null)
				throw new ArgumentException("The type system was not built by the framework", "typeSystem");
			pendingTypeService = new PrototypeTypeService(systemTypeInfo);
			return pendingTypeService;
		}

		public override bool Active
		{
			get { return base.Active; }
			set
			{
				if (!value && !Persistent)
					AllowDeactivateDirty = true;
				base.Active = value;
			}
		}

		protected override ITypeSystemService GetTypeSystemProvider()
		{
			return typeService != null ? typeService : pendingTypeService;
		}

		/// <summary>The framework's type service with the given type system in place of one read from code.</summary>
		private sealed class PrototypeTypeService : EcoServiceProvider
		{
			internal PrototypeTypeService(TBoldSystemTypeInfo systemTypeInfo) : base(typeof(PrototypeEcoSpace))
			{
				SystemTypeInfoSource = systemTypeInfo;
				OclTypeService = new TBoldOcl(systemTypeInfo);
			}
		}
	}
}
