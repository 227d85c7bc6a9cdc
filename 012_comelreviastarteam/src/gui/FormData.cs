namespace com.elrevia.starteam.gui
{

using System;
using System.Windows.Forms;

/// <summary>
/// What FormLayout keeps for one child: its four edge rules, a fixed width and height (-1: the
/// control's own size) and the sizes and edges solved in the current pass.
/// </summary>
public class FormData
{
    public const int SIDE_LEFT = 0;
    public const int SIDE_RIGHT = 1;
    public const int SIDE_TOP = 2;
    public const int SIDE_BOTTOM = 3;

    public int width = -1;
    public int height = -1;
    public FormAttachment left, right, top, bottom;

    /// <summary>
    /// Each getter returns its cached side once one is stored, so these must be reset before a pass
    /// with other sizes.
    /// </summary>
    public int cacheWidth = -1, cacheHeight = -1;
    public FormAttachment cacheLeft, cacheRight, cacheTop, cacheBottom;
    /// <summary>
    /// True while one of this control's sides is being solved, so a loop of rules leading back here
    /// ends instead of recursing forever.
    /// </summary>
    private bool isVisited;
    private FormLayout m_layout;

    public virtual void setFormLayout(FormLayout layout)
    {
        m_layout = layout;
    }

    public static int parseSide(String side)
    {
        // Case and surrounding spaces are ignored; an unknown side throws.
        switch (side.ToLower().Trim())
        {
            case "left": return SIDE_LEFT;
            case "right": return SIDE_RIGHT;
            case "top": return SIDE_TOP;
            case "bottom": return SIDE_BOTTOM;
            default: throw new java.lang.RuntimeException("invalid side: " + side);
        }
    }

    public virtual void attach(int side, FormAttachment attachment)
    {
        switch (side)
        {
            case SIDE_LEFT: left = attachment; break;
            case SIDE_RIGHT: right = attachment; break;
            case SIDE_TOP: top = attachment; break;
            // Any value other than the first three sets the bottom side.
            default: bottom = attachment; break;
        }
    }

    /// <summary>
    /// The rules of the control an attachment names, or null when it names none or another
    /// container's child.
    /// </summary>
    private FormData dataOf(FormAttachment attachment)
    {
        Control c = attachment.control;
        // In that case the attachment is used as it stands: its share of the container plus
        // offset. For a control rule that is just the offset over 0/100.
        if (c == null || c.IsDisposed || m_layout == null)
            return null;
        return m_layout.getLayoutData(c);
    }

    public virtual FormAttachment getLeftAttachment(int spacing)
    {
        if (cacheLeft != null) return cacheLeft;
        // Reached again while its own side is being solved: the loop is cut with the fixed
        // position 0/100 plus cacheWidth.
        if (isVisited) return cacheLeft = new FormAttachment(0, cacheWidth);
        if (left == null)
        {
            // With no rule at all, the left edge sits at the container's left.
            if (right == null) return cacheLeft = new FormAttachment(0, 0);
            // With only a right rule, left is right minus width: 100/100-6 with width 80 gives
            // 100/100-86.
            return cacheLeft = getRightAttachment(spacing).minus(cacheWidth);
        }
        FormData leftData = dataOf(left);
        if (leftData == null) return cacheLeft = left;
        // Marked before asking the other control, which may lead back here.
        isVisited = true;
        FormAttachment leftAttachment = leftData.getLeftAttachment(spacing);
        switch (left.alignment)
        {
            case FormAttachment.LEFT:
                cacheLeft = leftAttachment.plus(left.offset);
                break;
            // Centres this control on the other by adding half the width difference to the other's
            // left. A control spanning 10 to 110 with cacheWidth 40 gives 40.
            case FormAttachment.CENTER:
            {
                FormAttachment rightAttachment = leftData.getRightAttachment(spacing);
                FormAttachment leftAttachmentWidth = rightAttachment.minus(leftAttachment);
                cacheLeft = leftAttachment.plus(leftAttachmentWidth.minus(cacheWidth).divide(2));
                break;
            }
            // Any other alignment places this control after the other's right edge, plus offset
            // and spacing.
            default:
            {
                FormAttachment rightAttachment = leftData.getRightAttachment(spacing);
                cacheLeft = rightAttachment.plus(left.offset + spacing);
                break;
            }
        }
        // Cleared because the flag is shared by all four sides, which must still solve normally.
        isVisited = false;
        return cacheLeft;
    }

    /// <summary>
    /// Mirror of getLeftAttachment for the right edge.
    /// </summary>
    public virtual FormAttachment getRightAttachment(int spacing)
    {
        if (cacheRight != null) return cacheRight;
        if (isVisited) return cacheRight = new FormAttachment(0, cacheWidth);
        if (right == null)
        {
            // With no rule on either side, the right edge sits at cacheWidth from the container's
            // left.
            if (left == null) return cacheRight = new FormAttachment(0, cacheWidth);
            return cacheRight = getLeftAttachment(spacing).plus(cacheWidth);
        }
        FormData rightData = dataOf(right);
        if (rightData == null) return cacheRight = right;
        isVisited = true;
        FormAttachment rightAttachment = rightData.getRightAttachment(spacing);
        switch (right.alignment)
        {
            case FormAttachment.RIGHT:
                cacheRight = rightAttachment.plus(right.offset);
                break;
            case FormAttachment.CENTER:
            {
                FormAttachment leftAttachment = rightData.getLeftAttachment(spacing);
                FormAttachment rightAttachmentWidth = rightAttachment.minus(leftAttachment);
                cacheRight = rightAttachment.minus(rightAttachmentWidth.minus(cacheWidth).divide(2));
                break;
            }
            default:
            {
                FormAttachment leftAttachment = rightData.getLeftAttachment(spacing);
                // Any other alignment ends this control at the other's left edge less spacing. The
                // offset is added as it is, so a gap is a negative offset such as "label.left-6".
                cacheRight = leftAttachment.plus(right.offset - spacing);
                break;
            }
        }
        isVisited = false;
        return cacheRight;
    }

    /// <summary>
    /// Same rules as the horizontal sides, on the vertical axis with cacheHeight.
    /// </summary>
    public virtual FormAttachment getTopAttachment(int spacing)
    {
        if (cacheTop != null) return cacheTop;
        if (isVisited) return cacheTop = new FormAttachment(0, cacheHeight);
        if (top == null)
        {
            if (bottom == null) return cacheTop = new FormAttachment(0, 0);
            return cacheTop = getBottomAttachment(spacing).minus(cacheHeight);
        }
        FormData topData = dataOf(top);
        if (topData == null) return cacheTop = top;
        isVisited = true;
        FormAttachment topAttachment = topData.getTopAttachment(spacing);
        switch (top.alignment)
        {
            case FormAttachment.TOP:
                cacheTop = topAttachment.plus(top.offset);
                break;
            case FormAttachment.CENTER:
            {
                FormAttachment bottomAttachment = topData.getBottomAttachment(spacing);
                FormAttachment topHeight = bottomAttachment.minus(topAttachment);
                cacheTop = topAttachment.plus(topHeight.minus(cacheHeight).divide(2));
                break;
            }
            default:
            {
                FormAttachment bottomAttachment = topData.getBottomAttachment(spacing);
                cacheTop = bottomAttachment.plus(top.offset + spacing);
                break;
            }
        }
        isVisited = false;
        return cacheTop;
    }

    /// <summary>
    /// Same rules as getRightAttachment, on the vertical axis.
    /// </summary>
    public virtual FormAttachment getBottomAttachment(int spacing)
    {
        if (cacheBottom != null) return cacheBottom;
        if (isVisited) return cacheBottom = new FormAttachment(0, cacheHeight);
        if (bottom == null)
        {
            if (top == null) return cacheBottom = new FormAttachment(0, cacheHeight);
            return cacheBottom = getTopAttachment(spacing).plus(cacheHeight);
        }
        FormData bottomData = dataOf(bottom);
        if (bottomData == null) return cacheBottom = bottom;
        isVisited = true;
        FormAttachment bottomAttachment = bottomData.getBottomAttachment(spacing);
        switch (bottom.alignment)
        {
            case FormAttachment.BOTTOM:
                cacheBottom = bottomAttachment.plus(bottom.offset);
                break;
            case FormAttachment.CENTER:
            {
                FormAttachment topAttachment = bottomData.getTopAttachment(spacing);
                FormAttachment bottomHeight = bottomAttachment.minus(topAttachment);
                cacheBottom = bottomAttachment.minus(bottomHeight.minus(cacheHeight).divide(2));
                break;
            }
            default:
            {
                FormAttachment topAttachment = bottomData.getTopAttachment(spacing);
                cacheBottom = topAttachment.plus(bottom.offset - spacing);
                break;
            }
        }
        isVisited = false;
        return cacheBottom;
    }
}
}
