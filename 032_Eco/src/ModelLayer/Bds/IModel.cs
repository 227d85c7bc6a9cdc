using System;
using Eco.Ide;
using Eco.UmlRt;

namespace Eco.ModelLayer.Bds
{
	/// <summary>The model of an IDE project: its EcoModelLayerSpace, its type dictionary and the code generated from it.</summary>
	public interface IModel
	{
		IIdeProject IdeProject { get; }
		EcoModelLayerSpace Space { get; }
		TypeDictionary Dictionary { get; }
		IEcoTypeSystem TypeSystem { get; }
		bool NeedsRegen { get; }
		bool IsRecentlyCompiled { get; }
		/// <summary>Brings the project's code up to date with the model; forceAll regenerates all of it.</summary>
		void GenerateSource(bool forceAll);
		bool Validate();
		void ShowSource(ModelElement modelElement);
		bool GetContainsEcoCode(IIdeFile ideFile);
		void SetContainsEcoCode(IIdeFile ideFile, bool value);
		bool IsReadOnly(ModelElement modelElement);
		event EventHandler AfterCodeGen;
	}
}
