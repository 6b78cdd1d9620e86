/*
 * Declares one line of an inventory register, keyed by DocEntry and LineId with a VisOrder
 * position. Each line holds a required item code, a batch, a quantity, U_LplCode and a warehouse
 * code.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;


namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
  [AppEngineUDOChildBean(ObjectCode = "CT_PF_InvReg")]
  public interface IInventoryRegisterLines : IUDOChildBean, System.Collections.Generic.IEnumerable<IInventoryRegisterLines>
  {
    #region Basic Fields
    [AppEnginePropertyIgnore()]
    int DocEntry { get; }
    [AppEnginePropertyIgnore()]
    int LineId { get; }
    /// <summary>
    /// VisOrder is the only basic field here without AppEnginePropertyIgnore.
    /// </summary>
    int VisOrder { get; }
    [AppEnginePropertyIgnore()]
    string Object { get; }
    [AppEnginePropertyIgnore()]
    int LogInst { get; }

    #endregion
    #region Db Properties

    [AppEngineProperty(Required = true)]
    string U_ItemCode { get; set; }

    string U_Batch { get; set; }
    double U_Quantity { get; set; }
    string U_LplCode { get; set; }
    string U_WhsCode { get; set; }

    #endregion
  }
}
