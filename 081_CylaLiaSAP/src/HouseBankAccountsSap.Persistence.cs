/*
 * Forwards house bank account persistence calls to the wrapped housebankaccounts object and passes
 * each result back unchanged. After the wrapped call, every method except GetAsXML calls Execute
 * with OriginalSapObject and its own name. GetByKey and Add run directly when TransactionManager
 * reports an open transaction for Token. Otherwise they run the same body through
 * SingleExecutionWithoutTransaction with that Token.
 */
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP {
  internal partial class HouseBankAccountsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.HouseBankAccounts {

    /// <summary>
    /// Reads and writes go straight to the wrapped object, with no Execute call.
    /// </summary>
    public int FileSeqNextNumber {

      get {

        return housebankaccounts.FileSeqNextNumber;

      }

      set {

        housebankaccounts.FileSeqNextNumber = value;

      }

    }

    public void SaveToFile(string bstrFileName) {

      housebankaccounts.SaveToFile(bstrFileName);

      Execute(OriginalSapObject, "SaveToFile");

    }

    public void SaveXML(ref string pbstrFileName) {

      housebankaccounts.SaveXML(ref pbstrFileName);

      Execute(OriginalSapObject, "SaveXML");

    }

    public string GetAsXML() {

      // The XML is returned as is, with no Execute call, unlike the save methods.
      string returnValue = housebankaccounts.GetAsXML();


      return returnValue;

    }

    public bool GetByKey(int lAbsEntry) {

      // The lambda below captures this local copy rather than the parameter.
      int lAbsEntryCopy = lAbsEntry;

      // Both branches run the same body; the only difference is whether it is wrapped.
      if (TransactionManager.InTransaction(Token))
      {
        bool returnValue = housebankaccounts.GetByKey(lAbsEntryCopy);
        Execute(OriginalSapObject, "GetByKey");
        return returnValue;
      }

      return TransactionManager.SingleExecutionWithoutTransaction<bool>(() => {
        bool returnValue = housebankaccounts.GetByKey(lAbsEntryCopy);
        Execute(OriginalSapObject, "GetByKey");
        return returnValue;
      }, Token);

    }

    public int Add() {

      if (TransactionManager.InTransaction(Token))
      {
        int returnValue = housebankaccounts.Add();
        Execute(OriginalSapObject, "Add");
        return returnValue;
      }

      return TransactionManager.SingleExecutionWithoutTransaction<int>(() => {
        int returnValue = housebankaccounts.Add();
        Execute(OriginalSapObject, "Add");
        return returnValue;
      }, Token);

    }

  }

}
