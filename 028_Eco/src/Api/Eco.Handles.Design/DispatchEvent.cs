using System;

namespace Eco.Handles.Design
{
	/// <summary>What happened to the design-time contexts of the handles on a form: several may come in one dispatch.</summary>
	[Flags]
	public enum DispatchEvent
	{
		None = 0,
		CreateContext = 1,
		BeforeLink = 2,
		BeforeUnlink = 4,
		AfterLink = 8,
		AfterUnlink = 16,
		RemoveContext = 32
	}
}
