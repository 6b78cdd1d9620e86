/*
 * Removes the wrapped SAP user default groups object and releases its COM object when disposed.
 * Remove runs directly inside an open transaction for the token, or else through a single
 * execution without a transaction.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;


namespace CylaLia.SAP
{
  internal partial class UserDefaultGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserDefaultGroups
  {
    public int Remove()
    {
      // Both branches do the same work. Only the wrapping differs, so that Remove doesn't open a
      // second execution scope inside an existing transaction.
      if (TransactionManager.InTransaction (Token))
      {
        // The return code is kept before Execute runs and is returned unchanged.
        int res = userdefaultgroups.Remove();
        Execute (OriginalSapObject, "Remove");
        return res;
      }

      return TransactionManager.SingleExecutionWithoutTransaction (() =>
      {
        int res = userdefaultgroups.Remove();
        Execute (OriginalSapObject, "Remove");
        return res;
      }, Token);
    }

    public override void DisposeImp()
    {
      try
      {
        CylaLia.SAP.Common.Memory.ReleaseCOMObject (OriginalSapObject);
        // The reference is cleared only after the release returns. If the release throws, the
        // exception is rethrown and the reference is kept.
        OriginalSapObject = null;
      }
      catch (Exception)
      {
        throw;
      }
    }

    public override object GetOriginalSapObject ()
    {
      return userdefaultgroups;
    }

    public override void SetOriginalSapObject (object newObject)
    {
      // The cast throws InvalidCastException for any object that isn't a UserDefaultGroups.
      userdefaultgroups = (UserDefaultGroups)newObject;
    }
  }
}
