/*
 * Declares a serial number record bound to table @CT_SR_OCAS and object type CT_SR_CA_Doc_SN. Its
 * members match ITransactionSerialNumber, plus U_CABaseDocEntry. Each record holds link integers,
 * a direction string, item, batch and container codes, warehouse and bin location, and ten slots
 * each of string, date, time, integer and double attributes.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;


namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber
{
    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_OCAS", ObjectType = "CT_SR_CA_Doc_SN")]
    public interface ICATransactionSerialNumber : IUDOBean
    {

        #region Properties 

        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        /// <summary>
        /// U_BaseEntry and U_BaseDocEntry are separate integers. U_CABaseDocEntry below adds a
        /// third link.
        /// </summary>
        int U_BaseEntry { get; set; }
        int U_BaseDocEntry { get; set; }
        /// <summary>
        /// Direction is held as a free string. The typed Directions filter exists only on
        /// IDocumentMasterData.
        /// </summary>
        string U_Direction { get; set; }
        string U_Confirm { get; set; }
        string U_Accepted { get; set; }
        string U_ItemCode { get; set; }
        string U_Revision { get; set; }
        string U_Remarks { get; set; }
        string U_DistNumber { get; set; }
        /// <summary>
        /// The record keeps two container codes, U_SSCC and U_ToSSCC, so one line can refer to both
        /// a current and a target container.
        /// </summary>
        string U_SSCC { get; set; }
        string U_ToSSCC { get; set; }
        string U_SN { get; set; }
        string U_SNSourceCode { get; set; }
        string U_WhsCode { get; set; }
        string U_BinCode { get; set; }
        string U_STempl { get; set; }
        string U_PoolCode { get; set; }
        /// <summary>
        /// All three status fields are ints here, unlike the string U_Status on the batch number
        /// interfaces.
        /// </summary>
        int U_Status { get; set; }
        int U_LStatus { get; set; }
        int U_PStatus { get; set; }
        DateTime U_ProdDate { get; set; }
        /// <summary>
        /// Ten string attribute slots, numbered 1 to 10. The shown code gives no fixed meaning to
        /// any slot.
        /// </summary>
        string U_SAttr1 { get; set; }
        string U_SAttr2 { get; set; }
        string U_SAttr3 { get; set; }
        string U_SAttr4 { get; set; }
        string U_SAttr5 { get; set; }
        string U_SAttr6 { get; set; }
        string U_SAttr7 { get; set; }
        string U_SAttr8 { get; set; }
        string U_SAttr9 { get; set; }
        string U_SAttr10 { get; set; }
        /// <summary>
        /// Ten DateTime slots. Being value types, they cannot be null.
        /// </summary>
        DateTime U_DAttr1 { get; set; }
        DateTime U_DAttr2 { get; set; }
        DateTime U_DAttr3 { get; set; }
        DateTime U_DAttr4 { get; set; }
        DateTime U_DAttr5 { get; set; }
        DateTime U_DAttr6 { get; set; }
        DateTime U_DAttr7 { get; set; }
        DateTime U_DAttr8 { get; set; }
        DateTime U_DAttr9 { get; set; }
        DateTime U_DAttr10 { get; set; }
        /// <summary>
        /// A second group of ten DateTime slots, alongside the U_DAttr group.
        /// </summary>
        DateTime U_TAttr1 { get; set; }
        DateTime U_TAttr2 { get; set; }
        DateTime U_TAttr3 { get; set; }
        DateTime U_TAttr4 { get; set; }
        DateTime U_TAttr5 { get; set; }
        DateTime U_TAttr6 { get; set; }
        DateTime U_TAttr7 { get; set; }
        DateTime U_TAttr8 { get; set; }
        DateTime U_TAttr9 { get; set; }
        DateTime U_TAttr10 { get; set; }
        /// <summary>
        /// Ten int slots, each defaulting to 0 when unset.
        /// </summary>
        int U_IAttr1 { get; set; }
        int U_IAttr2 { get; set; }
        int U_IAttr3 { get; set; }
        int U_IAttr4 { get; set; }
        int U_IAttr5 { get; set; }
        int U_IAttr6 { get; set; }
        int U_IAttr7 { get; set; }
        int U_IAttr8 { get; set; }
        int U_IAttr9 { get; set; }
        int U_IAttr10 { get; set; }
        /// <summary>
        /// Ten double slots, each defaulting to 0.0 when unset.
        /// </summary>
        double U_NAttr1 { get; set; }
        double U_NAttr2 { get; set; }
        double U_NAttr3 { get; set; }
        double U_NAttr4 { get; set; }
        double U_NAttr5 { get; set; }
        double U_NAttr6 { get; set; }
        double U_NAttr7 { get; set; }
        double U_NAttr8 { get; set; }
        double U_NAttr9 { get; set; }
        double U_NAttr10 { get; set; }
        /// <summary>
        /// This is the only member that ITransactionSerialNumber does not share.
        /// </summary>
        int U_CABaseDocEntry { get; set; }
        [AppEnginePropertyReadOnly()]
        string U_AncestorsSignature { get; set; }
        #endregion

    }
}
