/*
 * Shows a single item property as read-only text in a label. setControlValue looks up the property
 * named by m_propertyName on the item's type and shows its display value, recording it as the
 * baseline when init is true; updateControlValue instead formats a raw value passed in.
 * doUpdateOfValue reports a change only by comparing the label's current text with that baseline,
 * so this control never writes to the item.
 */
namespace com.elrevia.starteam.gui
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using com.quavavio.starteam;
	using com.elrevia.starteam.gui.model;

	public class CustomStaticControl : CustomControl
	{
	  private string m_initValue;

	  public CustomStaticControl()
		{
		  // Mnemonics are turned off below so an ampersand in a displayed value is shown as itself
		  // rather than underlining the next character.
		  setControl( new StarTeamLabel() );
		  ( ( System.Windows.Forms.Label ) getControl() ).UseMnemonic = false;
		  ( ( System.Windows.Forms.Label ) getControl() ).TextAlign =
				System.Drawing.ContentAlignment.MiddleLeft;
		}

	  public override void updateControlValue( 	Item it, object val )
		{
		  if( isPropertyControl() )
			{

			  Property prop = it.getType().propertyForName(m_propertyName);
			  if (prop != null)
				{
				  string display = SDKDisplayNames.getObjectDisplay(val, prop);
				  if (display != null)
					((StarTeamLabel)getControl()).setLabelText(display);
				}

			}

		}


	  public override void setControlValue( Item it,
			bool init )
		{
		  if( isPropertyControl() )
			{

			  Property prop = it.getType().propertyForName(m_propertyName);
			  if (prop != null)
				{
				  string display = SDKDisplayNames.getDisplayValue((TypedResource)it, prop);
				  if (display != null)
					((StarTeamLabel)getControl()).setLabelText(display);
				// The baseline is taken only on the initial load; a null display leaves the label
				// as it was but still stores null here.
				if (init == true)
					m_initValue = display;
				}

			}

		}


	  public override bool doUpdateOfValue( Item it, bool doChange )
		{
		  if( isPropertyControl() )
			{

			  String newvalue = ((StarTeamLabel)getControl()).getLabelText();
			  if (!String.Equals(m_initValue, newvalue))
				  return true;

			}
		  return false;

		}

	  public override void setCaptionAtt( string value )
		{
		 ((StarTeamLabel)getControl()).setLabelText(value);
		}

	  public override void setTextAlignAtt( object value )
		{
		  System.Windows.Forms.Label l = ( System.Windows.Forms.Label ) getControl();
		  System.String justify = value.ToString();
		  if ( justify != null )
			{
			  // All three choices anchor text to the bottom of the label; any value other than
			  // Right or Center falls back to left.
			  if ( justify.Equals( "Right"  ) )
				{
				  l.TextAlign = System.Drawing.ContentAlignment.BottomRight;
				}
			  else if ( justify.Equals( "Center" ) )
				{
				  l.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
				}
			  else
				{
				  l.TextAlign = System.Drawing.ContentAlignment.BottomLeft ;

				}

			}

		}

	  /// <summary>
	  /// Left empty, so enabling or disabling has no effect on the label.
	  /// </summary>
	  public override void enableUI( bool enabled)
		{
		}

	}
}
