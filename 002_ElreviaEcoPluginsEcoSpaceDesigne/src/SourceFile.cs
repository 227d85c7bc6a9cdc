/*
 * Wraps a fixed text as an IDE file: Source returns the text given to the constructor, or "" by
 * default, and Age is always DateTime.MinValue.
 */
using Elrevia.Studio.ToolsAPI;
using System;

namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
    public class SourceFile : IOTAFile
    {
        private string m_Source = "";

        public SourceFile()
        {
        }

        public SourceFile(string source)
        {
            m_Source = source;
        }

        #region IOTAFile Members

        string IOTAFile.Source
        {
            get { return this.m_Source; }
        }

        DateTime IOTAFile.Age
        {
            get { return DateTime.MinValue; }
        }

        #endregion
    }
}
