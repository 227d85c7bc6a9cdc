using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Internal {

  /// <summary>
  /// The base of the OCL operations (about 80 of them: and, size, select, allInstances, ...). A
  /// symbol declares its name, argument types and how its result type is found in Init, through
  /// InternalInit; Evaluate computes the result from the evaluated argument nodes. The X* helpers
  /// read an argument's value in the form the symbol needs.
  /// </summary>
  [TUnitNameAttribute(@"Elrevia.Eco.Internal.BoldOclClasses")]
  public abstract class TBoldOclSymbol {
    #region Private fields
    private readonly TBoldOclSymbolHelp help;
    #endregion
    #region Public fields
    public string SymbolName;
    /// <summary>The argument types; a null entry accepts any type. The receiver of a postfix call is argument 1.</summary>
    public TOclType[] FormalArguments;
    public TBoldOclDeduceMethod DeduceMethod;
    /// <summary>The result type when DeduceMethod is tbodNo.</summary>
    public TOclType ResultType;
    public bool IsPostfix;
    public int HelpContext;
    /// <summary>The second argument must fit the element type of the first (includes, count, intersection ...).</summary>
    public bool ArgsNeedCommonType;
    #endregion

    #region Constructors
    protected TBoldOclSymbol(TBoldOclSymbolHelp Help) {
      help = Help;
      Init();
    }
    #endregion

    #region Protected methods
    protected abstract void Init();

    protected void InternalInit(string SymbolName, TOclType[] FormalArguments, TBoldOclDeduceMethod DeduceMethod, TOclType ResultType, bool IsPostfix, int HelpContext, bool ArgsNeedCommonType) {
      this.SymbolName = SymbolName;
      this.FormalArguments = FormalArguments ?? new TOclType[0];
      this.DeduceMethod = DeduceMethod;
      this.ResultType = ResultType;
      this.IsPostfix = IsPostfix;
      this.HelpContext = HelpContext;
      this.ArgsNeedCommonType = ArgsNeedCommonType;
    }
    #endregion

    #region Public methods
    public abstract void Evaluate(TBoldOclSymbolParameters Params);

    /// <summary>Results of operations are computed values, so they cannot be written through.</summary>
    public virtual bool IsReadOnly(TBoldOclOperation Operation) {
      return true;
    }

    [Browsable(false)]
    public TBoldOclSymbolHelp Help {
      get { return help; }
    }

    [Browsable(false)]
    public int NumberOfArgs {
      get { return FormalArguments.Length; }
    }

    public IElementCollection XList(TBoldOclNode Node) {
      if (Node == null)
        return null;
      return Node.Element as IElementCollection;
    }

    public bool XBoolean(TBoldOclNode Node) {
      if ((Node == null) || (Node.Element == null))
        return false;
      object value = Node.Element.AsObject;
      return (value is bool) && (bool) value;
    }

    public int XInteger(TBoldOclNode Node) {
      object value = ValueOf(Node);
      return value == null ? 0 : Convert.ToInt32(value);
    }

    public double XNumeric(TBoldOclNode Node) {
      object value = ValueOf(Node);
      return value == null ? 0.0 : Convert.ToDouble(value);
    }

    public double XNumeric(IElement Element) {
      object value = Element == null ? null : Element.AsObject;
      return value == null ? 0.0 : Convert.ToDouble(value);
    }

    public string XString(TBoldOclNode Node) {
      object value = ValueOf(Node);
      return value == null ? null : value.ToString();
    }

    public DateTime XDateTime(TBoldOclNode Node) {
      object value = ValueOf(Node);
      return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
    }

    public TimeSpan XTimeSpan(TBoldOclNode Node) {
      object value = ValueOf(Node);
      return value is TimeSpan ? (TimeSpan) value : TimeSpan.Zero;
    }

    public TimeSpan XTimeSpan(IElement Element) {
      object value = Element == null ? null : Element.AsObject;
      return value is TimeSpan ? (TimeSpan) value : TimeSpan.Zero;
    }

    public IClassifier XType(TBoldOclNode Node) {
      return Node == null ? null : Node.ClassifierValue;
    }
    #endregion

    private static object ValueOf(TBoldOclNode Node) {
      if ((Node == null) || (Node.Element == null))
        return null;
      return Node.Element.AsObject;
    }
  }
}
