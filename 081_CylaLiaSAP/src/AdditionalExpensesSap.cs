/*
 * Adapts a SAPbobsCOM.AdditionalExpenses COM object to the CylaLia.BaseLayer.DI.AdditionalExpenses
 * interface by holding the object and forwarding calls to it. Name and RevenuesAccount read and
 * write straight through to the held object. UserFields and Browser wrap their SAP child objects
 * on first access and register them for disposal.
 */
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
  #pragma warning disable 1591
  [Wraps(WrapperType = typeof(SAPbobsCOM.AdditionalExpenses))]
  partial class AdditionalExpensesSap : CylaLia.SAP.BaseCom.BaseCOMBridge , CylaLia.BaseLayer.DI.AdditionalExpenses {
    [Log]
    public SAPbobsCOM.AdditionalExpenses OriginalSapObject
    {
      get { return additionalexpenses; }
      // Outside code cannot replace the wrapped object, and the constructor sets the field
      // directly.
      private set { additionalexpenses = value; }
    }
    private SAPbobsCOM.AdditionalExpenses additionalexpenses;
    [Log]
    public AdditionalExpensesSap(SAPbobsCOM.AdditionalExpenses __additionalexpenses) { additionalexpenses = __additionalexpenses; }
    #region InjectedCode

    [Log]
    public string Token
    {
      get => tokenValue;
      set => tokenValue = value;
    }
    /// <summary>
    /// Token is kept only on this wrapper and never reaches the SAP object, so each new wrapper
    /// starts with it null.
    /// </summary>
    private string tokenValue;

    /// <summary>
    /// The null check creates the wrapper and its dispose descriptor only on first read. Later
    /// reads return the cached wrapper, so no duplicate descriptor is added.
    /// </summary>
    [Log]
    public CylaLia.BaseLayer.DI.UserFields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(additionalexpenses.UserFields, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
    {
      BaseObject = userfields,
      GetOriginSAPValueMethod = () => additionalexpenses.UserFields,
      NameProperty = "UserFields"
    });} return userfields; } }
    private CylaLia.BaseLayer.DI.UserFields userfields;

    [Log]
    public CylaLia.BaseLayer.DI.DataBrowser Browser { get { if (browser == null) { browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(additionalexpenses.Browser, this); disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
    {
      BaseObject = browser,
      GetOriginSAPValueMethod = () => additionalexpenses.Browser,
      NameProperty = "Browser"
    });} return browser; } }
    private CylaLia.BaseLayer.DI.DataBrowser browser;

    [Log]
    public string Name
    {
      get => additionalexpenses.Name;
      set => additionalexpenses.Name = value;
    }

    [Log]
    public string RevenuesAccount
    {
      get => additionalexpenses.RevenuesAccount;
      set => additionalexpenses.RevenuesAccount = value;
    }
    #endregion
  }
}
