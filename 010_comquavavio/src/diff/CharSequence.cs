/*
 * Gives indexed access to characters together with their count.
 */
namespace com.quavavio.diff
{
    public interface CharSequence
    {
        char charAt(int n);
        int length();
    }
}
