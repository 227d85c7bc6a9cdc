/*
 * Gives indexed access to signed bytes together with their count.
 */
namespace com.quavavio.diff
{
    public interface ByteSequence
    {
        sbyte byteAt(int n);
        int length();
    }
}
