namespace com.quavavio.starteam.vts.comm
{
    /// <summary>
    /// Encrypts and decrypts byte buffers in place and reports the block length.
    /// </summary>
    public interface Cipher
    {
        int getBlockLength();
        int decrypt(sbyte[] sBuf, int nLen);
        int encrypt(sbyte[] aData, int nDataSize, int nMaxSize);
    }
}
