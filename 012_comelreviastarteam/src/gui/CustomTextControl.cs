/*
 * Edits one item property as plain text in a TextBox, optionally multi-line. setControlValue binds
 * the property named by m_propertyName, fills in its display value and, on the initial load, caps
 * the length and hooks focus loss; leaving the box then sends the current text to the workflow
 * listener as the property's new value. Text can also be read back as a number through a shared
 * NumberFormat after a custom trim.
 */
namespace com.elrevia.starteam.gui
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using java.text;

	using com.quavavio.starteam;
	using com.elrevia.starteam.gui.model;

	public partial class CustomTextControl : CustomControl
	{

	  private const string EMPTY = "";

	  /// <summary>
	  /// Locale-default format held by this instance; parsing locks it because the integer-only
	  /// flag is set on it right before each parse.
	  /// </summary>
	  private NumberFormat m_format;
	  private bool m_multiLine;
	  private string m_initText;
	  private com.quavavio.starteam.Property m_currentProp;

	  public CustomTextControl( bool multiLine )
		{
		  m_format = NumberFormat.getInstance();
		  m_multiLine = false;
		  m_initText = EMPTY;
		  m_currentProp = null;


		  m_multiLine = multiLine;
		  setControl( new System.Windows.Forms.TextBox() );

		  // Multi-line settings are applied only here; setMultiLineAtt later changes the flag but
		  // not the TextBox.
		  if ( m_multiLine )
			{

			  TextBox tb = ( TextBox ) getControl();
			  tb.Multiline = true;
			  tb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			  tb.AcceptsReturn = true;
			  tb.AcceptsTab = false;
			  tb.WordWrap = true;

			}


		}

	  public override void updateControlValue( 	com.quavavio.starteam.Item it, object val )
		{
		  // A null value leaves the current text untouched.
		  if( isPropertyControl() && val != null)
			{
			  TextBox tf = ( TextBox ) getControl();
			  tf.Text = val.ToString();
			}

		}

	  public override void setControlValue( 	com.quavavio.starteam.Item it,
			bool init )
		{

		  TextBox tf = ( TextBox ) getControl();

		  if( isPropertyControl() )
			{
			 com.quavavio.starteam.Property prop = it.getType().propertyForName(this.m_propertyName);
			 m_currentProp = prop;
			if ( prop != null )
				{
				  // MaxLength and the focus handler are set only on the initial load, so later
				  // refreshes do not attach the handler a second time.
				  if ( init == true)
					{
					  tf.MaxLength = prop.getMaxLength();
					  tf.LostFocus += new System.EventHandler(focus_Lost);

					}
				  String display = com.elrevia.starteam.gui.model.SDKDisplayNames.getDisplayValue((TypedResource)it,  prop.getName());
				  tf.Text = display;
				  if (init == true)
					m_initText = 	display;

				}

			}


		}

	  public override void setTextAlignAtt( object value )
		{
		  System.String justify = value.ToString();
		  if ( justify != null )
			{
			  if ( justify.Equals( "Right"  ) )
				{
				  ( ( TextBox ) getControl() ).TextAlign = HorizontalAlignment.Right;
				}
			  else if ( justify.Equals( "Center" ) )
				{
				  ( ( TextBox ) getControl() ).TextAlign = HorizontalAlignment.Center ;
				}
			  else
				{
				  ( ( TextBox ) getControl() ).TextAlign = HorizontalAlignment.Left;
				}

			}

		}

	  public override void setMultiLineAtt( bool value )
		{
		  m_multiLine = value;
		}

	  public virtual void focus_Lost( Object sender, System.EventArgs ea )
		{
		  // Both the listener and a property resolved by setControlValue are needed; otherwise
		  // losing focus sends nothing.
		  if( m_workflowListener != null && m_currentProp != null)
			{
			  String value = ((TextBox) getControl()).Text;
			  m_workflowListener.propertyChanged( m_currentProp, value );
			}

		}


	  public override void enableUI( bool enabled )
		{
		  // Disabling makes the box read-only in addition to whatever the base class does.
		  bool notenabled = enabled == true ? false : true;
		  base.enableUI(enabled);
		  ((TextBox) getControl()).ReadOnly = notenabled ;
		}

	  /// <summary>
	  /// Parses the trimmed text of the control with a java NumberFormat.
	  /// </summary>
	  /// <returns> the double value
	  /// may throw an java.text.ParseException, which can be handled by applicaiton
	  /// </returns>
	  private java.lang.Double getDoubleValueImpl()
		{
		  String text = getSourceText();
		  String source = text;
		  ParsePosition parsePosition = new ParsePosition( 0 );
		  java.lang.Number number = null;
		  lock(m_format)
			{
			  m_format.setParseIntegerOnly(false);
			  number = m_format.parse( source, parsePosition );
			}

		  // A partial parse is rejected: with text "12abc" the format stops at index 2, not 5, so
		  // a ParseException carrying position 2 is thrown.
		  if ( parsePosition.getIndex() != source.Length )
			{
			  throw new ParseException(
					"Did not consume all input: " + parsePosition.getIndex(),
					parsePosition.getIndex() );
			}

		  return new java.lang.Double( number.doubleValue() );
		}

	  private String getSourceText()
		{
		  return trim(((TextBox)getControl()).Text);
		}

	  /// <summary>
	  /// Trim leading and trailing whitespace from te specified string.
	  /// </summary>
	  /// <param name="source "> source
	  /// </param>
	  /// <returns> trimmedString
	  /// </returns>
	  public static string trim( string source )
		{

		  // Walks inward from both ends: for "  ab " st becomes 2 and len 4, giving Substring(2,
		  // 2) = "ab"; all-whitespace input yields an empty string, and input with nothing to trim
		  // is returned as the same instance.
		  int len = source.Length, st = 0, off = 0;
		  // start index
		  // count
		  // offset
		  char[] val = source.ToCharArray();

		  while ((st < len) && shouldTrim(val[off + st]))
				st++;

		  while ((st < len) && shouldTrim(val[off + len - 1]))
				len--;

		  return ((st > 0) || (len < source.Length) ) ? source.Substring( st, len - st ) : source;
		}

	  /// <summary>
	  /// Determines if a character is whitespace that should be trimmed.
	  /// </summary>
	  /// <param name="ch "> the character
	  /// </param>
	  /// <returns> returns true if the character is at or below '0x20', or is '0xa0'
	  /// </returns>
	  private static bool shouldTrim( char ch )
		{

		  return (ch <= ' ' || ch == 0xa0) ? true : false;
		}
	}
}
