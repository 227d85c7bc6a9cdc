/*
 * Supplies the choices and labels for a combo-box editor of an enumerated property, built on
 * ComboPropertyEditorModel's initial value and sort flag.
 */
using System;
using System.Collections;
using com.elrevia.starteam.gui.util;

namespace com.elrevia.starteam.gui.model 
{
	/// <summary>
	/// Model for enumeration property editor.  
	/// </summary>
	public class EnumPropertyEditorModel : ComboPropertyEditorModel
	{
		private const System.String PROP_NOT_ENUM_EXCEPTION = "property is not of type enumerated: ";

		private const int ENUMERATED_TYPE_CODE = 2;

		private com.quavavio.starteam.Property m_prop;

		public EnumPropertyEditorModel()
		{
		}

		/// <summary>
		/// Both typed constructors store the property, then reject any whose type code is not the
		/// enumerated code by throwing IllegalArgumentException with the property name. setProperty
		/// does not repeat this check.
		/// </summary>
		public EnumPropertyEditorModel(com.quavavio.starteam.Property prop, int initialValue) : base(initialValue, false)
		{
			m_prop = prop;
			if (prop.getTypeCode() != EnumPropertyEditorModel.ENUMERATED_TYPE_CODE)
				throw new java.lang.IllegalArgumentException(EnumPropertyEditorModel.PROP_NOT_ENUM_EXCEPTION + prop.getName());
		}

		public EnumPropertyEditorModel(com.quavavio.starteam.Property prop, int initialValue, bool sort) : base(initialValue, sort)
		{
			m_prop = prop;
			if (prop.getTypeCode() != EnumPropertyEditorModel.ENUMERATED_TYPE_CODE)
				throw new java.lang.IllegalArgumentException(EnumPropertyEditorModel.PROP_NOT_ENUM_EXCEPTION + prop.getName());
		}

        public virtual void setProperty(com.quavavio.starteam.Property prop)
        {
            m_prop = prop;
        }

        public virtual com.quavavio.starteam.Property getProperty()
        {
            return m_prop;
        }

		/// <summary>
		/// Lists the property's enum values in their server order and drops disabled ones, except
		/// the initial value, so an item already set to a disabled value still shows it. Example:
		/// values 1, 2 and 3 with 2 disabled give 1, 2, 3 when the initial value is 2, and 1, 3
		/// when it is 1.
		/// </summary>
		public override int[] getAllPossibleValues()
		{
			int[] validValues = m_prop.getEnumValues();
			System.Collections.ArrayList validVector = new System.Collections.ArrayList();
			for (int i = 0; i < validValues.Length; i++)
                if (!m_prop.getEnumDisabled(validValues[i]))
                    validVector.Add(validValues[i]);
                else if (validValues[i] == getInitialValue())
                    validVector.Add(validValues[i]);

		    int[] list = new int[validVector.Count];
			for (int i = 0; i < validVector.Count; i++)
				list[i] = (int)validVector[i];
			
			return list;
		}

        public override System.String getValueDisplay(int value) 
		{
			return SDKDisplayNames.getEnumDisplayName(m_prop, value);
		}
	}
}
