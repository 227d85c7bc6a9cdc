namespace com.elrevia.starteam.gui
{

using System;
using System.Windows.Forms;

/// <summary>
/// One edge rule of FormLayout: a share (numerator/denominator) of the container plus an offset,
/// or an edge of another control (with its alignment) plus an offset.
/// </summary>
public class FormAttachment
{
    public const int DEFAULT = -1;
    public const int TOP = 128;
    public const int BOTTOM = 1024;
    public const int LEFT = 16384;
    public const int RIGHT = 131072;
    public const int CENTER = 16777216;

    public int numerator;
    /// <summary>
    /// With the default denominator the numerator is a percentage: 50 means halfway across the
    /// container.
    /// </summary>
    public int denominator = 100;
    public int offset;
    public Control control;
    public int alignment;

    public FormAttachment()
    {
    }

    public FormAttachment(int numerator) : this(numerator, 100, 0)
    {
    }

    public FormAttachment(int numerator, int offset) : this(numerator, 100, offset)
    {
    }

    public FormAttachment(int numerator, int denominator, int offset)
    {
        // solveX divides by the denominator, so zero is refused here.
        if (denominator == 0)
            throw new java.lang.IllegalArgumentException("denominator is zero");
        this.numerator = numerator;
        this.denominator = denominator;
        this.offset = offset;
    }

    public FormAttachment(Control control, int offset, int alignment)
    {
        this.control = control;
        this.offset = offset;
        this.alignment = alignment;
    }

    /// <summary>
    /// The alignment a rule's right side names: "left", "right", "top", "bottom" or "center";
    /// anything else means the edge next to the attached side.
    /// </summary>
    public static int parseConstraint(String pos)
    {
        // Names are matched exactly, so "Left" falls to DEFAULT.
        switch (pos)
        {
            case "left": return LEFT;
            case "right": return RIGHT;
            case "top": return TOP;
            case "bottom": return BOTTOM;
            case "center": return CENTER;
            default: return DEFAULT;
        }
    }

    public virtual FormAttachment divide(int value)
    {
        // The share is halved by doubling the denominator, and the offset is divided with
        // truncation: 50/100+7 divided by 2 gives 50/200+3.
        return new FormAttachment(numerator, denominator * value, offset / value);
    }

    /// <summary>
    /// Euclid on absolute values, so the result is never negative and the signs stay on the reduced
    /// fraction.
    /// </summary>
    private static int gcd(int m, int n)
    {
        int temp;
        m = Math.Abs(m);
        n = Math.Abs(n);
        if (m < n)
        {
            temp = m;
            m = n;
            n = temp;
        }
        while (n != 0)
        {
            temp = m;
            m = n;
            n = temp % n;
        }
        return m;
    }

    public virtual FormAttachment minus(FormAttachment attachment)
    {
        FormAttachment solution = new FormAttachment();
        // Fractions are subtracted over a common denominator and reduced: 1/2 - 1/4 = 2/8 = 1/4.
        // Offsets subtract separately.
        solution.numerator = numerator * attachment.denominator - denominator * attachment.numerator;
        solution.denominator = denominator * attachment.denominator;
        int g = gcd(solution.denominator, solution.numerator);
        solution.numerator = solution.numerator / g;
        solution.denominator = solution.denominator / g;
        solution.offset = offset - attachment.offset;
        return solution;
    }

    public virtual FormAttachment minus(int value)
    {
        return new FormAttachment(numerator, denominator, offset - value);
    }

    public virtual FormAttachment plus(FormAttachment attachment)
    {
        FormAttachment solution = new FormAttachment();
        solution.numerator = numerator * attachment.denominator + denominator * attachment.numerator;
        solution.denominator = denominator * attachment.denominator;
        int g = gcd(solution.denominator, solution.numerator);
        solution.numerator = solution.numerator / g;
        solution.denominator = solution.denominator / g;
        solution.offset = offset + attachment.offset;
        return solution;
    }

    public virtual FormAttachment plus(int value)
    {
        return new FormAttachment(numerator, denominator, offset + value);
    }

    public virtual int solveX(int value)
    {
        // Position for a container size; the fraction is truncated before the offset is added:
        // 50/100 of 301 plus 6 is 156.
        return ((numerator * value) / denominator) + offset;
    }

    public virtual int solveY(int value)
    {
        // Inverse of solveX, giving the container size for a position; it needs a nonzero
        // numerator. 156 with 50/100+6 gives 300.
        return (value - offset) * denominator / numerator;
    }
}
}
