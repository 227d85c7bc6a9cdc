/*
 * Maps one parameter of a model operation onto the CodeDOM parameter at the same position in the
 * generated method. The constructor resolves the target-language type name and direction, compares
 * them with the existing parameter and sets flags. The owning method mapping reads isModify and
 * later calls Perform, which rewrites only the parts that differ.
 */
using Eco.ModelLayer;
using System.CodeDom;

namespace Eco.ModelLayer.Bds
{
  public class EcoParameterToCodeMapping
  {
    private EcoBehavioralFeatureToCodeMapping methodMapping;
    private int parameterIndex;
    private Parameter ecoParameter;
    private CodeParameterDeclarationExpression codeParameter;
    private string parameterType;
    private FieldDirection newDirection;
    internal bool isModify;
    private bool isRename;
    private bool isChangeType;
    private bool isChangeDirection;

    public EcoParameterToCodeMapping(EcoBehavioralFeatureToCodeMapping methodMapping, int paramIndex)
    {
      this.methodMapping = methodMapping;
      parameterIndex = paramIndex;
      ecoParameter = methodMapping.ecoBehavioralFeature.Parameter[parameterIndex];
      TypeDictionary td = ecoParameter.AsIObject().ServiceProvider.GetEcoService(typeof(TypeDictionary)) as TypeDictionary;
      // If the type dictionary has an entry, its language-specific name is used; otherwise the raw
      // model type name is used.
      TypeDictionaryEntry tde = td.GetType(ecoParameter.Type.Name);
      string codeLanguage = methodMapping.classMapping.packageMapping.codeGenerator.Language;
      if (tde != null)
        parameterType = tde.GetLanguageName(codeLanguage);
      else
        parameterType = ecoParameter.Type.Name;
      // IN maps to In, OUT to Out and INOUT to Ref; any other kind keeps the default,
      // FieldDirection.In.
      if (ecoParameter.Kind == ParameterDirectionKind.IN)
        newDirection = FieldDirection.In;
      else if (ecoParameter.Kind == ParameterDirectionKind.OUT)
        newDirection = FieldDirection.Out;
      else if (ecoParameter.Kind == ParameterDirectionKind.INOUT)
        newDirection = FieldDirection.Ref;
      if (methodMapping.codeMethod != null && methodMapping.codeMethod.Parameters.Count > parameterIndex)
      {
        codeParameter = methodMapping.codeMethod.Parameters[parameterIndex];

        isRename = codeParameter.Name != ecoParameter.RuntimeName;
        // Only the base type name is compared, so a difference in generic arguments alone is not
        // detected.
        isChangeType = codeParameter.Type.BaseType != parameterType;
        isChangeDirection = codeParameter.Direction != newDirection;
      }
      else
      {
        // With no parameter at this index yet, every flag is set so that Perform fills in name,
        // type and direction.
        isRename = true;
        isChangeType = true;
        isChangeDirection = true;
      }

      isModify = isRename || isChangeType || isChangeDirection;
    }

    public void Perform()
    {
      // The method must have a parameter at this index by the time Perform runs.
      if (codeParameter == null)
        codeParameter = methodMapping.codeMethod.Parameters[parameterIndex];
      if (isRename)
        codeParameter.Name = ecoParameter.RuntimeName;
      if (isChangeType)
      {
        // Old generic arguments are cleared so that the new base type does not inherit them.
        codeParameter.Type.TypeArguments.Clear();
        codeParameter.Type.BaseType = parameterType;
      }
      if (isChangeDirection)
        codeParameter.Direction = newDirection;
    }
  }
}
