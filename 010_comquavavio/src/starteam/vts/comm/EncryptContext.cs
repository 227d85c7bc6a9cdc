namespace com.quavavio.starteam.vts.comm
{
    /// <summary>
    /// Extends the cipher with key-exchange steps bracketed by beginKeyExchange and endKeyExchange:
    /// exporting and importing public and session keys, and producing and checking hashes. dispose
    /// releases the context.
    /// </summary>
    internal interface EncryptContext : Cipher
    {
        void beginKeyExchange(EncryptionAlgorithm id, int keyBitCount);
        sbyte[] exportPublicKeyToCAPI();
        void generateSessionKey();
        void importCAPIPublicKey(sbyte[] key);
        sbyte[] exportSessionKeyToCAPI();
        void importCAPISessionKey(sbyte[] data);
        bool validServerHash(sbyte[] hash);
        sbyte[] getClientHash();
        void endKeyExchange();
        void dispose();
    }
}
