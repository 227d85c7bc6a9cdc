/*
 * Manages the named parameters of an ADO command as a collection that mirrors the provider's own
 * parameter list. It also holds class-metadata objects that construct this unit's component and
 * COM wrapper types. Each TParameter wraps a provider parameter, and TParameters reaches the
 * provider's collection through its owning TADOCommand. Parameters come from three paths: ParseSQL
 * turns ':name' markers into '?' and can create items, InternalRefresh rebuilds the collection
 * from the command text or from the provider, and CreateParameter adds one directly. Item edits
 * set a modified flag, and AppendParameters then replaces the provider's list with the items'
 * parameter objects, in collection order.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime;

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TParameters : TOwnedCollection
    {
        /// <summary>
        /// The owner given to the constructor is cast to TADOCommand. Every member that reaches the
        /// provider goes through this cast, so an owner of another type fails here on first use.
        /// </summary>
        internal TADOCommand GetCommand()
        {
            return (TADOCommand) (object) base.GetOwner();
        }

        /// <summary>
        /// The 'as' cast yields null for an item that is not a TParameter, so callers that
        /// dereference the result need TParameter items.
        /// </summary>
        internal TParameter GetItem(int Index)
        {
            return base.get_Items(Index) as TParameter;
        }

        /// <summary>
        /// Goes through Command and its CommandObject on each call, so it always reflects the
        /// command object that is current at that moment.
        /// </summary>
        internal Parameters GetParamCollection()
        {
            return this.Command.CommandObject.Parameters;
        }

        [return: Variant]
        internal object GetParamValue([In] string ParamName)
        {
            object result;

            // Pos is 1-based and returns 0 when the text is absent, so any ';' in the name selects
            // the multi-name path. For example, "A;B" returns a two-element array holding A's
            // value, then B's.
            if (Elrevia.Delphi.Units.System.Pos(";", ParamName) != 0)
            {
                TList list = new TList();
                // The list is freed in the finally block even when resolving a name raises, so an
                // unknown name does not leak the temporary list.
                try
                {
                    this.GetParamList(list, ParamName);
                    // The bounds run from 0 to the name count minus 1, so the array is zero-based
                    // with one slot per name, in the order the names appear.
                    int[] bounds = new int[2];
                    bounds[0] = 0;
                    bounds[1] = list.Count - 1;
                    result = Elrevia.Vcl.Units.Variants.VarArrayCreate(bounds, 12);
                    int lastIndex = list.Count - 1;
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        int[] indices = new int[1];
                        indices[0] = i;
                        VariantHelper.set_Items(result, indices, (list.get_Items(i) as TParameter).Value);
                    }
                }
                finally
                {
                    list.Free();
                }
            }
            else
            {
                // A single name is looked up through ParamByName, so an unknown name takes the
                // same error path as a direct lookup.
                result = this.ParamByName(ParamName).Value;
            }
            return result;
        }

        internal void SetItem(int Index, [In] TParameter Value)
        {
            base.SetItem(Index, (TCollectionItem) Value);
        }

        /// <summary>
        /// The write counterpart of GetParamValue: a name list containing ';' takes its values from
        /// Value by position, and any other name is assigned Value whole.
        /// </summary>
        internal void SetParamValue([In] string ParamName, [In, Variant] object Value)
        {
            if (Elrevia.Delphi.Units.System.Pos(";", ParamName) != 0)
            {
                TList list = new TList();
                try
                {
                    // Element i of Value goes to the i-th listed name, so "A;B" with [1, 2] sets A
                    // to 1 and B to 2. Elements beyond the number of names are never read.
                    this.GetParamList(list, ParamName);
                    int lastIndex = list.Count - 1;
                    for (int i = 0; i <= lastIndex; i++)
                    {
                        TParameter parameter = list.get_Items(i) as TParameter;
                        int[] indices = new int[1];
                        indices[0] = i;
                        parameter.Value = VariantHelper.get_Items(Value, indices);
                    }
                }
                finally
                {
                    list.Free();
                }
            }
            else
            {
                this.ParamByName(ParamName).Value = Value;
            }
        }

        /// <summary>
        /// Maps DataType and Direction to provider values through lookup tables indexed by their
        /// ordinals, and starts the value as Null. The new provider parameter is not appended to
        /// ParameterCollection; the caller stores it in an item or appends it later.
        /// </summary>
        protected internal _Parameter Create_Parameter([In] string Name, TFieldType DataType, [DefaultParameterValue(TParameterDirection.pdInput)] TParameterDirection Direction, [DefaultParameterValue(0)] int Size)
        {
            return this.Command.CommandObject.CreateParameter(Name, Elrevia.Vcl.Units.ADODB.DataTypeValues[(int) DataType], ADODBInternal.ValidDirectionValues[(int) ((byte) Direction)], Size, (object) OleVariantHelper.op_Implicit((object) Elrevia.Vcl.Units.Variants.Null()));
        }

        /// <summary>
        /// Two attribute columns, matching the two non-empty cases handled by GetAttr and
        /// GetItemAttr.
        /// </summary>
        protected internal override int GetAttrCount()
        {
            return 2;
        }

        /// <summary>
        /// Column captions come from resource strings: index 0 is the name caption and index 1 the
        /// value caption. Any other index gives an empty string.
        /// </summary>
        protected internal override string GetAttr(int Index)
        {
            string result;

            switch (Index)
            {
                case 0:
                    result = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:sNameAttr");
                    break;

                case 1:
                    result = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:sValueAttr");
                    break;

                default:
                    result = "";
                    break;
            }
            return result;
        }

        protected internal override string GetItemAttr(int Index, int ItemIndex)
        {
            string result;

            switch (Index)
            {
                // An unnamed item falls back to its index, so item 3 with an empty name shows as
                // "3".
                case 0:
                    result = this.get_Items(ItemIndex).Name;
                    if (Elrevia.Delphi.Units.System.__n5c13c701d68c16d38d30a747(result, "") == 0)
                    {
                        result = System.Convert.ToString(ItemIndex);
                    }
                    break;

                case 1:
                    // The value column is the item's variant value converted with VarToStr.
                    result = Elrevia.Vcl.Units.Variants.VarToStr(this.get_Items(ItemIndex).Value);
                    break;

                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the clear-and-refill as one batch, and EndUpdate runs
        /// even if refilling throws. Clearing first means old and new items never mix. Text
        /// commands are parsed from their text, and every other command type asks the provider. The
        /// result is true only when at least one parameter was found.
        /// </summary>
        protected internal bool InternalRefresh()
        {
            this.BeginUpdate();
            try
            {
                base.Clear();
                if (this.Command.CommandType == TCommandType.cmdText)
                {
                    RefreshFromCommandText(this);
                }
                else
                {
                    RefreshFromProvider(this);
                }
                return base.Count > 0;
            }
            finally
            {
                this.EndUpdate();
            }
        }

        protected internal void AppendParameters()
        {
            // Does nothing unless some item change has been reported since the last successful
            // append.
            if (this.Modified)
            {
                try
                {
                    // Appending a placeholder first guarantees the provider list holds at least
                    // one entry. The loop then deletes every entry, the placeholder included,
                    // counting down so the remaining indices stay valid as entries go.
                    this.ParameterCollection.Append(this.Create_Parameter("_", TFieldType.ftInteger, TParameterDirection.pdInput, 0));
                    for (int i = this.ParameterCollection.Count - 1; i >= 0; i--)
                    {
                        this.ParameterCollection.Delete((object) OleVariantHelper.op_Implicit(i));
                    }
                }
                catch (Exception exception)
                {
                    object exceptionObject = exception is RuntimeWrappedException ? ((RuntimeWrappedException) exception).WrappedException : exception;
                    Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = exceptionObject;
                    Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
                }
                // Items are appended in collection order, so the provider sees parameters in the
                // same positions as get_Items.
                int lastIndex = base.Count - 1;
                for (int i = 0; i <= lastIndex; i++)
                {
                    this.ParameterCollection.Append(this.get_Items(i).ParameterObject);
                }
                // The flag is cleared only after every item was appended; if an append throws, the
                // collection stays marked modified.
                this.FModified = false;
            }
        }

        /// <summary>
        /// Any item change reported to the collection marks it modified. That flag is the only
        /// condition AppendParameters checks before rebuilding the provider list.
        /// </summary>
        protected internal override void Update(TCollectionItem Item)
        {
            this.FModified = true;
        }

        protected internal bool Modified
        {
            get
            {
                return this.FModified;
            }
        }

        /// <summary>
        /// The base Add creates an item of the class given to the constructor; the cast requires
        /// that class to be TParameter or derived from it.
        /// </summary>
        public TParameter AddParameter()
        {
            return (TParameter) base.Add();
        }

        /// <summary>
        /// Matches by name through FindParam, so the comparison ignores case and order does not
        /// matter. Parameters in Value with no same-named item here are skipped, and items here
        /// with no match keep their values.
        /// </summary>
        public void AssignValues(TParameters Value)
        {
            int lastIndex = Value.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                TParameter parameter = this.FindParam(Value.get_Items(i).Name);
                if ((object) parameter != null)
                {
                    parameter.Assign(Value.get_Items(i));
                }
            }
        }

        public TParameter CreateParameter([In] string Name, TFieldType DataType, TParameterDirection Direction, int Size, [OleVariant] object Value)
        {
            // The item is added to the collection before its provider parameter is created and
            // attached.
            TParameter parameter = this.AddParameter();
            parameter.FParameter = this.Create_Parameter(Name, DataType, Direction, Size);
            int errorCode;
            // The value is assigned unless Value is an error variant carrying this particular
            // code; in that case the provider parameter keeps its initial Null. Any other value,
            // including other error codes, is converted and assigned.
            if (!VariantHelper.IsError((object) OleVariantHelper.op_Implicit(Value), out errorCode) || (errorCode != -2147352572))
            {
                parameter.FParameter.Value = Elrevia.Vcl.Units.ADODB.VariantToOleVarData((object) OleVariantHelper.op_Implicit(Value));
            }
            return parameter;
        }

        /// <summary>
        /// A linear search using CompareText, so names match without regard to case. The first
        /// match wins when names repeat, and null means no match.
        /// </summary>
        public TParameter FindParam([In] string Value)
        {
            int lastIndex = base.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                TParameter parameter = base.get_Items(i) as TParameter;
                if (Elrevia.Vcl.Units.SysUtils.CompareText(parameter.Name, Value) == 0)
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Position is 1-based, and ExtractFieldName reads the name at position and moves position
        /// past it, until the text is used up. A null or empty ParamNames adds nothing. Each name
        /// is resolved through ParamByName, so an unknown name takes its error path.
        /// </summary>
        public void GetParamList(TList List, [In] string ParamNames)
        {
            int position = 1;
            while (position <= ((ParamNames != null) ? ParamNames.Length : 0))
            {
                List.Add((object) this.ParamByName(Elrevia.Vcl.Units.ADODB.ExtractFieldName(ParamNames, ref position)));
            }
        }

        /// <summary>
        /// Equal only when counts match and every pair at the same index is equal, so the same
        /// parameters in a different order compare unequal. Two empty collections are equal.
        /// </summary>
        public bool IsEqual(TParameters Value)
        {
            bool result = base.Count == Value.Count;
            if (result)
            {
                int lastIndex = base.Count - 1;
                for (int i = 0; i <= lastIndex; i++)
                {
                    result = this.get_Items(i).IsEqual(Value.get_Items(i));
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        public TParameter ParamByName([In] string Value)
        {
            // FindParam is case-insensitive, so ParamByName is too.
            TParameter parameter = this.FindParam(Value);
            if ((object) parameter == null)
            {
                // The message is formatted with the requested name and reported against the
                // component chosen by GetErrorComponent.
                string message = Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SParameterNotFound");
                object[] args = new object[1];
                args[0] = Value;
                Elrevia.Vcl.Units.Db.DatabaseErrorFmt(message, args, GetErrorComponent(this));
            }
            return parameter;
        }

        /// <summary>
        /// Returns SQL with each ':name' marker replaced by '?'. With DoCreate it also rebuilds the
        /// collection with one item per marker, in order of appearance. With DoCreate false the
        /// text is rewritten and the existing items are kept.
        /// </summary>
        public string ParseSQL(string SQL, bool DoCreate)
        {
            ParseState state = default(ParseState);
            // The appended '\0' acts as a sentinel. Look-ahead at position + 1 and every scan for
            // a zero terminator therefore stay inside the buffer.
            state.Buffer = new System.Text.StringBuilder(SQL + "\0");
            if (DoCreate)
            {
                base.Clear();
            }
            int position = 0;
            int nameStart;
            // inLiteral is true while the scan is inside quotes, so colons there are left alone.
            // quotedName records a name that opens with a quote directly after its colon.
            bool inLiteral = false;
            bool quotedName = false;
            do
            {
                state.CurChar = state.Buffer[position];
                // A single colon outside a literal starts a parameter. A doubled colon is handled
                // in the else branch.
                if (state.CurChar == ':' && !inLiteral && (state.Buffer[position + 1] != ':'))
                {
                    nameStart = position;
                    // The scan moves to the first delimiter or the sentinel. While inside quotes,
                    // delimiters are ignored, so a quoted name may contain them.
                    while ((state.CurChar != 0) && (inLiteral || !IsNameDelimiter(ref state)))
                    {
                        position = position + 1;
                        state.CurChar = state.Buffer[position];
                        if (IsLiteralQuote(ref state))
                        {
                            inLiteral = !inLiteral;
                            // A quote directly after the colon marks the whole name as quoted.
                            // ExtractQuotedName then strips the quotes from it.
                            if (position == (nameStart + 1))
                            {
                                quotedName = true;
                            }
                        }
                    }
                    // The name is ended with a temporary zero so both extraction paths find its
                    // end by scanning. The original character is put back after the name is taken.
                    state.Buffer[position] = '\0';
                    string name;
                    if (quotedName)
                    {
                        name = ExtractQuotedName(ref state, nameStart + 1);
                        // Reset so the next marker is judged on its own.
                        quotedName = false;
                    }
                    else
                    {
                        // Copies the characters between the colon and the temporary terminator.
                        int nameEnd = nameStart + 1;
                        for (; state.Buffer[nameEnd] != 0; nameEnd++) ;
                        name = state.Buffer.ToString(nameStart + 1, nameEnd - nameStart - 1);
                    }
                    if (DoCreate)
                    {
                        // Each marker creates its own item, so a name used twice yields two items.
                        this.AddParameter().Name = name;
                    }
                    // Restores the character that ended the name, writes '?' over the colon and
                    // deletes the name. For example, ":id" followed by its ending character
                    // becomes "?" followed by that same character.
                    state.Buffer[position] = state.CurChar;
                    state.Buffer[nameStart] = '?';
                    nameStart = nameStart + 1;
                    state.Buffer.Remove(nameStart, position - nameStart);
                    // Position now points at the character that ended the name. The increment
                    // below steps past it, so that character is not re-examined.
                    position = nameStart;
                }
                else
                {
                    if (state.CurChar == ':')
                    {
                        // Outside a literal, "::" loses one colon, and the increment then steps
                        // past the remaining one. For example, "a::b" becomes "a:b" with no
                        // parameter created. Inside a literal, both colons are kept.
                        if (!inLiteral && (state.Buffer[position + 1] == ':'))
                        {
                            state.Buffer.Remove(position, 1);
                        }
                    }
                    else
                    {
                        // Quote characters outside a marker switch literal mode on and off, which
                        // keeps ':x' inside a quoted string from being treated as a parameter.
                        if (IsLiteralQuote(ref state))
                        {
                            inLiteral = !inLiteral;
                        }
                    }
                }
                position = position + 1;
            }
            while (!((state.CurChar == 0) || (position == state.Buffer.Length)));
            // When the scan stopped on the sentinel, the trailing zero is removed so the result
            // has the original length minus the replaced names.
            if (state.CurChar == 0)
            {
                state.Buffer.Length = state.Buffer.Length - 1;
            }
            return state.Buffer.ToString();
        }

        public bool Refresh()
        {
            // Connection flag 4 stays set for the whole refresh and is cleared in the finally
            // block, even when Initialize or the rebuild throws.
            this.Command.SetConnectionFlag(4, true);
            try
            {
                this.Command.Initialize(false);
                return this.InternalRefresh();
            }
            finally
            {
                this.Command.SetConnectionFlag(4, false);
            }
        }

        /// <summary>
        /// Exposed as ParamValues. Both accessors go through GetParamValue and SetParamValue, so
        /// ';'-separated name lists work here too.
        /// </summary>
        [IndexerName("ParamValues")]
        [Browsable(false)]
        public object this[[In] string ParamName]
        {
            [return: Variant]
            get
            {
                return this.GetParamValue(ParamName);
            }
            [param: In, Variant]
            set
            {
                this.SetParamValue(ParamName, value);
            }
        }

        [Browsable(false)]
        public TADOCommand Command
        {
            get
            {
                return this.GetCommand();
            }
        }

        [SpecialName]
        public new TParameter get_Items(int Index)
        {
            return this.GetItem(Index);
        }

        [SpecialName]
        public new void set_Items(int Index, [In] TParameter Value)
        {
            this.SetItem(Index, Value);
        }

        [Browsable(false)]
        public Parameters ParameterCollection
        {
            get
            {
                return this.GetParamCollection();
            }
        }

        /// <summary>
        /// Makes sure the ADODB unit's class constructor has run before TParameters is first used.
        /// </summary>
        static TParameters()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
        }

        public TParameters(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.__n60825413b35711fca7359582))] TCollectionItem.__n60825413b35711fca7359582 ItemClass) : base(AOwner, ItemClass)
        {
        }

        /// <summary>
        /// Rebuilds items from the provider's own description of the command's parameters.
        /// </summary>
        private static void RefreshFromProvider([In] TParameters Self)
        {
            _Command command = Self.Command.CommandObject;
            try
            {
                // The provider is asked to refresh its list first, so the count and entries read
                // below are the ones it reports.
                command.Parameters.Refresh();
                int lastIndex = command.Parameters.Count - 1;
                for (int i = 0; i <= lastIndex; i++)
                {
                    _Parameter source = command.Parameters[(object) OleVariantHelper.op_Implicit(i)];
                    // Each provider parameter is copied with EmptyParam as its value, so only its
                    // name, type, direction and size carry over. Precision, scale and attributes
                    // are copied next.
                    _Parameter copy = command.CreateParameter(source.Name, source.Type_, source.Direction, source.Size, Elrevia.Vcl.Units.ADODB.EmptyParam);
                    copy.Precision = source.Precision;
                    copy.NumericScale = source.NumericScale;
                    copy.Attributes = source.Attributes;
                    // Each copy gets a new item, in provider order.
                    Self.AddParameter().FParameter = copy;
                }
            }
            catch (Exception exception)
            {
                object exceptionObject = exception is RuntimeWrappedException ? ((RuntimeWrappedException) exception).WrappedException : exception;
                Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = exceptionObject;
                Elrevia.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
            }
        }

        /// <summary>
        /// Errors are normally reported against the owning command. When that command is itself
        /// owned by a TCustomADODataSet, the dataset is used instead.
        /// </summary>
        private static Component GetErrorComponent([In] TParameters Self)
        {
            Component component = Self.GetCommand();
            if ((object) component != null && TComponentHelper.get_Owner(component) is TCustomADODataSet)
            {
                component = TComponentHelper.get_Owner((Component) Self.Command);
            }
            return component;
        }

        private static bool IsNameDelimiter([In] ref ParseState state)
        {
            char current = state.CurChar;
            // Characters below code 8 or above 71 are never delimiters. Inside that range, a fixed
            // 64-bit mask indexed by the character's offset from 8 decides.
            return ((uint) (current - 8) < 64u ? 2251877139873828UL & 1UL << current - 8 : 0UL) != 0UL;
        }

        /// <summary>
        /// Double quote, single quote and backquote all count as literal quotes.
        /// </summary>
        private static bool IsLiteralQuote([In] ref ParseState state)
        {
            switch (state.CurChar)
            {
                case '"':
                case '\'':
                case '`':
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// StartIndex is the character after the colon. For example, :"my name" followed by the
        /// terminator yields my name: a leading quote is skipped, and a quote just before the zero
        /// terminator is dropped.
        /// </summary>
        private static string ExtractQuotedName([In] ref ParseState state, int StartIndex)
        {
            char first = state.Buffer[StartIndex];
            if (first == '"' || first == '\'' || first == '`')
            {
                StartIndex = StartIndex + 1;
            }
            int end = StartIndex;
            for (; state.Buffer[end] != 0; end++) ;
            char last = state.Buffer[end - 1];
            if (last == '"' || last == '\'' || last == '`')
            {
                return state.Buffer.ToString(StartIndex, end - StartIndex - 1);
            }
            return state.Buffer.ToString(StartIndex, end - StartIndex);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TParametersMeta : TOwnedCollection.__n8a68af197ef94bce945cea73
        {
            /// <summary>
            /// Describes TParameters to the runtime: the instance type it builds and its parent
            /// class's metadata.
            /// </summary>
            public TParametersMeta()
            {
                this.FInstanceTypeHandle = typeof(TParameters).TypeHandle;
                this.FClassParent = TOwnedCollection.__n8a68af197ef94bce945cea73.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Creates the single shared Instance, then forces TParameters' own class constructor
            /// to run.
            /// </summary>
            static TParametersMeta()
            {
                Instance = new TParameters.TParametersMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParameters).TypeHandle);
            }

            /// <summary>
            /// Factory that builds a TParameters for the given owner and item class. The owner must
            /// be a TADOCommand for the collection's provider members to work.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.__n60825413b35711fca7359582))] TCollectionItem.__n60825413b35711fca7359582 ItemClass)
            {
                return new TParameters(AOwner, ItemClass);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class EADOError : EDatabaseError
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class EADOErrorMeta : EDatabaseError.__n39a486dc23cae4b577812dc3
        {
            /// <summary>
            /// Metadata for EADOError, linked to the parent class's metadata.
            /// </summary>
            public EADOErrorMeta()
            {
                this.FInstanceTypeHandle = typeof(EADOError).TypeHandle;
                this.FClassParent = EDatabaseError.__n39a486dc23cae4b577812dc3.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Sets the shared Instance and then runs EADOError's class constructor.
            /// </summary>
            static EADOErrorMeta()
            {
                Instance = new EADOError.EADOErrorMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EADOError).TypeHandle);
            }

            /// <summary>
            /// The three factory overloads mirror EADOError's constructors: no arguments, a
            /// message, or a message with an inner exception.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                return new EADOError();
            }

            public override object __n44d8890f883820620ec58307(string message)
            {
                return new EADOError(message);
            }

            public override object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                return new EADOError(message, innerException);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADOConnection : TCustomConnection, ConnectionEventsVt
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TADOConnectionMeta : TCustomConnection.__n74278777c85babf43a4772c2
        {
            /// <summary>
            /// Metadata for TADOConnection, linked to the parent class's metadata.
            /// </summary>
            public TADOConnectionMeta()
            {
                this.FInstanceTypeHandle = typeof(TADOConnection).TypeHandle;
                this.FClassParent = TCustomConnection.__n74278777c85babf43a4772c2.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TADOConnection's class constructor.
            /// </summary>
            static TADOConnectionMeta()
            {
                Instance = new TADOConnection.TADOConnectionMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOConnection).TypeHandle);
            }

            /// <summary>
            /// Builds a TADOConnection owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TADOConnection(AOwner);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TParameter : TCollectionItem
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TParameterMeta : TCollectionItem.__n60825413b35711fca7359582
        {
            /// <summary>
            /// Metadata for TParameter, the item class a TParameters collection is expected to
            /// create.
            /// </summary>
            public TParameterMeta()
            {
                this.FInstanceTypeHandle = typeof(TParameter).TypeHandle;
                this.FClassParent = TCollectionItem.__n60825413b35711fca7359582.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TParameter's class constructor.
            /// </summary>
            static TParameterMeta()
            {
                Instance = new TParameter.TParameterMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParameter).TypeHandle);
            }

            /// <summary>
            /// Builds a TParameter inside the given collection.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TCollection Collection)
            {
                return new TParameter(Collection);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TCustomADODataSet : TDataSet, RecordsetEventsVt
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TCustomADODataSetMeta : TDataSet.__n43478d742292de702d139db6
        {
            /// <summary>
            /// Metadata for TCustomADODataSet. Its Instance serves as the parent link for the
            /// dataset metadata classes below.
            /// </summary>
            public TCustomADODataSetMeta()
            {
                this.FInstanceTypeHandle = typeof(TCustomADODataSet).TypeHandle;
                this.FClassParent = TDataSet.__n43478d742292de702d139db6.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TCustomADODataSet's class constructor.
            /// </summary>
            static TCustomADODataSetMeta()
            {
                Instance = new TCustomADODataSet.TCustomADODataSetMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomADODataSet).TypeHandle);
            }

            /// <summary>
            /// Builds a TCustomADODataSet owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomADODataSet(AOwner);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADODataSet : TCustomADODataSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TADODataSetMeta : TCustomADODataSet.TCustomADODataSetMeta
        {
            /// <summary>
            /// The parent link reads TCustomADODataSetMeta.Instance, which runs that class's static
            /// constructor first, so the parent metadata exists before it is stored.
            /// </summary>
            public TADODataSetMeta()
            {
                this.FInstanceTypeHandle = typeof(TADODataSet).TypeHandle;
                this.FClassParent = TCustomADODataSet.TCustomADODataSetMeta.Instance;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TADODataSet's class constructor.
            /// </summary>
            static TADODataSetMeta()
            {
                Instance = new TADODataSet.TADODataSetMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADODataSet).TypeHandle);
            }

            /// <summary>
            /// Builds a TADODataSet owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TADODataSet(AOwner);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TRDSConnection : TCustomConnection
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TRDSConnectionMeta : TCustomConnection.__n74278777c85babf43a4772c2
        {
            /// <summary>
            /// Metadata for TRDSConnection, linked to the parent class's metadata.
            /// </summary>
            public TRDSConnectionMeta()
            {
                this.FInstanceTypeHandle = typeof(TRDSConnection).TypeHandle;
                this.FClassParent = TCustomConnection.__n74278777c85babf43a4772c2.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TRDSConnection's class constructor.
            /// </summary>
            static TRDSConnectionMeta()
            {
                Instance = new TRDSConnection.TRDSConnectionMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRDSConnection).TypeHandle);
            }

            /// <summary>
            /// Builds a TRDSConnection owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TRDSConnection(AOwner);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADOBlobStream : TMemoryStream, IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TADOBlobStreamMeta : TMemoryStream.__nd9c8bd3e9fba7ae587f1e256
        {
            /// <summary>
            /// Metadata for TADOBlobStream, linked to the parent class's metadata.
            /// </summary>
            public TADOBlobStreamMeta()
            {
                this.FInstanceTypeHandle = typeof(TADOBlobStream).TypeHandle;
                this.FClassParent = TMemoryStream.__nd9c8bd3e9fba7ae587f1e256.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TADOBlobStream's class constructor.
            /// </summary>
            static TADOBlobStreamMeta()
            {
                Instance = new TADOBlobStream.TADOBlobStreamMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOBlobStream).TypeHandle);
            }

            /// <summary>
            /// Builds a stream over the given blob field in the requested mode. This factory is
            /// declared virtual rather than override.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TBlobField Field, TBlobStreamMode Mode)
            {
                return new TADOBlobStream(Field, Mode);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADOTable : TCustomADODataSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TADOTableMeta : TCustomADODataSet.TCustomADODataSetMeta
        {
            /// <summary>
            /// Parented on TCustomADODataSetMeta.Instance, whose static initialization runs on
            /// first access.
            /// </summary>
            public TADOTableMeta()
            {
                this.FInstanceTypeHandle = typeof(TADOTable).TypeHandle;
                this.FClassParent = TCustomADODataSet.TCustomADODataSetMeta.Instance;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TADOTable's class constructor.
            /// </summary>
            static TADOTableMeta()
            {
                Instance = new TADOTable.TADOTableMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOTable).TypeHandle);
            }

            /// <summary>
            /// Builds a TADOTable owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TADOTable(AOwner);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADOQuery : TCustomADODataSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TADOQueryMeta : TCustomADODataSet.TCustomADODataSetMeta
        {
            /// <summary>
            /// Parented on TCustomADODataSetMeta.Instance, whose static initialization runs on
            /// first access.
            /// </summary>
            public TADOQueryMeta()
            {
                this.FInstanceTypeHandle = typeof(TADOQuery).TypeHandle;
                this.FClassParent = TCustomADODataSet.TCustomADODataSetMeta.Instance;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TADOQuery's class constructor.
            /// </summary>
            static TADOQueryMeta()
            {
                Instance = new TADOQuery.TADOQueryMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOQuery).TypeHandle);
            }

            /// <summary>
            /// Builds a TADOQuery owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TADOQuery(AOwner);
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADOStoredProc : TCustomADODataSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TADOStoredProcMeta : TCustomADODataSet.TCustomADODataSetMeta
        {
            /// <summary>
            /// Parented on TCustomADODataSetMeta.Instance, whose static initialization runs on
            /// first access.
            /// </summary>
            public TADOStoredProcMeta()
            {
                this.FInstanceTypeHandle = typeof(TADOStoredProc).TypeHandle;
                this.FClassParent = TCustomADODataSet.TCustomADODataSetMeta.Instance;
            }

            /// <summary>
            /// Sets the shared Instance and then runs TADOStoredProc's class constructor.
            /// </summary>
            static TADOStoredProcMeta()
            {
                Instance = new TADOStoredProc.TADOStoredProcMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOStoredProc).TypeHandle);
            }

            /// <summary>
            /// Builds a TADOStoredProc owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TADOStoredProc(AOwner);
            }
        }
    }
}
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime;

    [TUnitName("Elrevia.Vcl.ADOInt")]
    public partial class CoConnection
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CoConnectionMeta : Elrevia.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Unlike the component metadata above, this constructor records only the instance type
            /// and sets no parent link.
            /// </summary>
            public CoConnectionMeta()
            {
                this.FInstanceTypeHandle = typeof(CoConnection).TypeHandle;
            }

            /// <summary>
            /// Sets the shared Instance and then runs CoConnection's class constructor.
            /// </summary>
            static CoConnectionMeta()
            {
                Instance = new CoConnection.CoConnectionMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CoConnection).TypeHandle);
            }

            /// <summary>
            /// Parameterless factory returning a new CoConnection.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new CoConnection();
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADOInt")]
    public partial class CoCommand
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CoCommandMeta : Elrevia.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Records only the instance type; no parent link is set.
            /// </summary>
            public CoCommandMeta()
            {
                this.FInstanceTypeHandle = typeof(CoCommand).TypeHandle;
            }

            /// <summary>
            /// Sets the shared Instance and then runs CoCommand's class constructor.
            /// </summary>
            static CoCommandMeta()
            {
                Instance = new CoCommand.CoCommandMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CoCommand).TypeHandle);
            }

            /// <summary>
            /// Parameterless factory returning a new CoCommand.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new CoCommand();
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADOInt")]
    public partial class CoRecordset
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CoRecordsetMeta : Elrevia.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Records only the instance type; no parent link is set.
            /// </summary>
            public CoRecordsetMeta()
            {
                this.FInstanceTypeHandle = typeof(CoRecordset).TypeHandle;
            }

            /// <summary>
            /// Sets the shared Instance and then runs CoRecordset's class constructor.
            /// </summary>
            static CoRecordsetMeta()
            {
                Instance = new CoRecordset.CoRecordsetMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CoRecordset).TypeHandle);
            }

            /// <summary>
            /// Parameterless factory returning a new CoRecordset.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new CoRecordset();
            }
        }
    }

    [TUnitName("Elrevia.Vcl.ADOInt")]
    public partial class CoParameter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CoParameterMeta : Elrevia.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Records only the instance type; no parent link is set.
            /// </summary>
            public CoParameterMeta()
            {
                this.FInstanceTypeHandle = typeof(CoParameter).TypeHandle;
            }

            /// <summary>
            /// Sets the shared Instance and then runs CoParameter's class constructor.
            /// </summary>
            static CoParameterMeta()
            {
                Instance = new CoParameter.CoParameterMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CoParameter).TypeHandle);
            }

            /// <summary>
            /// Parameterless factory returning a new CoParameter.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new CoParameter();
            }
        }
    }
}
