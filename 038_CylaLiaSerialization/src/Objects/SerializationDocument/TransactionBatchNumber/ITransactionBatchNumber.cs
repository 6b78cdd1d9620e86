/*
 * Declares a batch number record bound to table @CT_SR_OSDB and object type CT_SR_Doc_BN.
 * IDocumentMasterData.GetTransactionBatchNumbers returns lists of this type. Unlike
 * ICATransactionBatchNumber, it has a get-only Code and no U_CABaseDocEntry.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core2.Beans;

namespace CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber
{
    [AppEngineUDOBean(Ignore = false, TableName = "@CT_SR_OSDB", ObjectType = "CT_SR_Doc_BN")]
    public interface ITransactionBatchNumber : IUDOBean
	{

		#region Properties 

		/// <summary>
		/// Code is the master key and has only a getter, so implementers must fill it through some
		/// path other than this interface.
		/// </summary>
		[AppEngineProperty(IsMasterKey = true)]
		string Code { get;}
		string U_ItemCode { get; set; }
		int U_SysNumber { get; set; }
		DateTime U_VndDate { get; set; }
		DateTime U_ExpiryDate { get; set; }
		DateTime U_ExpiryTime { get; set; }
		DateTime U_ConsDate { get; set; }
		DateTime U_LstInDate { get; set; }
		DateTime U_InDate { get; set; }
		DateTime U_NxtInDate { get; set; }
		DateTime U_WExDate { get; set; }
		DateTime U_WCoDate { get; set; }
		int U_BaseEntry { get; set; }
		string U_BaseType { get; set; }
		int U_MnfDocEntry { get; set; }
		string U_MnfSerial { get; set; }
		string U_SupNumber { get; set; }
		string U_DistNumber { get; set; }
		string U_Revision { get; set; }
		string U_RevisionDesc { get; set; }
		string U_Status { get; set; }
		string U_Notes { get; set; }
		DateTime U_AdmDate { get; set; }
		string U_LotNumber { get; set; }
		string U_QCAction { get; set; }
		string U_QCStatus { get; set; }
		DateTime U_QCSDate { get; set; }
		DateTime U_QCADate { get; set; }
		string U_Remarks { get; set; }
		DateTime U_BestBefDate { get; set; }
		string U_Origin { get; set; }
		/// <summary>
		/// This count is get-only with no attribute, while U_AncestorsSignature below is marked
		/// read-only yet settable.
		/// </summary>
		int DSNumOfRelatedSN { get; }
        [AppEnginePropertyReadOnly()]
        string U_AncestorsSignature { get; set; }

        #endregion
    }
}
