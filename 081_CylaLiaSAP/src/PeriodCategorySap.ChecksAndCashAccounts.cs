/*
 * Exposes six account-code settings as string properties that read and write straight through to
 * the wrapped periodcategory object, with no conversion or caching. Each getter returns the
 * wrapped value and each setter assigns to it, so this part of the class keeps no state of its own
 * and periodcategory must be non-null before any property is used.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
  #region Declaration

  internal partial class PeriodCategorySap : BaseCOMBridge, CylaLia.BaseLayer.DI.PeriodCategory, IDisposable, IBaseSap
  {
  #endregion Declaration

  #region Properties

  /// <summary>
  /// Null or empty strings are passed to the wrapped object unchanged, because neither accessor
  /// here inspects the value.
  /// </summary>
  public string AccountforOutgoingChecks
  {
    get
    {
      return periodcategory.AccountforOutgoingChecks;
    }
    set
    {
      periodcategory.AccountforOutgoingChecks = value;
    }
  }

  public string AccountforCashReceipt
  {
    get
    {
      return periodcategory.AccountforCashReceipt;
    }
    set
    {
      periodcategory.AccountforCashReceipt = value;
    }
  }

  public string CustomersDeductionatSource
  {
    get
    {
      return periodcategory.CustomersDeductionatSource;
    }
    set
    {
      periodcategory.CustomersDeductionatSource = value;
    }
  }

  public string CommissionAccountDefault
  {
    get
    {
      return periodcategory.CommissionAccountDefault;
    }
    set
    {
      periodcategory.CommissionAccountDefault = value;
    }
  }

  public string PurchaseTax
  {
    get
    {
      return periodcategory.PurchaseTax;
    }
    set
    {
      periodcategory.PurchaseTax = value;
    }
  }

  public string ForeignAccountsReceivables
  {
    get
    {
      return periodcategory.ForeignAccountsReceivables;
    }
    set
    {
      periodcategory.ForeignAccountsReceivables = value;
    }
  }
  #endregion Properties
  }
}
