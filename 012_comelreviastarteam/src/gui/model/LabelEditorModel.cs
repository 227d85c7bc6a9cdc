using System;

namespace com.elrevia.starteam.gui.model
{
	using ClassConstants = com.ms.vjsharp.cor.ClassConstants;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptions;
	using QuickSort = com.quavavio.util.QuickSort;
	using OLEDate = com.quavavio.util.OLEDate;
	using Label = com.quavavio.starteam.Label;
	using PromotionModel = com.quavavio.starteam.PromotionModel;
	using PromotionState = com.quavavio.starteam.PromotionState;
	using View = com.quavavio.starteam.View;
	using ViewConfiguration = com.quavavio.starteam.ViewConfiguration;

	/// <summary>
	/// This model will create a label with the specified properties.  The code
	/// in the SDK previously for doing this was in the LabelEditor dialog.  This
	/// code was ported into this model so that no dialogs were needed.
	/// </summary>
	public class LabelEditorModel
	{
		/// <summary>
		/// This method will create the label based on the parameters given it.  This
		/// method will create the label in the database.
		/// </summary>
		/// 
		/// <param name="view">The view this label is to be base on.  This is a required
		/// parameter (and cannot be null).</param>
		/// <param name="srcRevLabel">The source revision label that this label was based on (can
		/// be null).  This label is a attempt to try and re-create the state of the original
		/// label.  This parameter may be null, but doesn't have to be null.  If this parameter
		/// is <b>not</b> null, then this will clone the srcRevLabel on the view and apply some
		/// of the attributes as appropriate.  If this parameter is null than this
		/// method will create a new ('blank') label in the database with attributes assigned
		/// appropriately.</param>
		/// <param name="cfg">The view configuration that this label is to be applied upon to
		/// unfurl.  (This dictactes the state of the label in needing a date if it is a
		/// date based label or cloning another label.).</param>
		/// <param name="isRevision">True indicates the label to be created is a revision label.</param>
		/// <param name="labelName">The name of the label to be created.  This value can not be null and must be provided.</param>
		/// <param name="labelDescription">The description of the label to be created.  This value must <b>not</b> be null and may be blank</param>
		/// <param name="isBuildLabel">True indicates that the label to be created is a build label.</param>
		/// <param name="isFrozen">True indicates that the label to be created is frozen (won't move).</param>
		/// <returns>true This method returns the label that was just created.
		/// </returns>
		/// <exception cref="Exception">This exception indicates a problem with the parameters passed to this method.</exception>		/// <exception cref="Throwable">This exception indicates an unexpected problem on the server while trying create a label.</exception>		/// <exception cref="StarTeamException">This exception indicates a StarTeam error that occured behind the scenes when trying to create a label.</exception>
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public static Label createNewLabel(View view, Label srcRevLabel, ViewConfiguration cfg, bool isRevision, string labelName, string labelDescription, bool isBuildLabel, bool isFrozen)
		{
			// Stays null only if no branch assigns it; every branch below either assigns a label
			// or throws, so callers never see null from a normal return.
			Label newLab = null;
			if (isRevision)
			{
				// A revision label with a source is cloned so it keeps that label's revisions;
				// without one a blank revision label is created.
				if (srcRevLabel != null)
					newLab = view.cloneRevisionLabel(srcRevLabel, labelName, labelDescription, isFrozen);
				else
					newLab = view.createRevisionLabel(labelName, labelDescription, isFrozen);
			}
			else
			{
				// Label-based and promotion-state-based configurations take their contents from an
				// existing label, so the new view label is cloned from it and not pinned to a
				// time.
				if (cfg.isLabelBased() || cfg.isPromotionStateBased())
				{
					Label labelToClone = getCloneLabel(view, cfg);
					if (labelToClone != null)
					{
						newLab = view.cloneViewLabel(labelToClone, labelName, labelDescription, isBuildLabel, isFrozen);
						// A cloned label takes its contents from the source label, so its time is
						// reset to the OLE zero date rather than left at the source's time.
						newLab.setTime(new OLEDate(0.0)); // 0.0 is 12:00am December 30, 1899 (OLE's 0)
					}
					else
					{
						// A promotion state whose label ID is -1 has no label, so a blank label at
						// the OLE zero date is created; a missing label for a label-based
						// configuration, or a promotion state naming a label that cannot be found,
						// is an error.
						if (cfg.isLabelBased() || (cfg.isPromotionStateBased() && getPromotionLabelID(view, cfg) != -1))
							throw new java.lang.Exception(Res.getString(ResIDs.LABEL_EDITOR_BAD_LABEL_ID));
						else
							newLab = view.createViewLabel(labelName, labelDescription, new OLEDate(0.0), isBuildLabel, isFrozen);
					}
				}
				else
				{
					// Time-based configurations keep their time on the label; a tip configuration
					// has no time, so the OLE zero date is stored instead.
					newLab = view.createViewLabel(labelName, labelDescription,
						!cfg.isTip() ? new OLEDate(cfg.getTime()) : new OLEDate(0.0), // If tip, use 12:00am December 30, 1899
						isBuildLabel, isFrozen);
				}
			}
			return newLab;
		}

		/// <summary>
		/// This method will update a label.  This method is basically creating a label.
		/// </summary>
		/// 
		/// <param name="label">The label to update.  This parameter is required (and can not be null).</param>
		/// <param name="name">The new name of the label.  This paramter can not be null.</param>
		/// <param name="description">The new description of the label.  This parameter can <b>not</b> be null (may be
		/// empty).</param>
		/// <param name="isFrozen">A parameter indicating if the label is to be frozen or not.</param>
		/// <returns>true if an actual change has occured (the label info was different from the
		/// current definition).  Then return boolean value indicates if this method has made
		/// any changes.  false indicates that this label is identical to the label that currently
		/// exists in the database.</returns>
		/// <exception cref="Exception">This exception indicates an unexpected problem on the server while trying update a label.</exception>		/// <exception cref="StarTeamException">This exception indicates a StarTeam error that occured behind the scenes when trying to update a label.</exception>
		public static bool updateLabel(Label label, string name, string description, bool isFrozen)
		{
			// Tracks whether any field differs so the server update only runs when something has
			// changed.
			bool doupdate = false;

			// Name and description must be non-null, since Equals is called on them directly.
			if (!name.Equals(label.getName()))
			{
				doupdate = true;
				label.setName(name);
			}

			if (!description.Equals(label.getDescription()))
			{
				doupdate = true;
				label.setDescription(description);
			}

			if (label.isLocked() != isFrozen)
			{
				doupdate = true;
				label.setLocked(isFrozen);
			}

			// A single update call sends every change to the server together, so the setters above
			// only stage the values.
			if (doupdate)
				label.update();

			return doupdate;
		}

		/// <summary>
		/// This method will find the promotion label id.
		/// </summary>
		/// 
		/// <param name="view">The view the label is based on (views have assoicated promotion models).</param>
		/// <param name="config">The view configuration that is applied.  This configuration is assumed to
		/// a promotion state based configuration.  If the configuration is not a promotion state
		/// based configuration than this method will return a value of -2 which indicates and
		/// error state.  A negative value indicates that there was not a promotion level ID
		/// present for this view configuration.</param>
		/// <returns>Thie value is the promotion label if one exists.  If this method returns a -2 that indicates
		/// the configuration given was incorrect.  A -1 indicates that no promotion id could be found.</returns>
		private static int getPromotionLabelID(View view, ViewConfiguration config)
		{
			// Returns -2 both for a configuration that is not promotion-based and for a promotion
			// state that cannot be found; -1 comes only from the state's own label ID.
			if (config.isPromotionStateBased())
			{
				PromotionState ps = findPromotionState(view, config.getPromotionStateID());
				if (ps != null)
					return ps.getLabelID();
			}

			// createNewLabel compares against -1 only, so -2 counts as "no promotion label" and
			// leads to a blank label.
			return -2; // error state
		}

		/// <summary>
		/// This method will try and find the label to clone based on the view and configuration
		/// given.  This methods will search the view for a model and then the view for the label
		/// itself.
		/// </summary>
		/// 
		/// <param name="view">The view the label is based on.</param>
		/// <param name="config">The configuration to find the label upon.</param>
		/// <returns>This method return the label matching the view and viewconfiguration given.
		/// This method may return null if not label was found.</returns>		/// <exception cref="StarTeamException">This exception indicates that a StarTeam error has occurred</exception>
		private static Label getCloneLabel(View view, ViewConfiguration config)
		{
			// Returns null when the ID is not in the view, when the promotion state or model is
			// missing, and for configurations of any other kind.
			if (config.isLabelBased())
				return (findLabel(view, config.getLabelID()));
			else if (config.isPromotionStateBased())
			{
				PromotionState ps = findPromotionState(view, config.getPromotionStateID());
				if (ps != null)
					return findLabel(view, ps.getLabelID());
			}

			return null;//We couldn't find a label to clone
		}

		/// <summary>
		/// This method will find the label on the view.
		/// </summary>
		private static Label findLabel(View view, int id)
		{
			// Linear scan over every label in the view; deleted or other kinds of label are not
			// filtered out here.
			Label[] labels = view.getLabels();
			for (int i = 0; i < labels.Length; ++i)
				if (labels[i].getID() == id)
					return labels[i];

			return null; //bad label
		} //findLabel

		/// <summary>
		/// This method will find the promotion state for the view and id given.
		/// </summary>
		private static PromotionState findPromotionState(View view, int id)
		{
			// A view without a promotion model yields null, the same result as an unknown state
			// ID.
			PromotionModel pm = view.getPromotionModel(); // This can throw StarTeamException

			if (pm != null)
			{
				PromotionState[] states = pm.getPromotionStates();
				for (int i = 0; i < states.Length; ++i)
					if (states[i].getID() == id)
						return states[i];
			}

			return null; //bad promotion state
		}
	}
}
