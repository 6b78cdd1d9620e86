/*
 * Defines a licence plate record mapped to @CT_PF_OLPL, with three child collections for items,
 * batch numbers and serial numbers. Each child type is enumerable over its own type, and U_LplCode
 * and U_LplItmsCode appear on all three. The plate's status comes from GetLicencePlateStatus.
 * Register, Unregister and ChangeWarehouseCode each return a bool, and GetByLplCode returns an
 * int.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    /// <summary>
    /// The values have no explicit numbers, so Registered is 0, Unregistered 1, Unknown 2 and
    /// InProgress 3. Reordering them changes any integer that is stored or compared.
    /// </summary>
    public enum LicencePlateStatus
    {
        Registered,
        Unregistered,
        Unknown,
        InProgress
    }

    [AppEngineUDOBean(Ignore = false, ObjectType = "LicensePlate", TableName = "@CT_PF_OLPL")]
    public interface ILicencePlate : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        /// <summary>
        /// U_LplCode is Required yet has no setter, so the plate code cannot be assigned through
        /// this interface, even though Code can be.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_LplCode { get; }

        string U_Name { get; set; }
        /// <summary>
        /// U_Status is a plain string, separate from the LicencePlateStatus value that
        /// GetLicencePlateStatus returns.
        /// </summary>
        string U_Status { get; set; }
        string U_LplGrpCode { get; set; }
        string U_WhsCode { get; set; }
        string U_Remarks { get; set; }
        double U_GrossWgt { get; set; }
        bool U_IsSavedInDatabase { get; set; }
        ILicencePlateItems Items { get; set; }
        ILicencePlateBatchNumbers BatchNumbers { get; set; }
        ILicencePlateSerialNumbers SerialNumbers { get; set; }
        /// <summary>
        /// OutType has a setter and is typed by the PF_LplOutType enum.
        /// </summary>
        PF_LplOutType OutType { get; set; }

        #region Inherited Properties

        /// <summary>
        /// Create Date
        /// </summary>
        [AppEnginePropertyIgnore]
        new DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        new DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        new DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        new DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        new string DataSource { get; }

        #endregion Inherited Properties

        LicencePlateStatus GetLicencePlateStatus();

        /// <summary>
        /// Register and Unregister take no arguments and report their outcome only as a bool, so
        /// callers must check the result.
        /// </summary>
        bool Register();

        bool Unregister();

        /// <summary>
        /// ChangeWarehouseCode takes the target warehouse code and an inputQuantity flag and
        /// returns a bool.
        /// </summary>
        bool ChangeWarehouseCode(string whsCode, bool inputQuantity);

        /// <summary>
        /// GetByLplCode takes a plate code and returns an int rather than a bean or a bool.
        /// </summary>
        int GetByLplCode(string lplCode);
    }

    /// <summary>
    /// Of the three child types, only this one carries AppEngineUDOChildBean, and it sets no
    /// ObjectCode.
    /// </summary>
    [AppEngineUDOChildBean]
    public interface ILicencePlateBatchNumbers : IUDOChildBean, IEnumerable<ILicencePlateBatchNumbers>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// The batch line's U_LplCode is Required and get-only, just like the parent's field.
        /// </summary>
        [AppEnginePropertyAttribute(Required = true)]
        string U_LplCode { get; }

        int U_LplItmsCode { get; set; }
        int U_LplBatchNumCode { get; set; }
        string U_BnDistNumber { get; set; }
        double U_Qty { get; set; }

        /// <summary>
        /// QtySelected and XQty carry no U_ prefix and no ignore attribute, unlike Code, Object and
        /// LogInst above.
        /// </summary>
        double QtySelected { get; set; }
        double XQty { get; set; }
    }

    /// <summary>
    /// Item lines carry no bean attributes at all, neither on the type nor on any member.
    /// </summary>
    public interface ILicencePlateItems : IUDOChildBean, IEnumerable<ILicencePlateItems>
    {
        /// <summary>
        /// DsRowNum is a get-only string, while LineId below is the int line number.
        /// </summary>
        string DsRowNum { get; }

        /// <summary>
        /// Code is redeclared with new, which hides any Code inherited from IUDOChildBean.
        /// </summary>
        new string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        string U_ItemCode { get; set; }
        double U_Qty { get; set; }
        int U_LplComp { get; set; }

        string U_LplCode { get; }

        int U_LplItmsCode { get; set; }

        string U_MngType { get; set; }

        double U_QtySel { get; set; }
        /// <summary>
        /// U_QtySel, U_QtyLeft and U_Qty are independent settable doubles, and nothing in this
        /// declaration derives one from another.
        /// </summary>
        double U_QtyLeft { get; set; }

        bool U_IsClosed { get; set; }
        string WhsCode { get; set; }

        double XQty { get; set; }
    }

    /// <summary>
    /// Serial number lines, like item lines, carry no bean attributes and also redeclare Code with
    /// new.
    /// </summary>
    public interface ILicencePlateSerialNumbers : IUDOChildBean, IEnumerable<ILicencePlateSerialNumbers>
    {
        new string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        string U_LplCode { get; }

        int U_LplItmsCode { get; set; }

        int U_LplSerialNumCode { get; set; }

        int U_SnSysNumber { get; set; }
        string U_SnDistNumber { get; set; }
        string U_SnMnfSerial { get; set; }
        string U_SnLotNumber { get; set; }
        /// <summary>
        /// Picked is a settable bool with no U_ prefix, placed after the four serial identifiers.
        /// </summary>
        bool Picked { get; set; }
    }
}
