/*
 * Converts a batch-number record between its business object and its serializable model. ToModel
 * copies the object's fields, including Code and two fields that are only read, into a new model
 * and then lets the base class add the user-defined fields. Update and FillNew write the same set
 * of fields back onto an existing object; neither writes Code. Update clears nullable fields the
 * model leaves empty, using 0 for numbers and default(DateTime) for dates. FillNew skips those
 * fields, so the object keeps its prior values. Both then hand the user-defined fields to the base
 * class.
 */
using System;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionBatchNumber
{
    public class TransactionBatchNumberSerializer : CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.UdoBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber, CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber.ITransactionBatchNumber>
    {
        
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber ToModel(ITransactionBatchNumber udo)
        {
            // The model is created fresh on each call, and the business object is only read.
            CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber transactionbatchnumber = new CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber();
            // Code reaches the model here, but neither Update nor FillNew writes it back, so a
            // changed Code in the model has no effect on the object.
            transactionbatchnumber.Code = udo.Code;
            transactionbatchnumber.U_ItemCode = udo.U_ItemCode;
            transactionbatchnumber.U_SysNumber = udo.U_SysNumber;
            transactionbatchnumber.U_VndDate = udo.U_VndDate;
            transactionbatchnumber.U_ExpiryDate = udo.U_ExpiryDate;
            transactionbatchnumber.U_ExpiryTime = udo.U_ExpiryTime;
            transactionbatchnumber.U_ConsDate = udo.U_ConsDate;
            transactionbatchnumber.U_LstInDate = udo.U_LstInDate;
            transactionbatchnumber.U_InDate = udo.U_InDate;
            transactionbatchnumber.U_NxtInDate = udo.U_NxtInDate;
            transactionbatchnumber.U_WExDate = udo.U_WExDate;
            transactionbatchnumber.U_WCoDate = udo.U_WCoDate;
            transactionbatchnumber.U_BaseEntry = udo.U_BaseEntry;
            transactionbatchnumber.U_BaseType = udo.U_BaseType;
            transactionbatchnumber.U_MnfDocEntry = udo.U_MnfDocEntry;
            transactionbatchnumber.U_MnfSerial = udo.U_MnfSerial;
            transactionbatchnumber.U_SupNumber = udo.U_SupNumber;
            transactionbatchnumber.U_DistNumber = udo.U_DistNumber;
            transactionbatchnumber.U_Revision = udo.U_Revision;
            transactionbatchnumber.U_RevisionDesc = udo.U_RevisionDesc;
            transactionbatchnumber.U_Status = udo.U_Status;
            transactionbatchnumber.U_Notes = udo.U_Notes;
            transactionbatchnumber.U_AdmDate = udo.U_AdmDate;
            transactionbatchnumber.U_LotNumber = udo.U_LotNumber;
            transactionbatchnumber.U_QCAction = udo.U_QCAction;
            transactionbatchnumber.U_QCStatus = udo.U_QCStatus;
            transactionbatchnumber.U_QCSDate = udo.U_QCSDate;
            transactionbatchnumber.U_QCADate = udo.U_QCADate;
            transactionbatchnumber.U_Remarks = udo.U_Remarks;
            transactionbatchnumber.U_BestBefDate = udo.U_BestBefDate;
            transactionbatchnumber.U_Origin = udo.U_Origin;
            // DSNumOfRelatedSN and U_AncestorsSignature go only one way: neither Update nor
            // FillNew copies them back onto the object.
            transactionbatchnumber.DSNumOfRelatedSN = udo.DSNumOfRelatedSN;
            transactionbatchnumber.U_AncestorsSignature = udo.U_AncestorsSignature;
            // The user-defined fields are filled after every fixed field.
            base.UDFsToModel(udo, transactionbatchnumber);
            
            

            return transactionbatchnumber;
        }
        public override ITransactionBatchNumber Update(ITransactionBatchNumber udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber model)
        {
            		// Update starts at U_ItemCode and leaves Code and U_CABaseDocEntry untouched;
            		// CATransactionBatchNumberSerializer writes both.
            		udo.U_ItemCode = model.U_ItemCode;
                		// A missing number writes 0 instead of keeping the old value; for example,
                		// a null U_SysNumber on an object holding 17 results in 0.
                		if (model.U_SysNumber.HasValue)
                        {
                			udo.U_SysNumber = model.U_SysNumber.Value;
                        }
                        else
                        {
                            udo.U_SysNumber = 0;
                        }
                       
                		// A missing date is stored as default(DateTime), which is 0001-01-01
                		// 00:00:00, so an empty model date clears the stored one. Each date field
                		// below follows this rule.
                		if (model.U_VndDate.HasValue)
                        {
                			udo.U_VndDate = model.U_VndDate.Value;
                        }
                        else
                        {
                            udo.U_VndDate = default(DateTime);
                        }
                       
                		if (model.U_ExpiryDate.HasValue)
                        {
                			udo.U_ExpiryDate = model.U_ExpiryDate.Value;
                        }
                        else
                        {
                            udo.U_ExpiryDate = default(DateTime);
                        }
                       
                		// U_ExpiryTime is a DateTime too and is reset to the same minimum value
                		// when empty.
                		if (model.U_ExpiryTime.HasValue)
                        {
                			udo.U_ExpiryTime = model.U_ExpiryTime.Value;
                        }
                        else
                        {
                            udo.U_ExpiryTime = default(DateTime);
                        }
                       
                		if (model.U_ConsDate.HasValue)
                        {
                			udo.U_ConsDate = model.U_ConsDate.Value;
                        }
                        else
                        {
                            udo.U_ConsDate = default(DateTime);
                        }
                       
                		if (model.U_LstInDate.HasValue)
                        {
                			udo.U_LstInDate = model.U_LstInDate.Value;
                        }
                        else
                        {
                            udo.U_LstInDate = default(DateTime);
                        }
                       
                		if (model.U_InDate.HasValue)
                        {
                			udo.U_InDate = model.U_InDate.Value;
                        }
                        else
                        {
                            udo.U_InDate = default(DateTime);
                        }
                       
                		if (model.U_NxtInDate.HasValue)
                        {
                			udo.U_NxtInDate = model.U_NxtInDate.Value;
                        }
                        else
                        {
                            udo.U_NxtInDate = default(DateTime);
                        }
                        
                		if (model.U_WExDate.HasValue)
                        {
                			udo.U_WExDate = model.U_WExDate.Value;
                        }
                        else
                        {
                            udo.U_WExDate = default(DateTime);
                        }
                       
                		if (model.U_WCoDate.HasValue)
                        {
                			udo.U_WCoDate = model.U_WCoDate.Value;
                        }
                        else
                        {
                            udo.U_WCoDate = default(DateTime);
                        }
                        
                		// U_BaseEntry and U_MnfDocEntry fall back to 0 when absent.
                		if (model.U_BaseEntry.HasValue)
                        {
                			udo.U_BaseEntry = model.U_BaseEntry.Value;
                        }
                        else
                        {
                            udo.U_BaseEntry = 0;
                        }
                       
                		// Reference-type fields such as U_BaseType are copied with no null check,
                		// so a null in the model replaces the stored value, both here and in
                		// FillNew.
                		udo.U_BaseType = model.U_BaseType;
                		if (model.U_MnfDocEntry.HasValue)
                        {
                			udo.U_MnfDocEntry = model.U_MnfDocEntry.Value;
                        }
                        else
                        {
                            udo.U_MnfDocEntry = 0;
                        }
                       
                		udo.U_MnfSerial = model.U_MnfSerial;
                		udo.U_SupNumber = model.U_SupNumber;
                		udo.U_DistNumber = model.U_DistNumber;
                		udo.U_Revision = model.U_Revision;
                		udo.U_RevisionDesc = model.U_RevisionDesc;
                		udo.U_Status = model.U_Status;
                		udo.U_Notes = model.U_Notes;
                		if (model.U_AdmDate.HasValue)
                        {
                			udo.U_AdmDate = model.U_AdmDate.Value;
                        }
                        else
                        {
                            udo.U_AdmDate = default(DateTime);
                        }
                       
                		udo.U_LotNumber = model.U_LotNumber;
                		udo.U_QCAction = model.U_QCAction;
                		udo.U_QCStatus = model.U_QCStatus;
                		if (model.U_QCSDate.HasValue)
                        {
                			udo.U_QCSDate = model.U_QCSDate.Value;
                        }
                        else
                        {
                            udo.U_QCSDate = default(DateTime);
                        }
                       
                		if (model.U_QCADate.HasValue)
                        {
                			udo.U_QCADate = model.U_QCADate.Value;
                        }
                        else
                        {
                            udo.U_QCADate = default(DateTime);
                        }
                        
                		udo.U_Remarks = model.U_Remarks;
                		// U_BestBefDate is the last date handled, and it follows the same
                		// default(DateTime) reset.
                		if (model.U_BestBefDate.HasValue)
                        {
                			udo.U_BestBefDate = model.U_BestBefDate.Value;
                        }
                        else
                        {
                            udo.U_BestBefDate = default(DateTime);
                        }
                       
                		udo.U_Origin = model.U_Origin;
                
            // The user-defined fields are applied after the fixed fields, with the same flag value
            // that FillNew uses.
            base.UDFsToUdo(udo, model,true);

            
            
            return udo;
        }
        
        /// <summary>
        /// Writes the same field set as Update but skips any nullable field the model leaves empty.
        /// For example, a null U_WExDate keeps udo.U_WExDate as it was instead of resetting it to
        /// the minimum date.
        /// </summary>
        public override ITransactionBatchNumber FillNew(ITransactionBatchNumber udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.TransactionBatchNumber model)
        {
            		udo.U_ItemCode = model.U_ItemCode;
                		// Each HasValue check guards only the single assignment beneath it, so an
                		// empty number or date leaves the object's current value in place.
                		if (model.U_SysNumber.HasValue)
                			udo.U_SysNumber = model.U_SysNumber.Value;
                		if (model.U_VndDate.HasValue)
                			udo.U_VndDate = model.U_VndDate.Value;
                		if (model.U_ExpiryDate.HasValue)
                			udo.U_ExpiryDate = model.U_ExpiryDate.Value;
                		if (model.U_ExpiryTime.HasValue)
                			udo.U_ExpiryTime = model.U_ExpiryTime.Value;
                		if (model.U_ConsDate.HasValue)
                			udo.U_ConsDate = model.U_ConsDate.Value;
                		if (model.U_LstInDate.HasValue)
                			udo.U_LstInDate = model.U_LstInDate.Value;
                		if (model.U_InDate.HasValue)
                			udo.U_InDate = model.U_InDate.Value;
                		if (model.U_NxtInDate.HasValue)
                			udo.U_NxtInDate = model.U_NxtInDate.Value;
                		if (model.U_WExDate.HasValue)
                			udo.U_WExDate = model.U_WExDate.Value;
                		if (model.U_WCoDate.HasValue)
                			udo.U_WCoDate = model.U_WCoDate.Value;
                		if (model.U_BaseEntry.HasValue)
                			udo.U_BaseEntry = model.U_BaseEntry.Value;
                		udo.U_BaseType = model.U_BaseType;
                		if (model.U_MnfDocEntry.HasValue)
                			udo.U_MnfDocEntry = model.U_MnfDocEntry.Value;
                		udo.U_MnfSerial = model.U_MnfSerial;
                		udo.U_SupNumber = model.U_SupNumber;
                		udo.U_DistNumber = model.U_DistNumber;
                		udo.U_Revision = model.U_Revision;
                		udo.U_RevisionDesc = model.U_RevisionDesc;
                		udo.U_Status = model.U_Status;
                		udo.U_Notes = model.U_Notes;
                		if (model.U_AdmDate.HasValue)
                			udo.U_AdmDate = model.U_AdmDate.Value;
                		udo.U_LotNumber = model.U_LotNumber;
                		udo.U_QCAction = model.U_QCAction;
                		udo.U_QCStatus = model.U_QCStatus;
                		if (model.U_QCSDate.HasValue)
                			udo.U_QCSDate = model.U_QCSDate.Value;
                		if (model.U_QCADate.HasValue)
                			udo.U_QCADate = model.U_QCADate.Value;
                		udo.U_Remarks = model.U_Remarks;
                		if (model.U_BestBefDate.HasValue)
                			udo.U_BestBefDate = model.U_BestBefDate.Value;
                		// U_Origin, like the other strings, is written even when it is null.
                		udo.U_Origin = model.U_Origin;
                       
            // The user-defined fields are copied last, after every fixed field has been handled.
            base.UDFsToUdo(udo, model,true);
            return udo;
        }

        
    }
}
