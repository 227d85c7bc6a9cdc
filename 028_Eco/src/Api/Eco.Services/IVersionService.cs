using System;
using Eco.ObjectRepresentation;

namespace Eco.Services
{
	/// <summary>Earlier states of versioned objects.</summary>
	public interface IVersionService
	{
		IElement GetVersion(int version, IElement element);
		int VersionAtTime(DateTime time);
		DateTime TimeForVersion(int version);
		int ElementVersion(IElement element);
		int CurrentVersion { get; }
		int MaxSavedVersion { get; }
	}

	/// <summary>String ids for objects, which survive the session.</summary>
	public interface IExternalIdService
	{
		string IdForObject(IObject obj);
		IObject ObjectForId(string id);
	}
}
