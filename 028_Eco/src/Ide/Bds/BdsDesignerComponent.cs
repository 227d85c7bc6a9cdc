using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Eco.Ide.Bds
{
  /// <summary>
	/// This class implements the BitmapHelper class and assigns it to the different types of bitmaps associate to each icon.
	/// </summary>
  public class BitmapHelper
  {
    private Bitmap m_bitmap;

		/// <summary>
		/// Get the bitmap image by given name
		/// </summary>
		public Bitmap GetBitmapByName(string name)
    {
			// Null if no resource matches the name (the images are not in these sources): a blank image stands in.
			Stream ms = GetType().Assembly.GetManifestResourceStream(name);
			return ms == null ? new Bitmap(16, 16) : new Bitmap(ms);
		}

    /// <summary>
    /// Gets the Bitmap from the filename setting 
    /// </summary>
    public Bitmap Bitmap
    {
      get
      {
        if (m_bitmap == null)
        {
					// The resource name is the full type name plus ".bmp", so each subclass must
					// be embedded under its own namespace-qualified name.
					m_bitmap = GetBitmapByName(GetType().ToString() + ".bmp");
					// White becomes transparent, so white pixels inside the artwork vanish too.
					m_bitmap.MakeTransparent(Color.White);
				}
				return m_bitmap;
      }
    }

    /// <summary>
    /// Get the bitmap handle
    /// </summary>
    public IntPtr HBitmap
    {
      // Each read creates a new GDI handle; the Bitmap class does not release it.
      get { return Bitmap.GetHbitmap(); }
    }

    /// <summary>
    /// Get the icon handle
    /// </summary>
    public IntPtr HIcon
    {
      get { return Bitmap.GetHicon(); }
		}

	}

  #region Bitmaps to be used in About box
	
	/// <summary>
  /// Get the 32 x 32 icon bitmap
  /// </summary>
  public sealed class EcoLogo32x32 : BitmapHelper
	{
	}
  /// <summary>
  /// Get the 24 x 24 icon bitmap
  /// </summary>
  public sealed class EcoLogo24x24 : BitmapHelper
	{
	}
  /// <summary>
  /// Get the 16 x 16 icon bitmap
  /// </summary>
  public sealed class EcoLogo16x16 : BitmapHelper
	{
	}

  #endregion Bitmaps

  #region Other Bitmaps

  /// <summary>
  /// Get the ASP page icon bitmap
  /// </summary>
  public sealed class ASPNETpageIcon : BitmapHelper
  {
  }

  /// <summary>
  /// Get the ASP.NET Auto Form icon bitmap
  /// </summary>
  public sealed class ASPNETAutoFormIcon : BitmapHelper
  {
  }

  /// <summary>
  /// Get the web service icon bitmap
  /// </summary>
  public sealed class WebServiceIcon : BitmapHelper
  {
  }

  /// <summary>
  /// Get the VCL form icon bitmap
  /// </summary>
  public sealed class VclFormIcon : BitmapHelper
  {
  }

  #endregion Other Bitmaps
}
