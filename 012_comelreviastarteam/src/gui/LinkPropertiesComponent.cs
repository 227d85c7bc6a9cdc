/*
 * Shows one link's properties and lets the user edit its comment and change how each end is bound.
 * Each end is either floating or pinned to a chosen version. The constructor builds the controls
 * and lays them out from constraint strings. setLink loads a link, resets all per-link state and
 * fills every label. The pin and float buttons change per-end state held in fields and refresh the
 * version text through LinkPropertiesModel, and updateLink hands the collected state back to that
 * model. setLink should run before the buttons are used, since their handlers pass m_link to the
 * model.
 */
using System;
using com.quavavio.starteam;
using com.elrevia.starteam.gui;
using com.elrevia.starteam.gui.model;
using System.Windows.Forms;

namespace com.elrevia.starteam.gui
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using com.quavavio.starteam;
  using com.elrevia.starteam.gui.model;

public class LinkPropertiesComponent : System.Windows.Forms.UserControl
{
	private const String EMPTY = "";
	private com.quavavio.starteam.Link m_link = null;
	private System.Windows.Forms.TextBox m_comment;
	private System.Windows.Forms.TextBox m_sourceInfo;
	private System.Windows.Forms.TextBox m_targetInfo;
	private System.Windows.Forms.Button m_floatSourceBtn;
	private System.Windows.Forms.Button m_floatTargetBtn;
	private System.Windows.Forms.Button m_pinSourceBtn;
	private System.Windows.Forms.Button m_pinTargetBtn;

	private System.Windows.Forms.GroupBox m_srcBox;
	private System.Windows.Forms.GroupBox m_tgtBox;
  	private System.Windows.Forms.Label m_createdByLabel;
	private System.Windows.Forms.Label m_createdTimeLabel;

	private System.Windows.Forms.Label m_commentLabel;

	private System.Windows.Forms.Label m_parentViewNameLabel;
	private System.Windows.Forms.Label m_parentFolderNameLabel;
	private System.Windows.Forms.Label m_parentTypeNameLabel;
	private System.Windows.Forms.Label m_parentDescriptorLabel;

	private System.Windows.Forms.Label m_childViewNameLabel;
	private System.Windows.Forms.Label m_childFolderNameLabel;
	private System.Windows.Forms.Label m_childTypeNameLabel;
	private System.Windows.Forms.Label m_childDescriptorLabel;

	private System.Windows.Forms.Label m_srcViewLabel;
	private System.Windows.Forms.Label m_srcFolderLabel;
	private System.Windows.Forms.Label m_srcItemTypeLabel;
	private System.Windows.Forms.Label m_srcItemLabel;
	private System.Windows.Forms.Label m_srcVersionLabel;

	private System.Windows.Forms.Label m_tgtViewLabel;
	private System.Windows.Forms.Label m_tgtFolderLabel;
	private System.Windows.Forms.Label m_tgtItemTypeLabel;
	private System.Windows.Forms.Label m_tgtItemLabel;
	private System.Windows.Forms.Label m_tgtVersionLabel;

	/// <summary>
	/// True while that end floats. setLink sets it from the endpoint's isPinned, a float button
	/// sets it true, and picking a version sets it false.
	/// </summary>
	private bool m_sourceFloat = false;
	private bool m_targetFloat = false;
	/// <summary>
	/// Version the user picked since the last setLink, or null. Floating does not clear it, so
	/// updateLink can receive a float flag of true together with a non-null pin.
	/// </summary>
	private com.quavavio.starteam.Item m_sourcePin = null;
	private com.quavavio.starteam.Item m_targetPin = null;

	/// <summary>
	/// Source history is loaded on the first source pin click and reused for that link. setLink
	/// clears it so another link's versions are never offered.
	/// </summary>
	private com.quavavio.starteam.Item[] m_sourceHistory = null;
	private com.quavavio.starteam.Item[] m_targetHistory = null;

	public LinkPropertiesComponent()
	{
		InitializeComponent();

		// The returned string is spliced into the constraints as a control reference, so every
		// value column starts 3 pixels right of that control's right edge.
		String maxLabelLength = UIUtils.largestLength(
			new Control[] { m_srcViewLabel, m_srcFolderLabel, m_srcItemTypeLabel, m_srcItemLabel, m_srcVersionLabel });
		// Rows stack 6 pixels apart, starting 18 below the box top. The pin and float buttons sit
		// right of the info box and share its top and bottom, and the version caption's bottom is
		// tied to the info box.
		this.layoutControl( m_srcBox,
			"m_srcViewLabel.top=form.top+18,m_srcViewLabel.left=form.left+6,m_parentViewNameLabel.top=m_srcViewLabel.top,m_parentViewNameLabel.left=" + maxLabelLength + ".right+3," +
			"m_srcFolderLabel.top=m_srcViewLabel.bottom+6,m_srcFolderLabel.left=m_srcViewLabel.left," +
				"m_parentFolderNameLabel.top=m_srcFolderLabel.top,m_parentFolderNameLabel.left=" + maxLabelLength + ".right+3," +
			"m_srcItemTypeLabel.top=m_srcFolderLabel.bottom+6,m_srcItemTypeLabel.left=m_srcViewLabel.left," +
				"m_parentTypeNameLabel.top=m_srcItemTypeLabel.top,m_parentTypeNameLabel.left=" + maxLabelLength + ".right+3," +
			"m_srcItemLabel.top=m_srcItemTypeLabel.bottom+6,m_srcItemLabel.left=m_srcViewLabel.left," +
				"m_parentDescriptorLabel.top=m_srcItemLabel.top,m_parentDescriptorLabel.left=" + maxLabelLength + ".right+3," +
			"m_srcVersionLabel.top=m_srcItemLabel.bottom+6,m_srcVersionLabel.left=m_srcViewLabel.left," +
				"m_sourceInfo.top=m_srcVersionLabel.top,m_sourceInfo.left=" + maxLabelLength + ".right+3," +
				"m_pinSourceBtn.top=m_sourceInfo.top,m_pinSourceBtn.left=m_sourceInfo.right+6,m_pinSourceBtn.bottom=m_sourceInfo.bottom," +
				"m_floatSourceBtn.top=m_pinSourceBtn.top,m_floatSourceBtn.left=m_pinSourceBtn.right+6,m_floatSourceBtn.bottom=m_pinSourceBtn.bottom," +
				"m_srcVersionLabel.bottom=m_sourceInfo.bottom" );

		maxLabelLength = UIUtils.largestLength(
			new Control[] { m_tgtViewLabel, m_tgtFolderLabel, m_tgtItemTypeLabel, m_tgtItemLabel, m_tgtVersionLabel });
		this.layoutControl( m_tgtBox,
			"m_tgtViewLabel.top=form.top+18,m_tgtViewLabel.left=form.left+6,m_childViewNameLabel.top=m_tgtViewLabel.top,m_childViewNameLabel.left=" + maxLabelLength + ".right+3," +
			"m_tgtFolderLabel.top=m_tgtViewLabel.bottom+6,m_tgtFolderLabel.left=m_tgtViewLabel.left," +
				"m_childFolderNameLabel.top=m_tgtFolderLabel.top,m_childFolderNameLabel.left=" + maxLabelLength + ".right+3," +
			"m_tgtItemTypeLabel.top=m_tgtFolderLabel.bottom+6,m_tgtItemTypeLabel.left=m_tgtViewLabel.left," +
				"m_childTypeNameLabel.top=m_tgtItemTypeLabel.top,m_childTypeNameLabel.left=" + maxLabelLength + ".right+3," +
			"m_tgtItemLabel.top=m_tgtItemTypeLabel.bottom+6,m_tgtItemLabel.left=m_tgtViewLabel.left," +
				"m_childDescriptorLabel.top=m_tgtItemLabel.top,m_childDescriptorLabel.left=" + maxLabelLength + ".right+3," +
			"m_tgtVersionLabel.top=m_tgtItemLabel.bottom+6,m_tgtVersionLabel.left=m_tgtViewLabel.left," +
				"m_targetInfo.top=m_tgtVersionLabel.top,m_targetInfo.left=" + maxLabelLength + ".right+3," +
				"m_pinTargetBtn.top=m_targetInfo.top,m_pinTargetBtn.left=m_targetInfo.right+6,m_pinTargetBtn.bottom=m_targetInfo.bottom," +
				"m_floatTargetBtn.top=m_pinTargetBtn.top,m_floatTargetBtn.left=m_pinTargetBtn.right+6,m_floatTargetBtn.bottom=m_pinTargetBtn.bottom," +
				"m_tgtVersionLabel.bottom=m_targetInfo.bottom" );
	
		// Captions stack at the top left. The target box is pinned to the bottom, and the source
		// box sits 6 above it. The comment box stretches from its caption down to 6 above the
		// source box, so extra height goes to the comment.
		this.layoutControl( this,
			"m_createdByLabel.left=form.left,m_createdByLabel.top=form.top," +
			"m_createdTimeLabel.left=form.left,m_createdTimeLabel.top=m_createdByLabel.bottom+6," +
			"m_commentLabel.left=form.left,m_commentLabel.top=m_createdTimeLabel.bottom+6," +
			"m_comment.left=m_commentLabel.right+3,m_comment.top=m_commentLabel.top,m_comment.right=form.right," +
			"m_tgtBox.left=form.left,m_tgtBox.right=form.right,m_tgtBox.bottom=form.bottom," +
			"m_srcBox.left=form.left,m_srcBox.right=form.right,m_srcBox.bottom=m_tgtBox.top-6," +
			"m_comment.bottom=m_srcBox.top-6");

		TabOrder.setTabOrder("m_createdByLabel, m_createdTimeLabel, m_commentLabel, m_comment, m_srcBox, m_tgtBox", this);
		// These boxes change only through the pin and float buttons, which rewrite their text.
		m_sourceInfo.ReadOnly = true;
		m_targetInfo.ReadOnly = true;
	}

	/// <summary>
	/// Replaces the displayed link and discards any unsaved pin, float or history state from the
	/// previous link.
	/// </summary>
	public void setLink(Link link)
	{
		m_link = link;
		m_sourcePin = null;
		m_targetPin = null;
		m_sourceHistory = null;
		m_targetHistory = null;
		// The link must be non-null, because it is dereferenced here. A pinned endpoint starts
		// with its float flag false.
		m_sourceFloat = !m_link.getParentEndpoint().isPinned();
		m_targetFloat = !m_link.getChildEndpoint().isPinned();

		m_comment.Text = m_link.getComment();
		m_sourceInfo.Text = LinkPropertiesModel.getSourceInfo(m_link, m_sourceFloat, m_sourcePin);
		m_targetInfo.Text = LinkPropertiesModel.getTargetInfo(m_link, m_targetFloat, m_targetPin);

		Server server = m_link.getView().getServer();
		// The creator's display name is resolved against the server of the link's view.
		ButtonFactory.configureLabel(m_createdByLabel, Res.getActionInfo(ResIDs.LINK_PROPS_DIALOG_CREATED_BY_FORMAT_LABEL_ACTION),
			new Object[] { SDKDisplayNames.getUserName(server, m_link.getCreatedUserID()) });
		ButtonFactory.configureLabel(m_createdTimeLabel, Res.getActionInfo(ResIDs.LINK_PROPS_DIALOG_CREATED_TIME_FORMAT_LABEL_ACTION),
			new Object[] { SDKDisplayNames.getTimeDisplay(m_link.getCreatedTime()) });


		m_parentViewNameLabel.Text = LinkPropertiesModel.getViewName(m_link, m_link.getParentEndpoint(), false);
		m_parentFolderNameLabel.Text = LinkPropertiesModel.getFolderName(m_link, m_link.getParentEndpoint(), false);
		m_parentTypeNameLabel.Text = LinkPropertiesModel.getTypeName(m_link.getParentEndpoint());
		m_parentDescriptorLabel.Text = LinkPropertiesModel.getItemDescriptor(m_link, m_link.getParentEndpoint());

		m_childViewNameLabel.Text = LinkPropertiesModel.getViewName(m_link, m_link.getChildEndpoint(), false);
		m_childFolderNameLabel.Text = LinkPropertiesModel.getFolderName(m_link, m_link.getChildEndpoint(), false);
		m_childTypeNameLabel.Text = LinkPropertiesModel.getTypeName(m_link.getChildEndpoint());
		m_childDescriptorLabel.Text = LinkPropertiesModel.getItemDescriptor(m_link, m_link.getChildEndpoint());

		// Enablement runs after the float flags are set, because it reads them. The layout passes
		// follow, because the labels now hold real text.
		fixEnablement();
		m_tgtBox.PerformLayout();
		m_srcBox.PerformLayout();
		this.PerformLayout();
	}
 
	public Link getLink()
	{
		return m_link;
	}

	public String getComment()
	{
		return m_comment.Text;
	}

	public bool isSourceFloating()
	{
		return m_sourceFloat;
	}

	public bool isTargetFloating()
	{
		return m_targetFloat;
	}

	/// <summary>
	/// The pin getters return null unless a version was chosen since the last setLink.
	/// </summary>
	public Item getSourcePin()
	{
		return m_sourcePin;
	}

	public Item getTargetPin()
	{
		return m_targetPin;
	}

	/// <summary>
	/// Sends the current comment, float flags and pins to the model and returns the model's result.
	/// Nothing is written before this call.
	/// </summary>
	public bool updateLink()
	{
		return LinkPropertiesModel.updateLink( getLink(), getComment(), isSourceFloating(), getSourcePin(), isTargetFloating(), getTargetPin());
	}

	/// <summary>
	/// Treated as read-only when there is no link, no view, a read-only view, or a view
	/// configuration that is not the tip. For example, a writable view set to a past configuration
	/// still returns true.
	/// </summary>
	public bool isReadOnly()
	{
		if (m_link == null)
		{
			return true;
		}
		com.quavavio.starteam.View view = m_link.getView();
		if (view == null)
		{
			return true;
		}
		return view.isReadOnly() || !view.getConfiguration().isTip();
	}

	/// <summary>
	/// A float button is disabled once its end already floats, since pressing it would change
	/// nothing. The pin buttons stay enabled so a pinned end can be repinned to another version. In
	/// read-only mode every editing control is disabled.
	/// </summary>
	private void fixEnablement()
	{
		bool isReadOnly = this.isReadOnly();
		m_floatSourceBtn.Enabled = m_sourceFloat == false && !isReadOnly;
		m_floatTargetBtn.Enabled = m_targetFloat == false && !isReadOnly;
		m_pinSourceBtn.Enabled = !isReadOnly;
		m_pinTargetBtn.Enabled = !isReadOnly;
		m_comment.Enabled = !isReadOnly;
	}

	/// <summary>
	/// If the history picker returns null (cancel, no history, or not exactly one row chosen), all
	/// source state stays as it was.
	/// </summary>
	private void pinSource( Object sender, System.EventArgs e)
	{
		if (m_sourceHistory == null)
		{
			m_sourceHistory = LinkPropertiesModel.getSourceHistory(m_link);
		}
		Item pin = selectFromHistory(m_sourceHistory);
		if (pin != null)
		{
			m_sourceFloat = false;
			m_sourcePin = pin;
			fixEnablement();
			m_sourceInfo.Text = LinkPropertiesModel.getSourceInfo(m_link, m_sourceFloat, m_sourcePin);
		}
	}

	private void pinTarget( Object sender, System.EventArgs e)
	{
		// Unlike the source side, the target history is fetched again on every click.
		Item pin = selectFromHistory(LinkPropertiesModel.getTargetHistory(m_link));
		if (pin != null)
		{
			m_targetFloat = false;
			m_targetPin = pin;
			fixEnablement();
			m_targetInfo.Text = LinkPropertiesModel.getTargetInfo(m_link, m_targetFloat, m_targetPin);
		}
	}

	/// <summary>
	/// Only the flag changes, and m_sourcePin keeps any earlier choice. fixEnablement then disables
	/// this button until a version is pinned again.
	/// </summary>
	private void floatSource( Object sender, System.EventArgs e)
	{
		m_sourceFloat = true;
		fixEnablement();
		m_sourceInfo.Text = LinkPropertiesModel.getSourceInfo(m_link, m_sourceFloat, m_sourcePin);
	}

	private void floatTarget( Object sender, System.EventArgs e)
	{
		m_targetFloat = true;
		fixEnablement();
		m_targetInfo.Text = LinkPropertiesModel.getTargetInfo(m_link, m_targetFloat, m_targetPin);
	}

  /// <summary>
  /// The title follows the same read-only test that drives enablement.
  /// </summary>
  public String getDialogTitle()
  {
    if (isReadOnly())
    {
      return Res.getString(ResIDs.LINK_PROPERTIES_READ_ONLY_DIALOG_TITLE);
    }
    return Res.getString(ResIDs.LINK_PROPERTIES_DIALOG_TITLE);
  }

	/// <summary>
	/// Returns null without showing anything when the list is null or empty. Otherwise it opens a
	/// modal picker and returns a version only when OK is pressed with exactly one row selected.
	/// The dialog is disposed before returning.
	/// </summary>
	private Item selectFromHistory(Item[] historyList)
	{
		if (historyList == null || historyList.Length == 0)
		{
			return null;
		}
		HistoryComponent historyComponent = new HistoryComponent();
		// Only the first entry is handed over, and the component lists history starting from that
		// item.
		historyComponent.setItem(historyList[0]);
		OkCancelDialog okCancel = new OkCancelDialog(Res.getString(ResIDs.SELECT_VERSION_DIALOG_TITLE));
		okCancel.addCenterControl(historyComponent);
		okCancel.ShowDialog(this);
		Item pin = null;
		if (okCancel.getIsOK())
		{
			com.quavavio.starteam.Items selectedHistory = historyComponent.getSelectedItems();
			if (selectedHistory.size() == 1)
			{
				pin = selectedHistory.getAt(0);
			}
		}
		okCancel.Dispose();
		return pin;
	}

	/// <summary>
	/// Each container gets its own engine. The names in the constraint string refer to controls by
	/// the Name values set in InitializeComponent, and "form" refers to the container being laid
	/// out.
	/// </summary>
	private void layoutControl( Control control, String constraints)
	{
		FormLayoutEngine engine = new FormLayoutEngine();
		engine.setConstraints(constraints);
		engine.SetEnabled(control, true);
	}

	/// <summary>
	/// Creates the controls and gives each a Name, which the constraint strings and the tab order
	/// string look up. It also sets captions from resources, wires the four button handlers and
	/// nests the endpoint controls in their group boxes. Layout stays suspended while this runs,
	/// and the 400 by 430 size is only the starting size before the layout engines take over.
	/// </summary>
	private void InitializeComponent()
	{
		this.m_createdByLabel = new System.Windows.Forms.Label();
		this.m_createdTimeLabel = new System.Windows.Forms.Label();

		this.m_commentLabel = new System.Windows.Forms.Label();
		this.m_parentViewNameLabel = new System.Windows.Forms.Label();
		this.m_parentFolderNameLabel = new System.Windows.Forms.Label();
		this.m_parentTypeNameLabel = new System.Windows.Forms.Label();
		this.m_parentDescriptorLabel = new System.Windows.Forms.Label();
		this.m_childViewNameLabel = new System.Windows.Forms.Label();
		this.m_childFolderNameLabel = new System.Windows.Forms.Label();
		this.m_childTypeNameLabel = new System.Windows.Forms.Label();
		this.m_childDescriptorLabel = new System.Windows.Forms.Label();
		this.m_srcViewLabel = new System.Windows.Forms.Label();
		this.m_srcFolderLabel = new System.Windows.Forms.Label();
		this.m_srcItemTypeLabel = new System.Windows.Forms.Label();
		this.m_srcItemLabel = new System.Windows.Forms.Label();
		this.m_srcVersionLabel = new System.Windows.Forms.Label();
		this.m_tgtViewLabel = new System.Windows.Forms.Label();
		this.m_tgtFolderLabel = new System.Windows.Forms.Label();
		this.m_tgtItemTypeLabel = new System.Windows.Forms.Label();
		this.m_tgtItemLabel = new System.Windows.Forms.Label();
		this.m_tgtVersionLabel = new System.Windows.Forms.Label();
		this.m_comment = new System.Windows.Forms.TextBox();
		this.m_sourceInfo = new System.Windows.Forms.TextBox();
		this.m_targetInfo = new System.Windows.Forms.TextBox();
		this.m_floatSourceBtn = new System.Windows.Forms.Button();
		this.m_floatTargetBtn = new System.Windows.Forms.Button();
		this.m_pinSourceBtn = new System.Windows.Forms.Button();
		this.m_pinTargetBtn = new System.Windows.Forms.Button();
		this.m_srcBox = new System.Windows.Forms.GroupBox();
		this.m_tgtBox = new System.Windows.Forms.GroupBox();
		this.SuspendLayout();
		this.m_srcBox.SuspendLayout();
		this.m_tgtBox.SuspendLayout();

		// 
		// m_createdByLabel
		// 
		this.m_createdByLabel.Name = "m_createdByLabel";
		this.m_createdByLabel.Text = EMPTY;
		// 
		// m_createdTimeLabel
		// 
		this.m_createdTimeLabel.Name = "m_createdTimeLabel";
		this.m_createdTimeLabel.Text = EMPTY;
		// 
		// m_commentLabel
		// 
		this.m_commentLabel.Name = "m_commentLabel";
		this.m_commentLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_COMMENT_LABEL_ACTION).getText();
		// 
		// m_parentViewNameLabel
		// 
		this.m_parentViewNameLabel.Name = "m_parentViewNameLabel";
		this.m_parentViewNameLabel.Text = EMPTY;
		this.m_parentViewNameLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_parentFolderNameLabel
		// 
		this.m_parentFolderNameLabel.Name = "m_parentFolderNameLabel";
		this.m_parentFolderNameLabel.Text = EMPTY;
		this.m_parentFolderNameLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_parentTypeNameLabel
		// 
		this.m_parentTypeNameLabel.Name = "m_parentTypeNameLabel";
		this.m_parentTypeNameLabel.Text = EMPTY;
		this.m_parentTypeNameLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_parentDescriptorLabel
		// 
		this.m_parentDescriptorLabel.Name = "m_parentDescriptorLabel";
		this.m_parentDescriptorLabel.Text = EMPTY;
		this.m_parentDescriptorLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_childViewNameLabel
		// 
		this.m_childViewNameLabel.Name = "m_childViewNameLabel";
		this.m_childViewNameLabel.Text = EMPTY;
		this.m_childViewNameLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_childFolderNameLabel
		// 
		this.m_childFolderNameLabel.Name = "m_childFolderNameLabel";
		this.m_childFolderNameLabel.Text = EMPTY;
		this.m_childFolderNameLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_childTypeNameLabel
		// 
		this.m_childTypeNameLabel.Name = "m_childTypeNameLabel";
		this.m_childTypeNameLabel.Text = EMPTY;
		this.m_childTypeNameLabel.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// m_childDescriptorLabel
		// 
		this.m_childDescriptorLabel.Name = "m_childDescriptorLabel";
		this.m_childDescriptorLabel.Text = EMPTY;
		this.m_childDescriptorLabel.TextAlign = ContentAlignment.MiddleLeft;

		// 
		// m_srcViewLabel
		// 
		this.m_srcViewLabel.Name = "m_srcViewLabel";
		this.m_srcViewLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_VIEW_LABEL_ACTION).getText();
		this.m_srcViewLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_srcFolderLabel
		// 
		this.m_srcFolderLabel.Name = "m_srcFolderLabel";
		this.m_srcFolderLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_FOLDER_LABEL_ACTION).getText();
		this.m_srcFolderLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_srcItemTypeLabel
		// 
		this.m_srcItemTypeLabel.Name = "m_srcItemTypeLabel";
		this.m_srcItemTypeLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_ITEM_TYPE_LABEL_ACTION).getText();
		this.m_srcItemTypeLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_srcItemLabel
		// 
		this.m_srcItemLabel.Name = "m_srcItemLabel";
		this.m_srcItemLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_ITEM_LABEL_ACTION).getText();
		this.m_srcItemLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_srcVersionLabel
		// 
		this.m_srcVersionLabel.Name = "m_srcVersionLabel";
		this.m_srcVersionLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_VERSION_LABEL_ACTION).getText();
		this.m_srcVersionLabel.TextAlign = ContentAlignment.MiddleRight;

		// 
		// m_tgtViewLabel
		// 
		this.m_tgtViewLabel.Name = "m_tgtViewLabel";
		this.m_tgtViewLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_VIEW_LABEL_ACTION).getText();
		this.m_tgtViewLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_tgtFolderLabel
		// 
		this.m_tgtFolderLabel.Name = "m_tgtFolderLabel";
		this.m_tgtFolderLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_FOLDER_LABEL_ACTION).getText();
		this.m_tgtFolderLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_tgtItemTypeLabel
		// 
		this.m_tgtItemTypeLabel.Name = "m_tgtItemTypeLabel";
		this.m_tgtItemTypeLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_ITEM_TYPE_LABEL_ACTION).getText();
		this.m_tgtItemTypeLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_tgtItemLabel
		// 
		this.m_tgtItemLabel.Name = "m_tgtItemLabel";
		this.m_tgtItemLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_ITEM_LABEL_ACTION).getText();
		this.m_tgtItemLabel.TextAlign = ContentAlignment.MiddleRight;
		// 
		// m_tgtVersionLabel
		// 
		this.m_tgtVersionLabel.Name = "m_tgtVersionLabel";
		this.m_tgtVersionLabel.Text = Res.getActionInfo(ResIDs.LINK_PROPS_VERSION_LABEL_ACTION).getText();
		this.m_tgtVersionLabel.TextAlign = ContentAlignment.MiddleRight;

		// 
		// m_comment
		// 
		this.m_comment.Name = "m_comment";
		this.m_comment.Multiline = true;
		// 
		// m_sourceInfo
		// 
		this.m_sourceInfo.Name = "m_sourceInfo";
		// 
		// m_targetInfo
		// 
		this.m_targetInfo.Name = "m_targetInfo";

		// 
		// m_floatSourceBtn
		// 
		this.m_floatSourceBtn.Name = "m_floatSourceBtn";
		this.m_floatSourceBtn.Text = Res.getActionInfo(ResIDs.LINK_PROP_DIALOG_FLOAT_SOURCE_BUTTON_ACTION).getText();
		this.m_floatSourceBtn.Click += new System.EventHandler(this.floatSource);
		// 
		// m_floatTargetBtn
		// 
		this.m_floatTargetBtn.Name = "m_floatTargetBtn";
		this.m_floatTargetBtn.Text = Res.getActionInfo(ResIDs.LINK_PROP_DIALOG_FLOAT_TARGET_BUTTON_ACTION).getText();
		this.m_floatTargetBtn.Click += new System.EventHandler(this.floatTarget);

		// 
		// m_pinSourceBtn
		// 
		this.m_pinSourceBtn.Name = "m_pinSourceBtn";
		this.m_pinSourceBtn.Text = Res.getActionInfo(ResIDs.LINK_PROP_DIALOG_PIN_SOURCE_BUTTON_ACTION).getText();
		this.m_pinSourceBtn.Click += new System.EventHandler(this.pinSource);
		// 
		// m_pinTargetBtn
		// 
		this.m_pinTargetBtn.Name = "m_pinTargetBtn";
		this.m_pinTargetBtn.Text = Res.getActionInfo(ResIDs.LINK_PROP_DIALOG_PIN_TARGET_BUTTON_ACTION).getText();
		this.m_pinTargetBtn.Click += new System.EventHandler(this.pinTarget);

		// 
		// m_srcBox
		// 
		this.m_srcBox.Name = "m_srcBox";
		this.m_srcBox.Text = Res.getString(ResIDs.SOURCE_ITEM_TITLE_BORDER);
		// 
		// m_tgtBox
		// 
		this.m_tgtBox.Name = "m_tgtBox";
		this.m_tgtBox.Text = Res.getString(ResIDs.LINKED_TO_TARGER_TITLE_BORDER);

		// 
		// m_srcBox
		// 
		this.m_srcBox.Controls.Add(this.m_parentViewNameLabel);
		this.m_srcBox.Controls.Add(this.m_parentFolderNameLabel);
		this.m_srcBox.Controls.Add(this.m_parentTypeNameLabel);
		this.m_srcBox.Controls.Add(this.m_parentDescriptorLabel);

		this.m_srcBox.Controls.Add(this.m_srcViewLabel);
		this.m_srcBox.Controls.Add(this.m_srcFolderLabel);
		this.m_srcBox.Controls.Add(this.m_srcItemTypeLabel);
		this.m_srcBox.Controls.Add(this.m_srcItemLabel);
		this.m_srcBox.Controls.Add(this.m_srcVersionLabel);
		this.m_srcBox.Controls.Add(this.m_sourceInfo);
		this.m_srcBox.Controls.Add(this.m_floatSourceBtn);
		this.m_srcBox.Controls.Add(this.m_pinSourceBtn);

		// 
		// m_tgtBox
		// 

		this.m_tgtBox.Controls.Add(this.m_childViewNameLabel);
		this.m_tgtBox.Controls.Add(this.m_childFolderNameLabel);
		this.m_tgtBox.Controls.Add(this.m_childTypeNameLabel);
		this.m_tgtBox.Controls.Add(this.m_childDescriptorLabel);

		this.m_tgtBox.Controls.Add(this.m_tgtViewLabel);
		this.m_tgtBox.Controls.Add(this.m_tgtFolderLabel);
		this.m_tgtBox.Controls.Add(this.m_tgtItemTypeLabel);
		this.m_tgtBox.Controls.Add(this.m_tgtItemLabel);
		this.m_tgtBox.Controls.Add(this.m_tgtVersionLabel);
		this.m_tgtBox.Controls.Add(this.m_targetInfo);
		this.m_tgtBox.Controls.Add(this.m_floatTargetBtn);
		this.m_tgtBox.Controls.Add(this.m_pinTargetBtn);

		// 
		// LinkPropertiesComponent
		// 
		this.Controls.Add(this.m_createdByLabel);
		this.Controls.Add(this.m_createdTimeLabel);

		this.Controls.Add(this.m_commentLabel);
		this.Controls.Add(this.m_comment);
		this.Controls.Add(this.m_srcBox);
		this.Controls.Add(this.m_tgtBox);
		this.Name = "LinkPropertiesComponent";
		this.Size = new System.Drawing.Size(400, 430);
		this.m_srcBox.ResumeLayout(false);
		this.m_tgtBox.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
}
