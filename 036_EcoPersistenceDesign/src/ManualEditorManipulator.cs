using System;
using Eco.Handles.Design;
using Elrevia.Data.Provider;
using Elrevia.Data.Common;
using Elrevia.Data.Design;

namespace Eco.Persistence.Design
{

	/// <summary>
	/// Manipulator that does not have a save strategy, but acts like a 'manual' editor.
	/// </summary>
	sealed class ManualEditorManipulator : AbstractManipulator		
	{

		#region Public methods

		/// <summary>
		/// Called when the property should be manipulated. 
		/// </summary>
		/// <param name="propertyParams"></param>		
		public override void SetPropertyValue(PropertyParams propertyParams) 
		{
			if (propertyParams == null)
				throw new ArgumentNullException("propertyParams");			
			// The connection editor needs the designer site as its service provider; an owning
			// component that is not a BdpConnection is passed on as null.
			new BdpConnectionEditor(
				(System.IServiceProvider) propertyParams.InvokingComponent.Site,
				propertyParams.OwningComponent as BdpConnection).ShowDialog();
		}

		#endregion

	}
}
