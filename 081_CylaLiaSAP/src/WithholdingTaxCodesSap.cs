/*
 * Exposes an SAP withholding tax code COM object through the base layer interface. Scalar
 * properties pass straight through to the COM object, while child objects are wrapped lazily on
 * first access and registered in disposables along with a lambda that reads the matching property
 * from the COM object again.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using BL = CylaLia.BaseLayer;

namespace CylaLia.SAP
{
  [Wraps(WrapperType = typeof(WithholdingTaxCodes))]
  partial class WithholdingTaxCodesSap : BaseCOMBridge, BL.DI.WithholdingTaxCodes
  {
    #region Data
    /// <summary>
    /// Every pass-through property reads and writes this object.
    /// </summary>
    private SAPbobsCOM.WithholdingTaxCodes withholdingtaxcodes;
    #endregion

    #region Base Properties
    public SAPbobsCOM.WithholdingTaxCodes OriginalSapObject
    {
      get { return withholdingtaxcodes; }
      private set { withholdingtaxcodes = value; }
    }

    #endregion

    #region Ctor
    public WithholdingTaxCodesSap(SAPbobsCOM.WithholdingTaxCodes __withholdingtaxcodes)
    {
      withholdingtaxcodes = __withholdingtaxcodes;
    }
    #endregion

    #region Data Member Methods

    #region Properties
    /// <summary>
    /// Held only in this wrapper and never passed to the COM object.
    /// </summary>
    string tokenValue;
    public string Token
    {
      get { return tokenValue; }
      set { tokenValue = value; }
    }

    private BL.DI.DataBrowser browser;
    public BL.DI.DataBrowser Browser
    {
      get
      {
        // The first get wraps the COM Browser with this as parent and records it in disposables.
        // Later gets return the cached wrapper.
        if (browser == null)
        {
          browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(withholdingtaxcodes.Browser, this);
          this.disposables.Add(new DisposeDecriptor { BaseObject = browser, GetOriginSAPValueMethod = () => { return this.withholdingtaxcodes.Browser; }, NameProperty = "Browser" });
        }
        return browser;
      }
    }

    private BL.DI.UserFields userfields;
    public BL.DI.UserFields UserFields
    {
      get
      {
        if (userfields == null)
        {
          // Same lazy wrap-and-register pattern as Browser.
          userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(withholdingtaxcodes.UserFields, this);
          this.disposables.Add(new DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.withholdingtaxcodes.UserFields; }, NameProperty = "UserFields" });
        }
        return userfields;
      }
    }
     private BL.DI.WithholdingTaxCodes_Lines lines;
    public string WTCode
     {
       // Not cached: each get or set goes to the COM object.
       get { return withholdingtaxcodes.WTCode; }
       set { withholdingtaxcodes.WTCode = value; }
     }
    public string WTName
     {
       get { return withholdingtaxcodes.WTName; }
       set { withholdingtaxcodes.WTName = value; }
     }
    #endregion
    #endregion
  }

}
