using System.Collections;

using Elrevia.SCI;
using Elrevia.Together.EcoSourceModel;

namespace Elrevia.Together.EcoDiagram
{
	/// <summary>
	/// Hands the changes the host found in a project's sources to that project's ECO model and tells
	/// the callback which elements changed (null when the whole model was read again).
	/// </summary>
	public class EcoChangeListener
	{
		private EcoElementChanged mCallback;

		public EcoChangeListener(EcoElementChanged callback)
		{
			mCallback = callback;
		}

		public void HandleChanges(SciProject project)
		{
			EcoModel model = EcoModel.GetEcoModelForSciProject(project);
			// A project without an ECO model has nothing to update; a model in a transaction reads
			// its sources itself when the transaction ends.
			if (model == null || model.InTransaction)
				return;
			ArrayList updated = new ArrayList();
			if (model.Update(updated))
			{
				mCallback(null);
			}
			else
			{
				foreach (EcoElement element in updated)
					mCallback(element);
			}
		}
	}
}
