/*
 * Registers a validator that hints when a file persistence mapper has an empty file name; the
 * static constructor runs it once, before this designer type is first used.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using Eco.Handles.Design;


namespace Eco.Persistence.Design
{
	/// <summary>
	/// Component designer for the XML persistence mapper.
	/// </summary>
	[CLSCompliant (true)]
	public class PersistenceMapperDesignerXml : ComponentDesigner
	{
		// static constructor
		static PersistenceMapperDesignerXml()
		{
			RegisterConfigurators();
			RegisterValidators();
		}

		private static void RegisterValidators()
		{
			// Runs once per application domain, so the shared registry receives a single validator
			// instance.
			FormValidator.Registry.Add(new PMapperXmlValidator());
		}

		private static void RegisterConfigurators()
		{
		}
	}

}
