/*
 * Enumerations of ECO model settings for region mode, delete action, optimistic locking,
 * persistence and table mapping; each starts at zero, and most have a Default member.
 */
namespace Elrevia.Studio.Together
{
	public enum EcoDefaultRegionModeAssociation
	{
		Default = 0,
		None = 1,
		Existence = 2,
		Cascade = 3,
	}

	public enum EcoDeleteAction
	{
		Default = 0,
		Allow = 1,
		Prohibit = 2,
		Cascade = 3,
	}

	public enum EcoOptimisticLockingSet
	{
		Default = 0,
		Off = 1,
		ModifiedMembers = 2,
		AllMembers = 3,
		TimeStamp = 4,
	}

	public enum EcoPersistence
	{
		persistent = 0,
		transient = 1,
	}

	public enum EcoTableMappingSet
	{
		Own = 0,
		Parent = 1,
		Children = 2,
	}
}
