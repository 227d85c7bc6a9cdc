/*
 * Holds configuration options as a flat table from string keys to string values. setOption and the
 * two-part getOption build keys as category::name, while keys loaded from a file are kept exactly
 * as written. load parses a text file line by line through processLine, and save writes the table
 * back under a [StarTeam] header as key=value lines ending in CRLF. Both use ISO 8859-1. Because
 * processLine skips lines that start with '[', the header written by save is ignored when the file
 * is loaded again.
 */
using System;
using com.quavavio.starteam;
using com.ms.vjsharp.lang;
using IConfigOptions = com.quavavio.starteam.IConfigOptions;
namespace com.quavavio.starteam
{
    internal class IniConfigOptions : IConfigOptions 
    {
        private java.util.Hashtable m_data;
        
        public IniConfigOptions()
        {
            initFields();
        }
        
        public virtual java.util.Enumeration keys()
        {
            return m_data.keys();
        }
        
        public virtual string getOption(string key)
        {
            return (string)m_data.get(key);
        }
        
        public virtual string getOption(string category, string name)
        {
            // With category "a" and name "b", the lookup key is "a::b".
            string key = makeKey(category, name);
            return (string)m_data.get(key);
        }
        
        public virtual void  setOption(string category, string name, string value)
        {
            if (name == null)
            {
                com.quavavio.util.Assert.nullArgument("String", "name");
            }
            if (category == null)
            {
                com.quavavio.util.Assert.nullArgument("String", "category");
            }
            string key = makeKey(category, name);
            // Keys may not contain '=', because processLine splits a line at its first '=', and
            // such a key would be read back wrongly after save and load.
            if (key.IndexOf('=') != - 1)
            {
                throw new java.lang.IllegalArgumentException(com.quavavio.starteam.Res.formatKey(com.quavavio.starteam.ResIDs.OPTION_NAME_WITH_EQUAL_SIGN_FMT, new object[]{key}));
            }
            // A null value removes the option instead of storing null.
            if (value == null)
            {
                m_data.remove(key);
            }
            else
            {
                m_data.put(key, value);
            }
        }
        
        private void  removeOption(string optionName)
        {
            m_data.remove(optionName);
        }
        
        private string makeKey(string componentName, string option)
        {
            return componentName + "::" + option;
        }
        
        private void  processLine(string line)
        {
            line = trimLeft(line);
            if (line.Length == 0)
            {
                // Ignore empty lines.
            }
            else if (line[0] == ';' || line[0] == '[')
            {
                // Ignore comments and "sections".
            }
            else
            {
                // The split is at the first '=', so "a=b=c" yields key "a" and value "b=c".
                int eq = line.IndexOf('=');
                if (eq != - 1)
                {
                    if (eq == line.Length - 1)
                    {
                        if (eq == 0)
                        {
                            // "=" with no option name: ignored.
                        }
                        else
                        {
                            // Here '=' is the last character, so this is the same as Substring(0,
                            // eq): "name=" stores "name" with an empty value.
                            m_data.put(line.Substring(0, (line.Length - 1) - (0)), "");
                        }
                    }
                    else
                    {
                        if (eq == 0)
                        {
                            // Empty option name: ignored.
                        }
                        else
                        {
                            // Only leading whitespace was removed, so "key = v" stores key "key "
                            // and value " v", with both spaces kept.
                            m_data.put(line.Substring(0, (eq) - (0)), line.Substring(eq + 1));
                        }
                    }
                }
                else
                {
                    // No "=" was found: add an option with no value.
                    m_data.put(line, "");
                }
            }
        }
        
        private bool isWS(char ch)
        {
            if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n')
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Drops whitespace as defined by isWS only up to the first other character; whitespace
        /// inside or at the end of the line stays.
        /// </summary>
        private string trimLeft(string src)
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer(src.Length);
            int len = src.Length;
            bool inLeadingWs = true;
            for (int i = 0; i < len; i++)
            {
                char ch = src[i];
                if (isWS(ch) && inLeadingWs == true)
                {
                    continue;
                }
                inLeadingWs = false;
                sb.append(ch);
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Clears the options and reads the file that save writes: ISO 8859-1 text, one
        /// key=value line each, with comment and section lines skipped by processLine.
        /// </summary>
        public virtual void  load(java.io.File file)
        {
            // The table is cleared before the file is opened, so an open or read failure leaves it
            // empty or partly filled.
            m_data.clear();
            java.io.BufferedReader in_Renamed = null;
            try
            {
                in_Renamed = new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.BufferedInputStream(new java.io.FileInputStream(file)), "8859_1"));
                string line;
                while ((line = in_Renamed.readLine()) != null)
                {
                    processLine(line);
                }
            }
            finally
            {
                if (in_Renamed != null)
                {
                    in_Renamed.close();
                }
            }
        }
        
        public virtual void  save(java.io.File file)
        {
            // A null file writes nothing.
            if (file != null)
            {
                java.io.BufferedWriter out_Renamed = null;
                // The try/finally is so we can close the file in case of error.
                try
                {
                    out_Renamed = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.BufferedOutputStream(new java.io.FileOutputStream(file)), "8859_1"));
                    string EOL = "\r\n";
                    ((java.io.Writer) out_Renamed).write("[StarTeam]" + EOL);
                    // Lines come out in Hashtable enumeration order, which need not match load or
                    // insertion order.
                    java.util.Enumeration enum_Renamed = m_data.keys();
                    while (enum_Renamed.hasMoreElements())
                    {
                        string optionName = (string)enum_Renamed.nextElement();
                        string optionValue = (string)m_data.get(optionName);
                        ((java.io.Writer) out_Renamed).write(optionName);
                        out_Renamed.write('=');
                        ((java.io.Writer) out_Renamed).write(optionValue);
                        ((java.io.Writer) out_Renamed).write(EOL);
                    }
                }
                finally
                {
                    if (out_Renamed != null)
                    {
                        out_Renamed.close();
                    }
                }
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        private void  initFields()
        {
            m_data = new java.util.Hashtable();
        }
        
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
