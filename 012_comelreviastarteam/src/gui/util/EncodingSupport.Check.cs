namespace com.elrevia.starteam.gui.util
{
public partial class EncodingSupport
{
	/// <summary>
	/// Whether text in the encoding can be read here: the name must be one the runtime knows.
	/// </summary>
	private static bool isEncodingReadSupported(System.String enc)
	{
		try
		{
			System.Text.Encoding.GetEncoding(enc);
			return true;
		}
		catch (System.ArgumentException)
		{
			return false;
		}
		catch (System.NotSupportedException)
		{
			return false;
		}
	}

	/// <summary>
	/// Whether text can be written in the encoding; every encoding that can be read can be
	/// written.
	/// </summary>
	private static bool isEncodingWriteSupported(System.String enc)
	{
		return isEncodingReadSupported(enc);
	}
}
}
