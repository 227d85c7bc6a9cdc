namespace com.elrevia.starteam.gui
{

using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Lays out the children of one container from text rules. Each rule ties an edge to a share of the
/// container or to another control's edge, plus an offset.
/// </summary>
public class FormLayout
{

    public int marginWidth;
    public int marginHeight;
    public int spacing;
    /// <summary>
    /// Keyed by child control. It is cleared whenever the container or the constraint text changes,
    /// so rule data never outlives a reset.
    /// </summary>
    private Hashtable m_controlData;
    /// <summary>
    /// Maps each direct child's Name to the control. Only direct children of the current container
    /// can be named in a rule.
    /// </summary>
    private Hashtable m_nameMap;
    private Control m_control;
    private String m_constraints;

    public FormLayout()
    {
      marginWidth = 0;
      marginHeight = 0;
      spacing = 0;
      m_controlData = new Hashtable();
      m_nameMap = new Hashtable();
      m_control = null;
      m_constraints = null;
    }

    public virtual void setMargin(int margin)
    {
      marginWidth = margin;
      marginHeight = margin;
    }

    /**
     * Answer the height of the client area (as in computeSize) of the
     * argument, according to the argument's FormAttachments.
     *
     * NOTE: This method can only be called when the argument's
     * FormAttachments are consistent with respect to the ones
     * around it (that is, there is a total order)
     */
    public virtual int computeHeight(FormData data)
    {
      FormAttachment top = data.getTopAttachment(spacing);
      FormAttachment bottom = data.getBottomAttachment(spacing);

      FormAttachment dif = bottom.minus(top);
      if (dif.numerator == 0)
      {
        if (bottom.numerator == 0)
          return bottom.offset;
        if (bottom.numerator == bottom.denominator)
          return -top.offset;
        // Only the bottom edge is a share here, and its offset is not positive. The height comes
        // from the top offset scaled by top.denominator / bottom.numerator.
        if (bottom.offset <= 0)
          return (-top.offset) * top.denominator / bottom.numerator;
        // Bottom is a share strictly between 0 and 1 with a positive offset. Solve for the whole
        // so that offset fits in the remainder. Example: 50/100 with offset 20 gives 100*20/50 =
        // 40.
        int h = bottom.denominator - bottom.numerator;

        return (bottom.denominator * bottom.offset) / h;
      }

      return dif.solveY(data.cacheHeight);
    }

    /**
     * Computes the size of each child without moving it and answers
     * the minimum size of the form, including the margins.
     *
     * @return a point whose x is the minimum width of the form,
     * and whose y is the minimum height of the form.
     */
    public virtual Point computeSize(Control composite, int wHint, int hHint, bool flushCache)
    {
      // Zero width and height here are the starting maxima for the measuring pass, not a real
      // client area, and nothing is moved.
      Point size = layout(composite, false, 0, 0, 0, 0, flushCache);
      size.X += marginWidth * 2;
      size.Y += marginHeight * 2;
      return size;
    }

    /**
     * Answer the size of the argument. This consists of asking the FormData
     * to compute the preferred size ofthe argument, and computing the preferred
     * size of the rest of the argument
     */
    public virtual Size computeSize(Control control, bool flushCache)
    {
      FormData data = getLayoutData(control);
      if (data == null)
      {
        // A child with no rule still gets a FormData, so later passes can read its cached size
        // without a null check.
        setLayoutData(control, data = new FormData());
        data.setFormLayout(this);
      }
      return getPreferredSize(control, data.width, data.height, flushCache);
    }

    /**
     * Answer the width of the client area (as in computeSize) of the
     * argument, according to the argument's FormAttachments.
     *
     * NOTE: This method can only be called when the argument's
     * FormAttachments are consistent with respect to the ones
     * around it (that is, there is a total order)
     */
    public virtual int computeWidth(FormData data)
    {
      FormAttachment left = data.getLeftAttachment(spacing);
      FormAttachment right = data.getRightAttachment(spacing);

      FormAttachment dif = right.minus(left);
      if (dif.numerator == 0)
      {
        if (right.numerator == 0)
          return right.offset;
        if (right.numerator == right.denominator)
          return -left.offset;
        // Divides by left.numerator, while computeHeight uses top.offset * top.denominator /
        // bottom.numerator. Keep both in mind when changing either one.
        if (right.offset <= 0)
          return (-left.offset * left.denominator) / left.numerator;
        int w = right.denominator - right.numerator;
        return (right.denominator * right.offset) / w;
      }

      // The attachments must have a total order: no cycle between controls. Otherwise solving a
      // share can recurse through the other controls' attachments.
      return dif.solveY(data.cacheWidth);
    }

    public virtual void performLayout()
    {
      // Nothing to lay out until setControl has run. OnLayout calls setControl first.
      if (m_control == null)
        return;
      layout(m_control, true);
    }

    private void layout(Control composite, bool flushCache)
    {
      Point clientLocation = new Point(0, 0);
      System.Drawing.Size clientSize = composite.ClientSize;

      int x = clientLocation.X + marginWidth;
      int y = clientLocation.Y + marginHeight;
      // Clamped at zero so that margins larger than the client area never yield a negative size.
      int width = Math.Max(0, clientSize.Width - (2 * marginWidth));
      int height = Math.Max(0, clientSize.Height - (2 * marginHeight));
      layout(composite, true, x, y, width, height, flushCache);
    }

    public virtual Point getPreferredSize(Control composite)
    {
      Point clientLocation = new Point(0, 0);
      Size clientSize = composite.ClientSize;

      int x = clientLocation.X + marginWidth;
      int y = clientLocation.Y + marginHeight;
      int width = Math.Max(0, clientSize.Width - (2 * marginWidth));
      int height = Math.Max(0, clientSize.Height - (2 * marginHeight));
      // The computed width and height are discarded. Passing 0, 0 makes the result the largest
      // size any child needs, not the current client size.
      return layout(composite, false, x, y, 0, 0, true);
    }

    /**
     * Loops through all children of the argument, asks FormData for
     * computeSize on each child and caches the result.
     * Sets the origin and size of each child according to their FormAttachments
     * and the size of the argument if the move argument is true, otherwise just
     * computes the size needed by the children.
     *
     * @return a point whose x is the width of the argument (or maximum width
     * of each child if move is false), and whose y is the height of the
     * argument (or maximum height of each child if move is false).
     */
    private Point layout(Control composite, bool move, int x, int y, int width, int height, bool flushCache)
    {
      Control.ControlCollection children = composite.Controls;

      // Initialize the size of each child, and then compute a min
      // width and height with all children that have their
      // FormAttachments satisfied
      IEnumerator iterator = children.GetEnumerator();
      Control control;
      while (iterator.MoveNext())
      {
        control = (Control)iterator.Current;
        // First pass: cache every child's own size, and clear the edge caches, before any
        // attachments are solved. Attachments to another control read that control's cache, so all
        // of them must be filled first.
        System.Drawing.Size cSize = computeSize(control, flushCache);
        FormData data = getLayoutData(control);
        data.cacheWidth = cSize.Width;
        data.cacheHeight = cSize.Height;
        data.cacheLeft = data.cacheRight = data.cacheTop = data.cacheBottom = null;
      }
      Rectangle[] rects = null;
      int index = 0;
      iterator.Reset();
      while (iterator.MoveNext())
      {
        control = (Control)iterator.Current;
        FormData data = getLayoutData(control);
        if (move)
        {
          int cx = data.getLeftAttachment(spacing).solveX(width);
          int cy = data.getTopAttachment(spacing).solveX(height);
          int cw = data.getRightAttachment(spacing).solveX(width);
          int ch = data.getBottomAttachment(spacing).solveX(height);

          // Bounds are collected first and applied only after every child is solved. Moving a
          // child mid-pass would change sizes that later children still read.
          if (rects == null)
            rects = new Rectangle[composite.Controls.Count];

          rects[index] = new Rectangle(x + cx, y + cy, cw - cx, ch - cy);
        }
        else
        {
          width = Math.Max(computeWidth(data), width);
          height = Math.Max(computeHeight(data), height);
        }
        index++;
      }
      iterator.Reset();
      while (iterator.MoveNext())
      {
        control = (Control)iterator.Current;
        FormData data = getLayoutData(control);
        // Caches are zeroed so the next layout cannot see stale sizes, for example from a control
        // removed in between.
        data.cacheWidth = 0;
        data.cacheHeight = 0;
        data.cacheLeft = data.cacheRight = data.cacheTop = data.cacheBottom = null;
      }

      if (move)
      {
        index = 0;
        iterator.Reset();

        while (iterator.MoveNext())
        {
            control = (Control)iterator.Current;
            LayoutEngine.keepOwnSize(control);
            control.Bounds = rects[index];
            index++;
        }
      }

      return new Point(width, height);
    }

    /**
     * Answer the FormData for the argument.  DANGER: modifying this gridData will alter
     * the layout as this answers the FormData not a copy of it.
     */
    public virtual FormData getLayoutData(Object control)
    {
      return (FormData)m_controlData[control];
    }

    private void setLayoutData(Object control, FormData data)
    {
      m_controlData[control] = data;
    }

    /**
     * Answer the preferred size, subject to optional width and
     * height hints, of the control.  This should really be
     * part of Control.
     */
    public virtual Size getPreferredSize(Control control, int wHint, int hHint, bool flushCache)
    {
      // -1 in either hint means "use the control's own preferred size" for that axis only. Any
      // other value is returned unchanged.
      if (wHint == -1 || hHint == -1)
      {
        Size last = UIUtils.getPreferredSize(control);
        int width = wHint, height = hHint;
        if (wHint == -1) width = last.Width;
        if (hHint == -1) height = last.Height;
        return new Size(width, height);
      }

      return new Size(wHint, hHint);
    }

    private void reset(Control root, String constraints)
    {
      m_control = root;
      m_constraints = constraints;
      m_controlData.Clear();
      m_nameMap.Clear();

      if (root != null)
      {
        // Names are captured at reset time. Children added or renamed later are not found until
        // setControl or setConstraints runs again.
        foreach (Control c in root.Controls)
        {
          // With duplicate Names, the later child overwrites the earlier one in the map.
          m_nameMap[c.Name] = c;
        }
      }

      // Rules are parsed only while a container is set. Constraints given before setControl are
      // kept and applied by the later reset.
      setConstraintData(constraints);
    }

    /*
     * Set the constraints for this layout.  The constraints are in the form:
     *    "name1.width=22,name1.top=name2.bottom,name1.left=form.left,name1.right=form.50%"
     */
    public virtual void setConstraints(String constraints)
    {
      reset(m_control, constraints);
    }

    public virtual void setControl(Control control)
    {
      reset(control, m_constraints);
    }

    private void setConstraintData(String constraints)
    {
      if (m_control == null)
        return;

      if (constraints == null)
        return; // no constraints, no-op

      // Split on ',' and '=' only, so a rule holds exactly one '=' and its left side exactly one
      // '.'. Otherwise it throws.
      String[] pieces = constraints.Split(',');
      foreach (String c in pieces)
      {
        String s = c.Trim();
        if (s.Length == 0)
          continue;
        String[] parts = s.Split('=');
        if (parts.Length != 2)
          throw new java.lang.RuntimeException("invalid constraint: " + s);
        String left = parts[0];
        String right = parts[1];
        String[] lefts = left.Split('.');
        if (lefts.Length != 2)
          throw new java.lang.RuntimeException("invalid constraint: " + s);

        String control = lefts[0].Trim();
        Control c1 = getControl(control);

        // A rule naming an unknown control is skipped silently unless CHECK_FOR_EXISTING_CONTROLS
        // is set.
        if (c1 != null)
        {
          FormData data = getLayoutData(c1);
          if (data == null)
          {
            data = new FormData();
            data.setFormLayout(this);
            setLayoutData(c1, data);
          }

          if (lefts[1].Equals("width"))
          {
            data.width = Int32.Parse(right);
          }
          else if (lefts[1].Equals("height"))
          {
            data.height = Int32.Parse(right);
          }
          else
          {
            FormAttachment attachment = null;
            int side = FormData.parseSide(lefts[1]);

            if (right.StartsWith("form."))
            {
              attachment = parseForm(right);
            }
            else
            {
              attachment = parseControl(right);
            }

            data.attach(side, attachment);
          }
        }
      }
    }

    private String[] parseSpec(String spec)
    {
      int dotIndex = spec.IndexOf('.');
      // The offset begins at the first '+' or, failing that, the first '-'. It keeps its sign, and
      // Int32.Parse accepts the leading '+'.
      int plusIndex = spec.IndexOf('+');
      if (plusIndex < 0)
        plusIndex = spec.IndexOf('-');

      if (dotIndex < 0)
        throw new java.lang.RuntimeException("Invalid constraint: " + spec);

      if (plusIndex < 0)
      {
        String[] ret = new String[2];
        ret[0] = spec.Substring(0, (dotIndex) - (0));
        ret[1] = spec.Substring(dotIndex + 1);
        return ret;
      }

      String[] returns = new String[3];
      returns[0] = spec.Substring(0, (dotIndex) - (0));
      returns[1] = spec.Substring(dotIndex + 1, (plusIndex) - (dotIndex + 1));
      returns[2] = spec.Substring(plusIndex);
      return returns;
    }

    private FormAttachment parseForm(String right)
    {
      String[] parsed = parseSpec(right);
      String pos = "";
      // With no offset part the offset is zero. "form.50%+5" gives 50/100 with offset 5.
      String os = "0";
      switch (parsed.Length)
      {
        case 2:
          pos = parsed[1];
          os = "0";
          break;
        case 3:
          pos = parsed[1];
          os = parsed[2];
          break;
        default:
          throw new java.lang.RuntimeException("invalid constraint: " + right);
      }

      int offset = Int32.Parse(os);
      pos = pos.ToLower().Trim();
      if (pos.Equals("top"))
        return new FormAttachment(0, 100, offset);
      if (pos.Equals("bottom"))
        return new FormAttachment(100, 100, offset);
      if (pos.Equals("left"))
        return new FormAttachment(0, 100, offset);
      if (pos.Equals("right"))
        return new FormAttachment(100, 100, offset);
      if (pos.EndsWith("%"))
      {
        int numerator = Int32.Parse(pos.Substring(0, (pos.Length - 1) - (0)));
        return new FormAttachment(numerator, 100, offset);
      }
      // if pos in ??/?? format
      if (pos.IndexOf("/") > 0)
      {
        String[] pieces = pos.Split('/');
        if (pieces.Length != 2)
          throw new java.lang.RuntimeException("invalid constraint: " + right);
        // the pieces are converted to ints to allow for verbose expressions like
        //    4/4, or 522/3330
        int numerator = Int32.Parse(pieces[0]);
        int denominator = Int32.Parse(pieces[1]);
        return new FormAttachment(numerator, denominator, offset);
      }
      throw new java.lang.RuntimeException("invalid constraint: " + right);
    }

    private FormAttachment parseControl(String right)
    {
      String[] parsed = parseSpec(right);
      String control = "";
      String pos = "";
      String os = "0";
      switch (parsed.Length)
      {
        case 2:
          control = parsed[0];
          pos = parsed[1];
          os = "0";
          break;
        case 3:
          control = parsed[0];
          pos = parsed[1];
          os = parsed[2];
          break;
        default:
          throw new java.lang.RuntimeException("invalid constraint: " + right);
      }

      Control c = getControl(control);
      if (c != null)
      {
        int offset = Int32.Parse(os);
        pos = pos.ToLower().Trim();
        int ret = FormAttachment.parseConstraint(pos);

        return new FormAttachment(c, offset, ret);
      }
      else
      {
        // An unknown target control yields a plain attachment, FormAttachment(0), instead of null,
        // so that later solving does not crash.
        return new FormAttachment(0); // non-NULL otherwise will crash at runtime
      }
    }

    private Control getControl(String name)
    {
      Control ret = (Control)m_nameMap[name];
      if (ret == null)
      {
        if (FormLayoutEngine.CHECK_FOR_EXISTING_CONTROLS)
          throw new java.lang.RuntimeException("Control not found: " + name);
        else
          Debug.debug("Control not found: " + name);
      }
      return ret;
    }
}
}
