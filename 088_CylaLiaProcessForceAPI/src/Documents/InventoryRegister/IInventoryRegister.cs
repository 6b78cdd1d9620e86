/*
 * Declares an inventory register document in @CT_PF_OIRG under object code CT_PF_InvReg. Unlike
 * the code-keyed records, its master key is the integer DocEntry. It carries document numbering
 * fields, a status enum, a document date, the integers U_TrgDocEnt and U_TrgDocTpe, and one
 * collection of lines.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
  [AppEngineUDOBean(Ignore = false, ObjectType = "InventoryRegistry", ObjectCode = "CT_PF_InvReg", TableName = "@CT_PF_OIRG", UDOVersion = "UDO_10")]
  public interface IInventoryRegister : IUDOBean, IDisposable
  {
    #region Basic Fields
    [AppEngineProperty(IsMasterKey = true)]
    int DocEntry { get; }
    int DocNum { get; }
    int Period { get; }
    int Instance { get; }
    int Series { get; }
    string Handwrtten { get; }
    string Canceled { get; }
    string Object { get; }
    int LogInst { get; }
    int UserSign { get; }
    string Transfered { get; }
    /// <summary>
    /// Status is a read-only string, separate from the settable U_Status typed by
    /// InventoryRegisterStatus.
    /// </summary>
    string Status { get; }
    #endregion
    #region MetaInformation
    [AppEnginePropertyIgnore()]
    System.DateTime CreateDate { get; }
    [AppEnginePropertyIgnore()]
    System.DateTime CreateTime { get; }
    [AppEnginePropertyIgnore()]
    System.DateTime UpdateDate { get; }
    [AppEnginePropertyIgnore()]
    System.DateTime UpdateTime { get; }
    [AppEnginePropertyIgnore()]
    string DataSource { get; }
    #endregion
    #region UserFields
    string U_PFVersion { get; set; }
    string U_PFDBVersion { get; set; }
    InventoryRegisterStatus U_Status { get; set; }
    DateTime U_DocDate { get; set; }
    int U_TrgDocEnt { get; set; }
    int U_TrgDocTpe { get; set; }
    #endregion
    #region childrenTables
    IInventoryRegisterLines Lines { get; set; }
    #endregion
  }
}
