/*
 * Exposes document settings by passing each get and set through to the underlying SAP `documents`
 * object, converting between the wrapper enums and the SAPbobsCOM enums by cast. Expenses is the
 * one member that builds a wrapper: it is created on first access, cached, and recorded in
 * `disposables`.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;


namespace CylaLia.SAP
{
  internal partial class DocumentsSap : BaseCOMBridge, Documents
  {
    /// <summary>
    /// The casts convert by underlying numeric value, so each wrapper enum member maps to the SAP
    /// member with the same number.
    /// </summary>
    public BoDocWhsUpdateTypes WareHouseUpdateType
    {
      get
      { return (BoDocWhsUpdateTypes)documents.WareHouseUpdateType; }
      set
      { documents.WareHouseUpdateType = (SAPbobsCOM.BoDocWhsUpdateTypes)value; }
    }


    public DocumentsAdditionalExpenses Expenses
    {
      get
      {
        // Only the first call builds the wrapper; later calls return the cached instance.
        if (expenses == null)
        {
          expenses = Wrapper.Wrapper.GetWrapper(documents.Expenses, this);
          // The lambda reads `documents.Expenses` when it is invoked, not when it is registered.
          disposables.Add(new DisposeDecriptor { BaseObject = expenses, GetOriginSAPValueMethod = () => { return documents.Expenses; }, NameProperty = "Expenses" });
        }

        return expenses;
      }
    }


    public BoYesNoEnum Rounding
    {
      get
      { return (BoYesNoEnum)documents.Rounding; }
      set
      { documents.Rounding = (SAPbobsCOM.BoYesNoEnum)value; }
    }


    public string ExternalCorrectedDocNum
    {
      get
      { return documents.ExternalCorrectedDocNum; }
      set
      { documents.ExternalCorrectedDocNum = value; }
    }


    public int InternalCorrectedDocNum
    {
      get
      { return documents.InternalCorrectedDocNum; }
      set
      { documents.InternalCorrectedDocNum = value; }
    }


    /// <summary>
    /// Read-only here, since there is no setter.
    /// </summary>
    public int NextCorrectingDocument
    {
      get
      { return documents.NextCorrectingDocument; }
    }


    public BoYesNoEnum DeferredTax
    {
      get { return (BoYesNoEnum)documents.DeferredTax; }
      set
      { documents.DeferredTax = (SAPbobsCOM.BoYesNoEnum)value; }
    }
  }
}
