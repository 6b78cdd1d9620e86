/*
 * Loads a manufacturing order by DocEntry through the UDO factory and finds the document line
 * whose U_LineNum equals AdjustLineNum. It then collects the documents based on that line's
 * operation and passes the line, then each related document, to CorrectLine before DoTransaction.
 * Token selects the company connection used by the factory and by the lazily created SAP receipt
 * and issue documents.
 */
using System;
using System.Data;
using System.Linq;


using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Actions.Adjustments
{
    public class CreateAdjustment 
    {
        /// <summary>
        /// Must be set before DoAction, since loading the order and creating SAP documents both
        /// pass it on.
        /// </summary>
        public string Token;

        public DateTime DocDate { get; set; }

        public DateTime RefDate { get; set; }

        public int ManufacturingOrderDocEntry { get; set; }

        public int AdjustLineNum { get; set; }

        public void DoAction()
        {
            LoadManufacturingOrder();
            ValidateManufacturingOrder();

            IManufacturingOrderDocuments lineToCorrect = manufacturingOrder.Documents.Where(p => p.U_LineNum == AdjustLineNum).FirstOrDefault();

            // Related documents are those whose U_BaseEntry and U_BaseType equal the chosen line's
            // U_OperEntry and U_OperType.
            IManufacturingOrderDocuments[] relatedDocuments = manufacturingOrder.Documents.Where(p => p.U_BaseEntry == lineToCorrect.U_OperEntry && p.U_BaseType == lineToCorrect.U_OperType).ToArray();

            // The chosen line is corrected before the documents based on it.
            CorrectLine(lineToCorrect);

            foreach (IManufacturingOrderDocuments document in relatedDocuments)
                CorrectLine(document);

            DoTransaction();
        }

        private SAPbobsCOM.Documents receiptdocument;
        private SAPbobsCOM.Documents issueDocument;

        private IManufacturingOrder manufacturingOrder;
        private void DoTransaction()
        {

        }

        private void LoadManufacturingOrder()
        {
            manufacturingOrder = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
            ((IUDOBean)manufacturingOrder).GetByKey(ManufacturingOrderDocEntry.ToString());
        }
        private void ValidateManufacturingOrder()
        {

        }
        private void CorrectLine(IManufacturingOrderDocuments linetoCorrect)
        {
        }

        private void CreateSAPReceiptDocument()
        {
            // Creates the receipt once per instance; later calls keep the existing object.
            if (receiptdocument != null)
                return;
            receiptdocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oInventoryGenEntry);
        }

        private void CreateSAPIssueDocument()
        {
            // Same once-only rule as the receipt, here for the goods issue object.
            if (issueDocument != null)
                return;
            issueDocument = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.oInventoryGenExit);
        }
    }
}
