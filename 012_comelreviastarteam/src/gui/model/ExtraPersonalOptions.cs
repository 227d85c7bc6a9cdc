/*
 * Holds the keys of personal option settings and stores the positions of the visual diff and text
 * edit windows. The constants are option keys made of a component name, two colons and a setting
 * name, with window-state keys nested under the application shell. The window methods pair up by a
 * fixed name, VisDiff or TextEdit, and go through saveWindowPosition and getWindowPosition, so a
 * save and a later get must use the same name.
 */
using System;
using com.elrevia.starteam.gui.util;

namespace com.elrevia.starteam.gui.model 
{
	public partial class ExtraPersonalOptions
	{

		public const System.String FILE_PERFORM_CHECKIN_EOL_CONVERSION = "File Component::Perform Check-in EOL Conversion";
		public const System.String CHANGE_LOCK_ITEM_ON_EDIT = "Change Component::Lock Item On Edit";
		public const System.String CHANGE_CLEAR_ITEM_LOCK_AFTER_EDIT = "Change Component::Clear Item Lock After Edit";
		public const System.String TASK_LOCK_ITEM_ON_EDIT = "Task Component::Lock Item On Edit";
		public const System.String TASK_CLEAR_ITEM_LOCK_AFTER_EDIT = "Task Component::Clear Item Lock After Edit";
		public const System.String TOPIC_LOCK_ITEM_ON_EDIT = "Topic Component::Lock Item On Edit";
		public const System.String TOPIC_CLEAR_ITEM_LOCK_AFTER_EDIT = "Topic Component::Clear Item Lock After Edit";
		public const System.String LAUNCH_CMD_KEY = "File Component::LaunchCommand";

		public const System.String OPTION_LNF_CLASS = "Workspace::JavaLNFClass";
		public const System.String OPTION_FONT_ADJUST = "Workspace::FontAdjust";

		/// <summary>
		/// Window state entries use backslashes to nest under the application window's state,
		/// unlike the flat component keys.
		/// </summary>
		public const System.String WINDOW_TOP = "UIShell::Application\\Window State\\Top";
		public const System.String WINDOW_BOTTOM = "UIShell::Application\\Window State\\Bottom";
		public const System.String WINDOW_LEFT = "UIShell::Application\\Window State\\Left";
		public const System.String WINDOW_RIGHT = "UIShell::Application\\Window State\\Right";
		public const System.String WINDOW_SHOW = "UIShell::Application\\Window State\\Show";

		// The following options are for the Requirements component
		public const System.String REQ_CHECK_NEW_ITEM_ACTIVATED = "Requirement Component::Check New Item Activated";
		public const System.String REQ_CHECK_NEW_ITEM_INTERVAL = "Requirement Component::Check New Item Interval";
		public const System.String REQ_READ_ON_SELECT_CHANGE_ACTIVATED = "Requirement Component::Read On Select Change Activated";
		public const System.String REQ_SELECTED_ITEM_TIMER_ACTIVATED = "Requirement Component::Selected Item Timer Activated";
		public const System.String REQ_SELECTED_ITEM_TIMER_INTERVAL = "Requirement Component::Selected Item Timer Interval";
		public const System.String REQ_LOCK_ITEM_ON_EDIT = "Requirement Component::Lock Item On Edit";
		public const System.String REQ_CLEAR_ITEM_LOCK_AFTER_EDIT = "Requirement Component::Clear Item Lock After Edit";

		public ExtraPersonalOptions()
		{
		}

		/// <summary>
		/// The four compare-window keys share one prefix per item type and differ only in their
		/// last segment.
		/// </summary>
		private static System.String getComparePropsTopKey(com.quavavio.starteam.Type t)
		{
			return ExtraPersonalOptions.getComparePropsCommonKey(t) + "Top";
		}

		private static System.String getComparePropsLeftKey(com.quavavio.starteam.Type t)
		{
			return ExtraPersonalOptions.getComparePropsCommonKey(t) + "Left";
		}

		private static System.String getComparePropsWidthKey(com.quavavio.starteam.Type t)
		{
			return ExtraPersonalOptions.getComparePropsCommonKey(t) + "Width";
		}

		private static System.String getComparePropsHeightKey(com.quavavio.starteam.Type t)
		{
			return ExtraPersonalOptions.getComparePropsCommonKey(t) + "Height";
		}

		/// <summary>
		/// Keys compare-window settings by the type's numeric class ID. For a class ID of 7 the
		/// prefix is Item UI Service::Class 7\Compare\, so the top key ends in \Compare\Top.
		/// </summary>
		private static System.String getComparePropsCommonKey(com.quavavio.starteam.Type t)
		{
			return "Item UI Service::Class " + System.Convert.ToString(t.getClassID()) + "\\Compare\\";
		}

		public static void  saveDiffWindowPosition(java.awt.Rectangle rect)
		{
			ExtraPersonalOptions.saveWindowPosition("VisDiff", rect);
		}

		public static java.awt.Rectangle getTextEditWindowPosition()
		{
			// Rectangle arguments are x, y, width and height, so the fallback is an 800 by 600
			// window at (200, 200); the diff window uses the same fallback.
			return ExtraPersonalOptions.getWindowPosition("TextEdit", new java.awt.Rectangle(200, 200, 800, 600));
		}

		public static void  saveTextEditWindowPosition(java.awt.Rectangle rect)
		{
			ExtraPersonalOptions.saveWindowPosition("TextEdit", rect);
		}

		public static java.awt.Rectangle getDiffWindowPosition()
		{
			return ExtraPersonalOptions.getWindowPosition("VisDiff", new java.awt.Rectangle(200, 200, 800, 600));
		}
	}
}
