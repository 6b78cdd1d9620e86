using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.WMS.API.BusinessObjects.StorageUnit
{
    [AppEngineUDOBean(ObjectType = "CT_WMS_OSTU", TableName = "@CT_WMS_OSTU",Ignore = false)]
    public interface IStorageUnit : IUDOBean
    {
        #region UDO properties

        [AppEngineProperty(IsMasterKey = true)]
        /// <summary>
        //// Code
        /// </summary>
        string Code { get; set; }
        [AppEnginePropertyIgnore]
        /// <summary>
        //// U_DocEntry
        /// </summary>
        int DocEntry { get; }

        /// <summary>
        //// U_Code
        /// </summary>
        string U_Code { get; set; }

        /// <summary>
        //// U_WhsCode
        /// </summary>
        string U_WhsCode { get; set; }

        /// <summary>
        //// U_BinCode
        /// </summary>
        string U_BinCode { get; set; }

        /// <summary>
        //// U_BinAbs
        /// </summary>
        int U_BinAbs { get; set; }

        /// <summary>
        //// U_Status
        /// </summary>
        string U_Status { get; set; }

        /// <summary>
        //// U_GrossWgt
        /// </summary>
        double U_GrossWgt { get; set; }

        /// <summary>
        //// U_NetWgt
        /// </summary>
        double U_NetWgt { get; set; }

        /// <summary>
        //// U_Type
        /// </summary>
        string U_Type { get; set; }

        /// <summary>
        //// U_Parent
        /// </summary>
        string U_Parent { get; set; }

        /// <summary>
        //// U_SSCC
        /// </summary>
        string U_SSCC { get; set; }

        /// <summary>
        //// U_Attribute1
        /// </summary>
        string U_Attribute1 { get; set; }

        /// <summary>
        //// U_Attribute2
        /// </summary>
        string U_Attribute2 { get; set; }

        /// <summary>
        //// U_Attribute3
        /// </summary>
        string U_Attribute3 { get; set; }

        /// <summary>
        //// U_Attribute4
        /// </summary>
        string U_Attribute4 { get; set; }

        /// <summary>
        //// U_Attribute5
        /// </summary>
        string U_Attribute5 { get; set; }

        /// <summary>
        //// U_Attribute6
        /// </summary>
        string U_Attribute6 { get; set; }

        /// <summary>
        //// U_Attribute7
        /// </summary>
        string U_Attribute7 { get; set; }

        /// <summary>
        //// U_Attribute8
        /// </summary>
        string U_Attribute8 { get; set; }

        /// <summary>
        //// U_Attribute9
        /// </summary>
        string U_Attribute9 { get; set; }

        /// <summary>
        //// U_Attribute10
        /// </summary>
        string U_Attribute10 { get; set; }

        /// <summary>
        //// Remarks
        /// </summary>
        string U_Remarks { get; set; }

        /// <summary>
        //// Package No
        /// </summary>
        string U_BPPackageNo { get; set; }

        /// <summary>
        //// CardCode
        /// </summary>
        string U_CardCode { get; set; }

        /// <summary>
        // StorageUnitLines
        /// </summary>
        IStorageUnitLine StorageUnitLines { get; set; }

        #endregion
    }
}
