/*
 * Declares a storage unit hierarchy node bound to table @CT_SR_ODSU and object type CT_SR_Doc_SU.
 * IDocumentMasterData lists it, in full or filtered by direction. Nodes point to others only
 * through string SSCC codes and U_BaseParentCode, not through object references.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy
{

    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_ODSU", ObjectType = "CT_SR_Doc_SU")]
    public interface ITransactionStorageUnitHierarchy : IUDOBean
    {

        #region Properties 

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string U_Code { get; set; }
        string U_SSCC { get; set; }
        string U_ParentSSCC { get; set; }
        string U_SourceSSCC { get; set; }
        int U_BaseEntry { get; set; }
        string U_Direction { get; set; }
        int U_LayerId { get; set; }
        /// <summary>
        /// Only this interface has U_BaseParentCode. The other storage unit interface has none.
        /// </summary>
        string U_BaseParentCode { get; set; }
        string U_LayerStatus { get; set; }
        string U_Confirm { get; set; }
        double U_MaxPackSize { get; set; }
        /// <summary>
        /// These four members are marked with a bare AppEngineProperty and have no U_ prefix,
        /// setting them apart from the U_ members.
        /// </summary>
        [AppEngineProperty()]
        bool Reuse { get; set; }
        [AppEngineProperty()]
        bool IsParentSU { get; set; }
        [AppEngineProperty()]
        bool DoUpdate { get; set; }
        [AppEngineProperty()]
        string Description { get; set; }
        #endregion

    }
}
