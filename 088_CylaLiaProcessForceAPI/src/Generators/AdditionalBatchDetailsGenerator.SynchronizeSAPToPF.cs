/*
 * Copies one batch's details from the SAP record into the matching ProcessForce additional batch
 * details document. The method reads every column of the batch row into locals and turns dates in
 * year 1899 into DateTime.MinValue. It then loads the document for the same item and batch,
 * converts the two status codes, overwrites the standard fields and copies every user-defined
 * field that has a matching column. The document is saved with FromDI raised only for the Update
 * call.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using static CylaLia.ProcessForce.API.Queries.Query;
using System;

namespace CylaLia.ProcessForce.API.Generators
{
	public partial class AdditionalBatchDetailsGenerator
	{
		internal static void SynchronizeSAPToPF(string Token,string ItemCode,string BatchNumber)
		{
			// The recordset stays open until after Update, because the user-defined field loop
			// below still reads from it.
			using(CTRecordset SAPRecord = SystemQueries.GetBatchAllDetails(Token,ItemCode,BatchNumber))
			{
				// Status goes through Convert.ToInt32, so any numeric column type is accepted,
				// while the direct casts below throw InvalidCastException unless the stored value
				// has exactly the cast type.
				int U_Status = (int)Convert.ToInt32(SAPRecord.Fields.Item("Status").Value);
				string U_RevisionDesc = (string)SAPRecord.Fields.Item("U_RevisionDesc").Value;
				string U_MnfSerial = (string)SAPRecord.Fields.Item("MnfSerial").Value;
				string U_SupNumber = (string)SAPRecord.Fields.Item("U_SupNumber").Value;
				string U_LotNumber = (string)SAPRecord.Fields.Item("LotNumber").Value;
				DateTime U_ExpiryDate = (DateTime)SAPRecord.Fields.Item("ExpDate").Value;
				DateTime U_VndDate = (DateTime)SAPRecord.Fields.Item("MnfDate").Value;
				DateTime U_AdmDate = (DateTime)SAPRecord.Fields.Item("InDate").Value;
				string Location = (string)SAPRecord.Fields.Item("Location").Value;
				string U_Notes = (string)SAPRecord.Fields.Item("Notes").Value;
				int Specification = (int)SAPRecord.Fields.Item("U_ExpiryTime").Value;
				DateTime U_ConsDate = (DateTime)SAPRecord.Fields.Item("U_ConsDate").Value;
				DateTime U_InDate = (DateTime)SAPRecord.Fields.Item("U_InDate").Value;
				DateTime U_LstInDate = (DateTime)SAPRecord.Fields.Item("U_LstInDate").Value;
				DateTime U_NxtInDate = (DateTime)SAPRecord.Fields.Item("U_NxtInDate").Value;
				int U_MnfDocEntry = (int)SAPRecord.Fields.Item("U_MnfDocEntry").Value;
				DateTime U_WCoDate = (DateTime)SAPRecord.Fields.Item("U_WCoDate").Value;
				string U_Revision = (string)SAPRecord.Fields.Item("U_Revision").Value;
				DateTime U_WExDate = (DateTime)SAPRecord.Fields.Item("U_WExDate").Value;
				string U_QCStatus = (string)SAPRecord.Fields.Item("U_QCStatus").Value;
				string U_Remarks = (string)SAPRecord.Fields.Item("U_Remarks").Value;
				DateTime U_BestBefDate = (DateTime)SAPRecord.Fields.Item("U_BestBefDate").Value;
				string U_Origin = (string)SAPRecord.Fields.Item("U_Origin").Value;
				// Any date in year 1899 is stored as DateTime.MinValue. For example, 1899-06-01
				// becomes MinValue, while 1900-01-01 passes through unchanged.
				U_ExpiryDate = U_ExpiryDate.Year == 1899 ? DateTime.MinValue : U_ExpiryDate;
				U_VndDate = U_VndDate.Year == 1899 ? DateTime.MinValue : U_VndDate;
				U_AdmDate = U_AdmDate.Year == 1899 ? DateTime.MinValue : U_AdmDate;
				U_ConsDate = U_ConsDate.Year == 1899 ? DateTime.MinValue : U_ConsDate;
				U_InDate = U_InDate.Year == 1899 ? DateTime.MinValue : U_InDate;
				U_LstInDate = U_LstInDate.Year == 1899 ? DateTime.MinValue : U_LstInDate;
				U_NxtInDate = U_NxtInDate.Year == 1899 ? DateTime.MinValue : U_NxtInDate;
				U_WCoDate = U_WCoDate.Year == 1899 ? DateTime.MinValue : U_WCoDate;
				U_WExDate = U_WExDate.Year == 1899 ? DateTime.MinValue : U_WExDate;
				U_BestBefDate = U_BestBefDate.Year == 1899 ? DateTime.MinValue : U_BestBefDate;
				var AdditionalBatchDetail = (AdditionalBatchDetails)UdoFactoryClass.CreateDocument(Token,ObjectTypes.AdditionalBatchDetails);
				// The existing document is loaded first, so any field not assigned below keeps its
				// stored value.
				AdditionalBatchDetail.GetByItemCodeAndDistNumber(ItemCode,BatchNumber);
				AdditionalBatchDetail.U_QCStatus = QCStatusConverter.Convert(U_QCStatus);
				BatchStatus _U_Status;
				// The raw integer is cast to the SAP batch status enum before conversion, so
				// values outside that enum reach the converter unchanged as numbers.
				_U_Status = BatchStatusConverter.Convert((SAPbobsCOM.BoDefaultBatchStatus)U_Status);
				AdditionalBatchDetail.U_Status = _U_Status;
				AdditionalBatchDetail.U_ConsDate = U_ConsDate;
				AdditionalBatchDetail.U_ExpiryDate = U_ExpiryDate;
				AdditionalBatchDetail.U_Revision = U_Revision;
				AdditionalBatchDetail.U_RevisionDesc = U_RevisionDesc;
				AdditionalBatchDetail.U_MnfDocEntry = U_MnfDocEntry;
				AdditionalBatchDetail.U_WCoDate = U_WCoDate;
				AdditionalBatchDetail.U_WExDate = U_WExDate;
				AdditionalBatchDetail.U_NxtInDate = U_NxtInDate;
				AdditionalBatchDetail.U_LstInDate = U_LstInDate;
				AdditionalBatchDetail.U_InDate = U_InDate;
				AdditionalBatchDetail.U_AdmDate = U_AdmDate;
				AdditionalBatchDetail.U_MnfSerial = U_MnfSerial;
				AdditionalBatchDetail.U_SupNumber = U_SupNumber;
				AdditionalBatchDetail.U_VndDate = U_VndDate;
				AdditionalBatchDetail.U_LotNumber = U_LotNumber;
				AdditionalBatchDetail.U_Notes = U_Notes;
				AdditionalBatchDetail.U_Remarks = U_Remarks;
				AdditionalBatchDetail.U_BestBefDate = U_BestBefDate;
				AdditionalBatchDetail.U_Origin = U_Origin;
				// The flag is raised just before Update and cleared right after it.
				AdditionalBatchDetail.FromDI = true;
				// Each user-defined field of the document is filled from the recordset column with
				// the same name.
				foreach(string s in AdditionalBatchDetail.UDFItems.getUDFNames())
				{
					// Any failure, such as a missing column or a rejected value, is swallowed, and
					// that field is left unassigned by this loop.
					try
					{
						var x = SAPRecord.Fields.Item(s).Value;
						AdditionalBatchDetail.UDFItems.Item(s).Value = x;
					}
					catch(Exception)
					{
					}
				}
				AdditionalBatchDetail.Update();
				AdditionalBatchDetail.FromDI = false;
			}
		}
	}
}
