/*
 * Opens an OCL or action-language expression editor against a model loaded from XML and returns
 * the edited text. The model's type system supplies the service. An optional context class is
 * looked up by name. If the converter names a trigger method on that class, the method's typed
 * parameters become editor variables. An expected return type is looked up by its common name. On
 * cancel, model errors or an exception, the incoming expression is returned, with null turned into
 * an empty string.
 */
using Rt = Eco.UmlRt;
using Eco.ObjectRepresentation;
using Eco.Handles;
using Eco.ModelLayer;
using Eco.Services;
using Eco.Services.Impl;
using Eco.Framework.DefaultImpl;
using System.Windows.Forms;

namespace MelviLio.Eco4Modeler.Support
{
	public class OclEditor
	{
		public OclEditor()
		{

		}

		public void HelloWorld()
		{
			MessageBox.Show("HelloWorld");
		}

		public string ShowOclEditor(string modelXml, string contextClassName, string oclExpression, bool isActionLanguage)
		{
			try
			{
				IModifiableVariableList contextVariables = null;
				// Normalising null first means the fallback returns below give back an empty
				// string rather than null.
				if (oclExpression == null)
					oclExpression = "";
				using (var importer = new XmlToModelSpaceConverter(modelXml, typeof (EcoModeler.UnknownType)))
				{
					if (!importer.TypeSystem.IsBrowsable)
					{
						MessageBox.Show(importer.TypeSystem.NonRunnableReason, "Model errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return oclExpression;
					}
					OclServicesImpl serviceProvider = new OclServicesImpl(importer.TypeSystem);
					ITypeService service;
					// The flag chooses the service, and the service decides which language the
					// editor parses.
					if (isActionLanguage)
						service = serviceProvider.ActionLanguageService;
					else
						service = serviceProvider.OclService;
					Rt.IClass context = null;
					// Without a class name, context stays null and the editor opens with no class
					// context and no variables.
					if (contextClassName != "" && contextClassName != null)
					{
						context = importer.TypeSystem.AllClasses.GetItemByName(contextClassName);
						if (context == null)
							throw new System.Exception("Context class not found in model: " + contextClassName);
						if (importer.TriggerMethodName != "")
						{
							foreach (Rt.IFeature feature in context.Features)
							{
								// The name match ignores case. If several methods match, each one
								// builds a fresh list, so the last match's parameters are the ones
								// kept.
								if (feature.Name.ToLower() == importer.TriggerMethodName.ToLower() && feature is Rt.IMethod)
								{
									Rt.IMethod method = (Rt.IMethod) feature;
									IVariableFactoryService variableFactory = new Eco.Services.Impl.VariableFactoryServiceImpl(importer.TypeSystem);
									contextVariables = variableFactory.CreateVariableList();
									foreach (Rt.IParameter parameter in method.Parameters)
									{
										// Parameters with no type get no variable.
										if (parameter.Type != null)
										{
											IElement element = variableFactory.CreateVariable(parameter.Type.Name);
											contextVariables.Add(parameter.Name, element);
											System.Console.WriteLine("Var {0} : {1}", parameter.Name, parameter.Type.Name);
										}
									}
								}
							}
						}
					}
					Rt.IClassifier returnType = null;
					// If the type dictionary does not know the name, returnType stays null and no
					// expected type is passed to the editor.
					if (importer.ExpectedReturnTypeName != "")
					{
						TypeDictionaryEntry entry = importer.TypeDictionary.GetTypeByCommonName(importer.ExpectedReturnTypeName);
						if (entry != null)
							returnType = importer.TypeSystem.GetClassifierByType(entry.Type);
					}
					OclEditorResult res = OclEditorSupport.ShowEditor(service, importer.TypeSystem, context, oclExpression, contextVariables, false, returnType, null);
					// Only OK takes the edited text; any other dialog result keeps the original.
					if (res.DialogResult == DialogResult.OK)
						return res.Expression;
					return oclExpression;
				}
			}
			catch (System.Exception exception)
			{
				MessageBox.Show(exception.Message);
				return oclExpression;
			}
		}
	}
}
