namespace Eco.UmlRt
{
	// The enumerations of the run-time model. Where the older release's code spells a member in
	// its own way (Delphi-style prefixes), that spelling is an alias of the same value.

	public enum FeatureType
	{
		Attribute,
		AssociationEnd,
		Method,
		/// <summary>
		/// Each prefixed name is an alias holding the same value as the member it names, so a
		/// switch cannot list both as separate cases. Which of two equal names ToString returns is
		/// not defined.
		/// </summary>
		ftAttribute = Attribute,
		ftAssociation = AssociationEnd,
		ftAssociationEnd = AssociationEnd,
		TAssociationEndFeature = AssociationEnd
	}

	public enum AssociationEndKind
	{
		Normal,
		InnerLink,
		ToLinkObject,
		aekNormal = Normal,
		aekStandard = Normal,
		aekBoldNormal = Normal,
		aekAssocClass = InnerLink,
		aekMain = ToLinkObject,
		aekLinkClass = ToLinkObject,
		/// <summary>
		/// These ak names map onto the three end kinds, not onto AggregationKind: akBackAggregation
		/// and ak_composite are Normal.
		/// </summary>
		akBackAggregation = Normal,
		akInnerAggregation = InnerLink,
		akSimpleLink = ToLinkObject,
		ak_composite = Normal,
		ak_whole = InnerLink,
		keCompositionPart = InnerLink
	}

	public enum AggregationKind
	{
		None,
		Aggregate,
		Composite,
		/// <summary>
		/// Shared is Aggregate under another name, so the distinct values stay 0, 1 and 2.
		/// </summary>
		Shared = Aggregate,
		akNone = None,
		akComposite = Composite
	}

	public enum ChangeableKind
	{
		Changeable,
		Frozen,
		AddOnly,
		ckChangeable = Changeable,
		ckFrozen = Frozen,
		ckAddOnly = AddOnly
	}

	public enum ClassifierType
	{
		Class,
		DataType,
		Enumeration,
		Collection,
		Tuple,
		ctClass = Class,
		ctEnum = Enumeration
	}

	public enum DeleteAction
	{
		Allow,
		Prohibit,
		Cascade,
		dtNoAction = Allow,
		dtRestrict = Prohibit,
		dtCascade = Cascade
	}

	public enum OrderingKind
	{
		Unordered,
		Ordered,
		okUnordered = Unordered,
		okOrdered = Ordered,
		ok_Ordered = Ordered,
		x_unordered = Unordered,
		x_ordered = Ordered,
		unordered = Unordered
	}

	public enum SaveAction
	{
		None,
		Freeze,
		DbAssign,
		saFreeze = Freeze,
		keFreeze = Freeze,
		keWriteOnce = DbAssign
	}

	public enum ScopeKind
	{
		Instance,
		Classifier
	}

	public enum VisibilityKind
	{
		Public,
		Protected,
		Private,
		Package,
		vkPublic = Public,
		vkProtected = Protected,
		vkPrivate = Private
	}

	/// <summary>
	/// Off is 0, the value of an unset field.
	/// </summary>
	public enum OptimisticLockingMode
	{
		Off,
		ModifiedMembers,
		AllMembers,
		Timestamp
	}
}
