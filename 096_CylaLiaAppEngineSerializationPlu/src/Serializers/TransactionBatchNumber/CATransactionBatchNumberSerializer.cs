/*
 * Converts a batch-number record between its business object and its serializable model. ToModel
 * copies the stored fields, including two that are only read, into a new model and then lets the
 * base class fill the user-defined fields. Update and FillNew copy the same writable fields back
 * onto an existing object, including Code and U_CABaseDocEntry. Update clears every nullable field
 * the model leaves empty, using 0 for numbers and default(DateTime) for dates. FillNew skips those
 * fields, so the object keeps its current values. Both methods end by handing the user-defined
 * fields to the base class. The System import supplies DateTime for those defaults.
 */
using System;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber;
using CATransactionBatchNumber = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.CATransactionBatchNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionBatchNumber
{
    public class CATransactionBatchNumberSerializer : CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization.UdoBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.CATransactionBatchNumber, CylaLia.Serialization.Objects.SerializationDocument.TransactionBatchNumber.ICATransactionBatchNumber>
    {
        
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.CATransactionBatchNumber ToModel(ICATransactionBatchNumber udo)
        {
            // Each call returns a new model; the business object itself is only read.
            CATransactionBatchNumber catransactionbatchnumber = new CATransactionBatchNumber();
            catransactionbatchnumber.Code = udo.Code;
            catransactionbatchnumber.U_ItemCode = udo.U_ItemCode;
            catransactionbatchnumber.U_SysNumber = udo.U_SysNumber;
            catransactionbatchnumber.U_VndDate = udo.U_VndDate;
            catransactionbatchnumber.U_ExpiryDate = udo.U_ExpiryDate;
            catransactionbatchnumber.U_ExpiryTime = udo.U_ExpiryTime;
            catransactionbatchnumber.U_ConsDate = udo.U_ConsDate;
            catransactionbatchnumber.U_LstInDate = udo.U_LstInDate;
            catransactionbatchnumber.U_InDate = udo.U_InDate;
            catransactionbatchnumber.U_NxtInDate = udo.U_NxtInDate;
            catransactionbatchnumber.U_WExDate = udo.U_WExDate;
            catransactionbatchnumber.U_WCoDate = udo.U_WCoDate;
            catransactionbatchnumber.U_BaseEntry = udo.U_BaseEntry;
            catransactionbatchnumber.U_BaseType = udo.U_BaseType;
            catransactionbatchnumber.U_MnfDocEntry = udo.U_MnfDocEntry;
            catransactionbatchnumber.U_MnfSerial = udo.U_MnfSerial;
            catransactionbatchnumber.U_SupNumber = udo.U_SupNumber;
            catransactionbatchnumber.U_DistNumber = udo.U_DistNumber;
            catransactionbatchnumber.U_Revision = udo.U_Revision;
            catransactionbatchnumber.U_RevisionDesc = udo.U_RevisionDesc;
            catransactionbatchnumber.U_Status = udo.U_Status;
            catransactionbatchnumber.U_Notes = udo.U_Notes;
            catransactionbatchnumber.U_AdmDate = udo.U_AdmDate;
            catransactionbatchnumber.U_LotNumber = udo.U_LotNumber;
            catransactionbatchnumber.U_QCAction = udo.U_QCAction;
            catransactionbatchnumber.U_QCStatus = udo.U_QCStatus;
            catransactionbatchnumber.U_QCSDate = udo.U_QCSDate;
            catransactionbatchnumber.U_QCADate = udo.U_QCADate;
            catransactionbatchnumber.U_Remarks = udo.U_Remarks;
            catransactionbatchnumber.U_BestBefDate = udo.U_BestBefDate;
            catransactionbatchnumber.U_Origin = udo.U_Origin;
            // U_CABaseDocEntry is the one stored field this serializer maps beyond those of
            // TransactionBatchNumberSerializer.
            catransactionbatchnumber.U_CABaseDocEntry = udo.U_CABaseDocEntry;
            // DSNumOfRelatedSN and U_AncestorsSignature travel only from the object to the model.
            // Neither Update nor FillNew writes them back, so changes made to them in the model
            // never reach the object.
            catransactionbatchnumber.DSNumOfRelatedSN = udo.DSNumOfRelatedSN;
            catransactionbatchnumber.U_AncestorsSignature = udo.U_AncestorsSignature;
            // The user-defined fields are added after every fixed field has been copied.
            base.UDFsToModel(udo, catransactionbatchnumber);
            
            

            return catransactionbatchnumber;
        }
        public override ICATransactionBatchNumber Update(ICATransactionBatchNumber udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.CATransactionBatchNumber model)
        {
            		// This Update writes Code from the model, unlike
            		// TransactionBatchNumberSerializer.Update, so the model must carry the
            		// intended Code or the object's existing Code is replaced.
            		udo.Code = model.Code;
                		udo.U_ItemCode = model.U_ItemCode;
                		// Nullable numbers follow a reset rule. A missing value writes 0 instead
                		// of keeping the old one; for example, a null U_SysNumber on an object
                		// holding 42 leaves 0.
                		if (model.U_SysNumber.HasValue)
                        {
                			udo.U_SysNumber = model.U_SysNumber.Value;
                        }
                        else
                        {
                            udo.U_SysNumber = 0;
                        }
                       
                		// Missing dates are written as default(DateTime), which is 0001-01-01
                		// 00:00:00. An empty date in the model therefore clears the stored date,
                		// and every date field below follows the same rule.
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
                       
                		// U_ExpiryTime is a DateTime as well, so an empty value becomes the same
                		// minimum date and time.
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
                        
                		// U_BaseEntry and U_MnfDocEntry both fall back to 0 when the model leaves
                		// them empty.
                		if (model.U_BaseEntry.HasValue)
                        {
                			udo.U_BaseEntry = model.U_BaseEntry.Value;
                        }
                        else
                        {
                            udo.U_BaseEntry = 0;
                        }
                       
                		// Reference-type fields such as U_BaseType are copied with no null check.
                		// A null in the model therefore overwrites the stored value, both here and
                		// in FillNew.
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
                		// U_AdmDate, U_QCSDate, U_QCADate and U_BestBefDate all reset to
                		// default(DateTime) when the model value is null.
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
                		if (model.U_BestBefDate.HasValue)
                        {
                			udo.U_BestBefDate = model.U_BestBefDate.Value;
                        }
                        else
                        {
                            udo.U_BestBefDate = default(DateTime);
                        }
                       
                		udo.U_Origin = model.U_Origin;
                		// When the model has no U_CABaseDocEntry, the object's value becomes 0.
                		if (model.U_CABaseDocEntry.HasValue)
                        {
                			udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value;
                        }
                        else
                        {
                            udo.U_CABaseDocEntry = 0;
                        }
                       
            // The user-defined fields are written only after all the fixed fields, and with the
            // same flag value that FillNew passes.
            base.UDFsToUdo(udo, model,true);

            
            
            return udo;
        }
        
        /// <summary>
        /// Writes the same fields as Update, including Code, but any nullable field left empty in
        /// the model is skipped. For example, a null U_ExpiryDate leaves udo.U_ExpiryDate at
        /// whatever value it held when the object was passed in.
        /// </summary>
        public override ICATransactionBatchNumber FillNew(ICATransactionBatchNumber udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionBatchNumber.CATransactionBatchNumber model)
        {
            		udo.Code = model.Code;
                		udo.U_ItemCode = model.U_ItemCode;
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
                		// Non-nullable fields, strings among them, are still copied
                		// unconditionally, so a null string in the model is stored as null.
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
                		udo.U_Origin = model.U_Origin;
                		// An empty U_CABaseDocEntry keeps the object's existing value, whereas
                		// Update would set it to 0.
                		if (model.U_CABaseDocEntry.HasValue)
                			udo.U_CABaseDocEntry = model.U_CABaseDocEntry.Value;
                       

            // The model's user-defined fields are applied last, after the fixed fields.
            base.UDFsToUdo(udo, model,true);

            return udo;
        }

        
    }
}
