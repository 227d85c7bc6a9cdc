/*
 * Stores string options by category and name, loads them from a file and saves them to one.
 */
namespace com.quavavio.starteam
{
    internal interface IConfigOptions
    {
        string getOption(string category, string name);
        void setOption(string category, string name, string value);
        void load(java.io.File @file);
        void save(java.io.File @file);
    }
}
