namespace Eco.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using Elrevia.Delphi;
    using Eco.UmlRt;

    /// <summary>
    /// Reads the region definitions of a model (its RegionDefinitions tagged value) into a
    /// TBoldRegionDefinitions. The text holds definitions of the form
    ///   Name(ClassName) { member, member, end: SubregionName, ... }
    /// optionally separated by ';'. A plain item is a member of the class that belongs to the
    /// region; an item "end: SubregionName" is an association end of the class whose objects are
    /// the roots of subregions of the named definition (which may come later in the text). Names
    /// are identifiers; "//" starts a comment that runs to the end of the line. Each error is
    /// recorded with its line and column, and parsing goes on with the next definition.
    /// </summary>
    [TUnitName("Elrevia.Eco.Internal.BoldRegionDefinitionParser")]
    public class TBoldRegionParser
    {
        private TBoldRegionDefinitions definitions;
        private IEcoTypeSystem typeSystem;
        private StringCollection errors = new StringCollection();
        private string text;
        private int position;
        private int line;
        private int column;

        // The subregion items wait until every definition is known.
        private ArrayList pendingSubregions = new ArrayList();

        private class PendingSubregion
        {
            public TBoldConcreteRegionDefinition Owner;
            public IAssociationEnd Navigation;
            public string SubregionName;
            public int Line;
            public int Column;
        }

        public TBoldRegionParser(TBoldRegionDefinitions Definitions, IEcoTypeSystem TypeSystem)
        {
            this.definitions = Definitions;
            this.typeSystem = TypeSystem;
        }

        public StringCollection Errors
        {
            get
            {
                return this.errors;
            }
        }

        /// <summary>
        /// Reads the definitions; true when the text had no errors (an empty text has none).
        /// </summary>
        public bool Parse(string Text)
        {
            // A null text is read as empty, so it parses with no new errors.
            this.text = Text == null ? string.Empty : Text;
            this.position = 0;
            this.line = 1;
            this.column = 1;
            // Errors and definitions are not reset, so a second call adds to both; it returns
            // false if any earlier call had an error, and duplicate names are checked across
            // calls.
            this.pendingSubregions.Clear();
            SkipBlanks();
            while (this.position < this.text.Length)
            {
                try
                {
                    // A syntax error throws out of ParseDefinition after it is recorded; the
                    // recovery below lets parsing go on.
                    ParseDefinition();
                }
                catch (RegionDefinitionException)
                {
                    // The error is recorded; skip to the end of the broken definition.
                    while (this.position < this.text.Length && this.text[this.position] != '}' && this.text[this.position] != ';')
                    {
                        Advance();
                    }
                    if (this.position < this.text.Length)
                    {
                        Advance();
                    }
                }
                SkipBlanks();
                if (this.position < this.text.Length && this.text[this.position] == ';')
                {
                    Advance();
                    SkipBlanks();
                }
            }
            // Subregions are resolved only after the whole text is read, so a definition may name
            // one that comes later.
            ResolveSubregions();
            return this.errors.Count == 0;
        }

        private void ParseDefinition()
        {
            int nameLine = this.line;
            int nameColumn = this.column;
            string name = ReadIdentifier("region name");
            Expect('(');
            int classLine = this.line;
            int classColumn = this.column;
            string className = ReadIdentifier("class name");
            Expect(')');
            // An unknown class is recorded, but the body is still parsed for syntax errors; the
            // definition is then dropped.
            IClass rootClass = this.typeSystem.GetClassifierByName(className) as IClass;
            if (rootClass == null)
            {
                Error(classLine, classColumn, "Unknown class \"" + className + "\"");
            }
            // A duplicate is recorded but still added. FindByName returns the first one, so the
            // later one is never found by name.
            if (this.definitions.FindByName(name) != null)
            {
                Error(nameLine, nameColumn, "Region \"" + name + "\" is defined twice");
            }
            TBoldConcreteRegionDefinition definition = new TBoldConcreteRegionDefinition(name, rootClass);
            Expect('{');
            SkipBlanks();
            // Empty braces are allowed. A comma must be followed by an item, so a trailing comma
            // is an error.
            if (Peek() != '}')
            {
                ParseItem(definition);
                SkipBlanks();
                while (Peek() == ',')
                {
                    Advance();
                    ParseItem(definition);
                    SkipBlanks();
                }
            }
            Expect('}');
            if (rootClass != null)
            {
                this.definitions.Add(definition);
            }
        }

        private void ParseItem(TBoldConcreteRegionDefinition Definition)
        {
            SkipBlanks();
            int memberLine = this.line;
            int memberColumn = this.column;
            string memberName = ReadIdentifier("member name");
            IStructuralFeature member = null;
            // With an unknown root class, members are read but neither looked up nor reported.
            if (Definition.RootClass != null)
            {
                member = Definition.RootClass.AllStructuralFeatures.GetItemByName(memberName);
                if (member == null)
                {
                    Error(memberLine, memberColumn, "\"" + memberName + "\" is not a member of " + ((IModelElement)Definition.RootClass).Name);
                }
            }
            SkipBlanks();
            // An "end: Subregion" item is only a navigation and is not added as a member of this
            // region.
            if (Peek() == ':')
            {
                Advance();
                SkipBlanks();
                int subLine = this.line;
                int subColumn = this.column;
                string subregionName = ReadIdentifier("subregion name");
                // After an unknown member the subregion name is still read, so that parsing stays
                // in step, but it is ignored.
                if (member != null)
                {
                    IAssociationEnd end = member as IAssociationEnd;
                    if (end == null)
                    {
                        Error(memberLine, memberColumn, "\"" + memberName + "\" is not an association end, so it cannot lead to a subregion");
                    }
                    else
                    {
                        PendingSubregion pending = new PendingSubregion();
                        pending.Owner = Definition;
                        pending.Navigation = end;
                        pending.SubregionName = subregionName;
                        pending.Line = subLine;
                        pending.Column = subColumn;
                        this.pendingSubregions.Add(pending);
                    }
                }
            }
            else if (member != null)
            {
                Definition.AddMember(member);
            }
        }

        private void ResolveSubregions()
        {
            foreach (PendingSubregion pending in this.pendingSubregions)
            {
                TBoldConcreteRegionDefinition subregion = this.definitions.FindByName(pending.SubregionName);
                if (subregion == null)
                {
                    Error(pending.Line, pending.Column, "Unknown region \"" + pending.SubregionName + "\"");
                }
                else if (pending.Navigation.Class_ != null && !pending.Navigation.Class_.EcoClass.IsA(subregion.RootClass) && !subregion.RootClass.EcoClass.IsA(pending.Navigation.Class_))
                {
                    Error(pending.Line, pending.Column, "Region \"" + pending.SubregionName + "\" is not a region of the class " + ((IModelElement)pending.Navigation).Name + " leads to");
                }
                else
                {
                    pending.Owner.AddSubregion(pending.Navigation, subregion);
                }
            }
        }

        private char Peek()
        {
            // '\0' past the end makes every Peek comparison fail without a separate bounds check.
            return this.position < this.text.Length ? this.text[this.position] : '\0';
        }

        private void Advance()
        {
            if (this.text[this.position] == '\n')
            {
                this.line++;
                this.column = 1;
            }
            else
            {
                this.column++;
            }
            this.position++;
        }

        private void SkipBlanks()
        {
            while (this.position < this.text.Length)
            {
                char c = this.text[this.position];
                if (char.IsWhiteSpace(c))
                {
                    Advance();
                }
                else if (c == '/' && this.position + 1 < this.text.Length && this.text[this.position + 1] == '/')
                {
                    // The comment stops before the '\n', which the whitespace branch then consumes
                    // and counts as a new line.
                    while (this.position < this.text.Length && this.text[this.position] != '\n')
                    {
                        Advance();
                    }
                }
                else
                {
                    break;
                }
            }
        }

        private string ReadIdentifier(string What)
        {
            SkipBlanks();
            int start = this.position;
            while (this.position < this.text.Length && (char.IsLetterOrDigit(this.text[this.position]) || this.text[this.position] == '_'))
            {
                Advance();
            }
            // Nothing read, or a leading digit, fails. The digit check indexes start, which is
            // only reached when at least one character was read.
            if (start == this.position || char.IsDigit(this.text[start]))
            {
                Fail("Expected " + What);
            }
            return this.text.Substring(start, this.position - start);
        }

        private void Expect(char Symbol)
        {
            SkipBlanks();
            if (Peek() != Symbol)
            {
                Fail("Expected '" + Symbol + "'");
            }
            Advance();
        }

        private void Error(int Line, int Column, string Message)
        {
            // Errors read "line:column: message", e.g. "3:7: Expected ')'".
            this.errors.Add(Line.ToString() + ":" + Column.ToString() + ": " + Message);
        }

        private void Fail(string Message)
        {
            // The error is recorded at the current position, after any blanks and any characters
            // already consumed.
            Error(this.line, this.column, Message);
            throw new RegionDefinitionException(Message);
        }
    }
}
