/*
 * Builds and saves one additional-batch-details record from the current row of a recordset, then
 * hands the batch's status and description to ProdSynchrToSAPBAtch. GenerateABTFromProd reads the
 * row's columns by name and turns any date in year 1899 into DateTime.MinValue. It then fills the
 * document header and copies every property that has a code from the item's details record. Header
 * UDFs are filled from columns of the same name before Add is called with FromDI set.
 * GetBatchStatusFromPRod separately turns a row's ProdStatus into a nullable batch status.
 */
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using DI = CylaLia.Core.DI;
using Enterprise = CylaLia.ProcessForce.API.Core;
using AdditionalBatchDetailsDocument = CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails.AdditionalBatchDetails;

namespace CylaLia.ProcessForce.API.Generators
{
    public partial class AdditionalBatchDetailsGenerator
    {
        /// <summary>
        /// The row in rec must expose every column named below. Unlike the UDF loop further down,
        /// these reads have no try/catch, so a failing read ends the method before any document is
        /// created.
        /// </summary>
        private static void GenerateABTFromProd(string Token, CTRecordset rec, string itemCode, int sysNymber)
        {
            string distNumber = rec.Fields.Item("DistNumber").Value;
            string uBnStatus = rec.Fields.Item("U_BnStatus").Value;
            string uDescription = rec.Fields.Item("U_Description").Value;
            int baseEntry = rec.Fields.Item("BaseEntry").Value;
            int baseType = rec.Fields.Item("BaseType").Value;
            string MnfSerial = rec.Fields.Item("MnfSerial").Value;
            string lotNumber = rec.Fields.Item("LotNumber").Value;
            System.DateTime expDate = rec.Fields.Item("ExpDate").Value;
            System.DateTime mnfDate = rec.Fields.Item("MnfDate").Value;
            System.DateTime inDate = rec.Fields.Item("InDate").Value;
            string location = rec.Fields.Item("Location").Value;
            string notes = rec.Fields.Item("Notes").Value;
            //app UDFs
            int ExpiryTime = rec.Fields.Item("U_ExpiryTime").Value;
            System.DateTime ConsDate = rec.Fields.Item("U_ConsDate").Value;
            System.DateTime InDateExternalId = rec.Fields.Item("U_InDate").Value;
            System.DateTime LstInDate = rec.Fields.Item("U_LstInDate").Value;
            System.DateTime NxtInDate = rec.Fields.Item("U_NxtInDate").Value;
            int MnfDocEntry = rec.Fields.Item("U_MnfDocEntry").Value;
            System.DateTime WCoDate = rec.Fields.Item("U_WCoDate").Value;
            string Revision = rec.Fields.Item("U_Revision").Value;
            System.DateTime WExDate = rec.Fields.Item("U_WExDate").Value;
            string QCStatus = rec.Fields.Item("U_QCStatus").Value;
            string SupNumber = rec.Fields.Item("U_SupNumber").Value;
            string UdfRemarks = rec.Fields.Item("U_Remarks").Value;
            System.DateTime bestBefDate = rec.Fields.Item("U_BestBefDate").Value;
            string origin = rec.Fields.Item("U_Origin").Value;
            // A date whose year is 1899 is treated as empty and replaced with DateTime.MinValue; a
            // date in any other year passes through unchanged. The same rule is applied to each
            // date read above.
            expDate = (expDate.Year == 1899 ? System.DateTime.MinValue : expDate);
            mnfDate = (mnfDate.Year == 1899 ? System.DateTime.MinValue : mnfDate);
            inDate = (inDate.Year == 1899 ? System.DateTime.MinValue : inDate);
            ConsDate = (ConsDate.Year == 1899 ? System.DateTime.MinValue : ConsDate);
            InDateExternalId = (InDateExternalId.Year == 1899 ? System.DateTime.MinValue : InDateExternalId);
            LstInDate = (LstInDate.Year == 1899 ? System.DateTime.MinValue : LstInDate);
            NxtInDate = (NxtInDate.Year == 1899 ? System.DateTime.MinValue : NxtInDate);
            WCoDate = (WCoDate.Year == 1899 ? System.DateTime.MinValue : WCoDate);
            WExDate = (WExDate.Year == 1899 ? System.DateTime.MinValue : WExDate);
            bestBefDate = (bestBefDate.Year == 1899 ? System.DateTime.MinValue : bestBefDate);

            AdditionalBatchDetailsDocument abt = UdoFactoryClass.CreateDocument(Token, Enterprise.ObjectTypes.AdditionalBatchDetails);
            abt.U_ItemCode = itemCode;
            abt.U_SysNumber = sysNymber;
            abt.U_DistNumber = distNumber;
            abt.U_BaseEntry = baseEntry;
            // The integer base type is stored on the document as its decimal string.
            abt.U_BaseType = baseType.ToString();
            abt.U_QCStatus = QCStatusConverter.Convert(QCStatus);
            // The converted status is kept in a local because it is also passed to the sync call
            // at the end of the method.
            BatchStatus batchStatus = BatchStatusConverter.Convert(uBnStatus);
            abt.U_Status = batchStatus;
            abt.U_ConsDate = ConsDate;
            abt.U_ExpiryDate = expDate;
            abt.U_Revision = Revision;
            abt.U_RevisionDesc = uDescription;
            abt.U_MnfDocEntry = MnfDocEntry;
            abt.U_WCoDate = WCoDate;
            abt.U_WExDate = WExDate;
            abt.U_NxtInDate = NxtInDate;
            abt.U_LstInDate = LstInDate;
            // The mapping does not follow column names: U_InDate goes to U_InDate, the standard
            // InDate goes to U_AdmDate, and MnfDate goes to U_VndDate.
            abt.U_InDate = InDateExternalId;
            abt.U_AdmDate = inDate;
            abt.U_MnfSerial = MnfSerial;
            abt.U_SupNumber = SupNumber;
            abt.U_VndDate = mnfDate;
            abt.U_LotNumber = lotNumber;
            abt.U_Notes = notes;
            abt.U_Remarks = UdfRemarks;
            abt.U_BestBefDate = bestBefDate;
            abt.U_Origin = origin;
            IItemDetails itemDetails = UdoFactoryClass.CreateDocument(Token, Enterprise.ObjectTypes.ItemDetails);
            // The item details are loaded by the same item code, so the batch gets the property
            // definitions configured for its item.
            itemDetails.GetByItemCode(itemCode);

            foreach (var item in itemDetails.Properties.Where(x => !string.IsNullOrEmpty(x.U_PrpCode)))
            {
                // Properties works as a single line buffer. Every field, including the UDFs, must
                // be set before Add appends the line, and the buffer is then reused for the next
                // property.
                abt.Properties.U_PrpCode = item.U_PrpCode;
                abt.Properties.U_Expression = item.U_Expression;
                abt.Properties.U_RangeValueFrom = item.U_RangeValueFrom;
                abt.Properties.U_RangeValueTo = item.U_RangeValueTo;
                abt.Properties.U_WordCode = item.U_WordCode;

                // Only UDF names that exist on both the batch property line and the item property
                // line are copied. Names found on only one side are skipped.
                foreach (string udfName in abt.Properties.UDFItems.getUDFNames().Where(x => item.UDFItems.getUDFNames().Contains(x)))
                {
                    abt.Properties.UDFItems.Item(udfName).Value = item.UDFItems.Item(udfName).Value;
                }

                abt.Properties.Add();
            }
            // FromDI is true only around the Add call and is set back to false once Add returns.
            abt.FromDI = true;
            foreach (string udfName in abt.UDFItems.getUDFNames())
            {
                // Each header UDF is read from a recordset column with the same name. A missing
                // column or a failed assignment is swallowed, and that UDF keeps whatever value it
                // already had.
                try
                {
                    object val = rec.Fields.Item(udfName).Value;
                    abt.UDFItems.Item(udfName).Value = val;
                }
                catch (System.Exception)
                { }
            }
            abt.Add();
            abt.FromDI = false;
            // This runs only after the document has been added, and it receives the status
            // converted from U_BnStatus together with the revision description.
            ProdSynchrToSAPBAtch(Token, itemCode, sysNymber, batchStatus, uDescription);
        }

        /// <summary>
        /// Returns null when ProdStatus is null or empty, or when reading or converting it throws.
        /// Otherwise it returns the converted status, so callers can tell "no production status"
        /// apart from a real value.
        /// </summary>
        private static BatchStatus? GetBatchStatusFromPRod(CTRecordset rec)
        {
            BatchStatus? batchStatus;
            try
            {
                string prodStatus = rec.Fields.Item("ProdStatus").Value;

                if (string.IsNullOrEmpty(prodStatus))
                {
                    batchStatus = null;
                }
                else
                {
                    batchStatus = BatchStatusConverter.Convert(prodStatus);
                }
            }
            catch
            {
                batchStatus = null;
            }
            return batchStatus;
        }
    }
}
