using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>The actions DoKey performs on a control grid.</summary>
	public enum TDBCtrlGridKey
	{
		gkNull, gkEditMode, gkPriorTab, gkNextTab, gkLeft, gkRight, gkUp, gkDown, gkScrollUp, gkScrollDown, gkPageUp, gkPageDown,
		gkHome, gkEnd, gkInsert, gkAppend, gkDelete, gkCancel
	}

	/// <summary>The direction in which a control grid lays out and scrolls its panels.</summary>
	public enum TDBCtrlGridOrientation { goVertical, goHorizontal }

	/// <summary>The border drawn around each panel of a control grid.</summary>
	public enum TDBCtrlGridBorder { gbNone, gbRaised }

	/// <summary>Lets the application paint on the panel of record Index.</summary>
	public delegate void TPaintPanelEvent(TDBCtrlGrid DBCtrlGrid, int Index);

	/// <summary>Marks TDBCtrlPanel's constructor as the grid's own.</summary>
	internal struct GridPanelMarker
	{
	}

	/// <summary>
	/// The panel of a control grid: the one live window holding the grid's controls. It is
	/// placed on the active record's slot and painted into the other slots.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DBCGrids")]
	public class TDBCtrlPanel : TWinControl
	{
		internal TDBCtrlGrid FDBCtrlGrid;

		internal TDBCtrlPanel(TDBCtrlGrid DBCtrlGrid, GridPanelMarker Reserved) : base(DBCtrlGrid)
		{
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents
				| TControlStyle.csDoubleClicks | TControlStyle.csOpaque | TControlStyle.csReplicatable;
			FDBCtrlGrid = DBCtrlGrid;
			Parent = DBCtrlGrid;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.Style |= Windows.WS_CLIPCHILDREN;
			// The panel is repainted as a whole by the grid, so resizing redraws nothing.
			Params.WindowClass.style &= ~(uint)(Windows.CS_VREDRAW | Windows.CS_HREDRAW);
		}

		/// <summary>Paints the panel's background for the active record, as the grid draws it.</summary>
		protected internal override void PaintWindow(uint DC)
		{
			TRect R = ClientRect;
			FDBCtrlGrid.DrawPanelBackground(DC, R, true, FDBCtrlGrid.Focused() && FDBCtrlGrid.FShowFocus);
			FDBCtrlGrid.PaintPanel(FDBCtrlGrid.FPanelIndex);
		}

		/// <summary>The grid's controls are streamed by the grid, not by the panel.</summary>
		public override void GetChildren(TGetChildProc Proc, Component Root)
		{
		}
	}
}
