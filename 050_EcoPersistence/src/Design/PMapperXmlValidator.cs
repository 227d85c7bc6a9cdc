using Eco.Handles.Design;

namespace Eco.Persistence.Design
{
	/// <summary>
	/// Form validator that reports file persistence mappers without a file name.
	/// </summary>
	public class PMapperXmlValidator : IFormValidator
	{
		/// <summary>
		/// Validates the state of one component.
		/// </summary>
		/// <param name="args">Arguments including the component to be validated.</param>
		public void ValidateComponent(FormValidatorArgs args)
		{
			PersistenceMapperFile pMapper =  args.Component as PersistenceMapperFile;
			if (pMapper != null)
			{
				// FileName is read without a null check, so only an empty name produces the hint.
				if (pMapper.FileName.Length == 0) 
				{
					// The hint is added to the report and does not stop validation.
					args.Report.AddHint(pMapper, string.Format(Eco.Persistence.Xml.XmlStringRes.FilenameNotSet(args.RootContext, pMapper.ToString()))); 
				}
			}
		}
	}
}
