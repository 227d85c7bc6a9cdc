using System;
using System.Windows.Forms;
using System.Reflection;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Persistence;

namespace Eco.WinForm
{
	/// <summary>
	/// Provides a set of common, static helper methods related to
	/// Windows Forms and Eco.ObjectRepresentation.
	/// </summary>
	public sealed class EcoWinFormHelper
	{
        public const string PropertyNameDataSource = "DataSource";
		private EcoWinFormHelper()
		{
		}

		/// <summary>
		/// Gets a value indicating whether e contains
		/// <see cref="Elrevia.Eco.ObjectRepresentation.IElement"/> data.
		/// </summary>
		/// <param name="e">
		/// Gets the underlying data.
		/// </param>
		public static bool ContainsDroppable(DragEventArgs e)
		{
			return e.Data.GetDataPresent(typeof(DraggedElement));
		}

        /// <summary>
        /// Gets the orginal Eco.ObjectRepresentation.IElement.
        /// </summary>
        /// <param name="e">
        /// <see cref="Elrevia.Eco.ObjectRepresentation.IElement"/> data.
        /// </param>
        public static IElement GetDroppedElement(DragEventArgs e)
        {
            // Throws when the drag data holds no DraggedElement, so callers should check
            // ContainsDroppable first.
            return ((DraggedElement)e.Data.GetData(typeof(DraggedElement))).Element;
        }

        /// <summary>
        /// Gets the index number of the current item.
        /// </summary>
        /// <param name="control">
        /// The control having a <see cref="ListControl.DataSource"/> property.
        /// </param>
        public static int GetCurrentIndex(Control control)
        {
            // Fails with a null reference when the control has no public DataSource property.
            PropertyInfo pi = control.GetType().GetProperty(PropertyNameDataSource);
            Object data = pi.GetValue(control, null);
            // With no DataSource, the first data binding's source is used, so the position read is
            // that binding's currency position.
            if (data == null && control.DataBindings.Count > 0 )
            {
                data = control.DataBindings[0].DataSource;
            }
            return control.BindingContext[data].Position;
        }

        /// <summary>
        /// Gets the <b>current</b> <see cref="IElement"/> from a data source.
        /// </summary>
        /// <param name="control">
        /// The control having a <see cref="ListControl.DataSource"/> property.
        /// </param>
        public static IElement GetCurrentElementInList(Control control)
        {
            IElementCollection elementCollection = GetElementCollectionFromDataSource(control);
            if (elementCollection != null)
            {
                int index = GetCurrentIndex(control);
                // Position is -1 on an empty list, which is returned as null instead of an indexer
                // error.
                return (index >= 0) ? elementCollection[index] : null;
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="IElementCollection"/> contained inside the DataSource property.
        /// </summary>
        /// <param name="sender">
        /// The control having a <see cref="ListControl.DataSource"/> property.
        /// </param>
        /// <returns>
        /// IElementCollection.
        /// </returns>
        public static IElementCollection GetElementCollectionFromDataSource(Object sender)
        {
            PropertyInfo pi = sender.GetType().GetProperty(PropertyNameDataSource);
            Object data = pi.GetValue(sender, null);
            IElementCollection collection = null;
            // Only an ElementHandle data source yields a collection; any other source, or a handle
            // with no element, gives null.
            if (data is ElementHandle)
            {
                IElement dataElement = ((ElementHandle)data).Element;
                if (dataElement != null)
                {
                    collection = dataElement.GetAsCollection();
                }
            }
            return collection;
        }

        /// <summary>
        /// Gets the EcoSpace connected to this EcoHandle.
        /// </summary>
        internal static EcoSpace ConnectedEcoSpace(ElementHandle elementHandle)
        {
            // Rooted handles are followed up the chain until a RootHandle supplies the EcoSpace;
            // any other handle type gives null.
            if (elementHandle is RootedHandle)
            {
                return ConnectedEcoSpace(((RootedHandle)elementHandle).RootHandle);
            }
            else if(elementHandle is RootHandle)
            {
                return ((RootHandle)elementHandle).EcoSpace;
            }
            return null;
        }

    }
}
