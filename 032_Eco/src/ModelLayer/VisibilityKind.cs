namespace Eco.ModelLayer
{
	/// <summary>The visibility of a feature or an association end. The upper-case and "Vis" names are other spellings used by the code mappings.</summary>
	public enum VisibilityKind
	{
		Public,
		Protected,
		Private,
		Package,
		Internal = Package,
		PUBLIC = Public,
		PROTECTED = Protected,
		PRIVATE = Private,
		PACKAGE = Package,
		PublicVis = Public,
		ProtectedVis = Protected,
		PrivateVis = Private,
		PackageVis = Package
	}
}
