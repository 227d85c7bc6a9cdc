namespace $NameSpace$
{
	using Eco.Handles;
	using Eco.Services;
	using Eco.UmlCodeAttributes;

	[EcoSpace]
	public class $EcoSpaceClassName$ : DefaultEcoSpace
	{
		private static ITypeSystemService typeSystemProvider;

		protected override ITypeSystemService GetTypeSystemProvider()
		{
			// The field is static, so all instances of the space class share one provider, made on
			// first request.
			if (typeSystemProvider == null)
				typeSystemProvider = MakeTypeService(typeof($EcoSpaceClassName$));
			return typeSystemProvider;
		}
	}
}
