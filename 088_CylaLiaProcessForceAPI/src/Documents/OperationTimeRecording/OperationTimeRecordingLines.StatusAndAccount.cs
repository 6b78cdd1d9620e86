/*
 * Supports an operation time recording line by deriving its receipted quantity from the base
 * operation's resource record, merging up to five OcrCode values into one text, and holding a
 * lazily loaded operation status that raises a change event. It also reads account name and format
 * code for U_AcctCode. FillReceiptedQuantity looks up the resource row by U_BaseEntry and
 * U_BaseLineNum and writes the result into U_ReceiptedQty. Branch, AcctName and AccCodeDS run a
 * query on every read and keep no cached value.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Extensions;
using CylaLia.ProcessForce.API.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecordingLines : ChildBeans, IOperationTimeRecordingLines
    {
        private void FillReceiptedQuantity()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_MOR16";// Resources
            qm.SetSimpleResultFields("U_RunRate", "U_RunTime", "U_Qty", "U_CycleCap", "U_HasCycles");
            qm.SetSimpleWhereFields("U_LineNum", "DocEntry");
            // U_BaseLineNum and U_BaseEntry bind, in this order, to U_LineNum and DocEntry.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(this.Token, this.U_BaseLineNum, this.U_BaseEntry))
            {
                dynamic RunRate = rs.Fields.Item(0).Value;
                Double RunTime = rs.Fields.Item(1).Value;
                Double Capacity = rs.Fields.Item(2).Value;

                Double CycleCap = rs.Fields.Item("U_CycleCap").Value;
                dynamic HasCycles = rs.Fields.Item("U_HasCycles").Value.Trim();

                // Exactly one matching row is required; zero or several rows throw
                // ResourceNotFoundException with the base document number and line number.
                if (rs.RecordCount==1)//only if one record of Operation
                {
                    // The calculated quantity is scaled up by yield; a yield of 0 counts as 100,
                    // so nothing is scaled. Example: a calculated 40 with U_Yield 80 gives 40 *
                    // 100 / 80 = 50.
                    dynamic receiptedQty = CalculateReceiptedQuantity(RunRate, U_Effort, U_NrOfResources,
                        Capacity, RunTime, HasCycles, CycleCap) * 100 / (U_Yield == 0 ? 100 : U_Yield);
                    // An infinite result is stored as 0 rather than written into U_ReceiptedQty.
                    if (Double.IsInfinity(receiptedQty))
                        receiptedQty = 0;
                    U_ReceiptedQty = receiptedQty;
                }
                else
                    throw new ResourceNotFoundException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ResourceNotFoundException",U_BaseDocNum, U_BaseLineNum));
            }
        }

        public string OcrCodes => GetOcrCodes();

        /// <summary>
        /// Codes are appended in order 1 to 5, skipping null or empty ones, and "; " goes in only
        /// once text is already present. Example: only U_OcrCode2 "A" and U_OcrCode4 "B" set gives
        /// "A; B"; none set gives an empty string.
        /// </summary>
        internal string GetOcrCodes()
        {
            String Codes = string.Empty;

            if (!String.IsNullOrEmpty(U_OcrCode)) { Codes = Codes + U_OcrCode; }
            if (!String.IsNullOrEmpty(U_OcrCode2))
            {
                if (!String.IsNullOrEmpty(Codes)) { Codes = Codes + "; " + U_OcrCode2; }
                else { Codes = Codes + U_OcrCode2; }
            }
            if (!String.IsNullOrEmpty(U_OcrCode3))
            {
                if (!String.IsNullOrEmpty(Codes)) { Codes = Codes + "; " + U_OcrCode3; }
                else { Codes = Codes + U_OcrCode3; }
            }
            if (!String.IsNullOrEmpty(U_OcrCode4))
            {
                if (!String.IsNullOrEmpty(Codes)) { Codes = Codes + "; " + U_OcrCode4; }
                else { Codes = Codes + U_OcrCode4; }
            }
            if (!String.IsNullOrEmpty(U_OcrCode5))
            {
                if (!String.IsNullOrEmpty(Codes)) { Codes = Codes + "; " + U_OcrCode5; }
                else { Codes = Codes + U_OcrCode5; }
            }
            return Codes;
        }

        /// <summary>
        /// Subscribing and unsubscribing use a compare-and-swap loop, so the combined delegate is
        /// stored only if the field still holds the value it was built from; otherwise the loop
        /// retries, and concurrent changes are not lost.
        /// </summary>
        internal event EventHandler OperationStatusChanged
        {
            add
            {
                EventHandler current = operationStatusChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref operationStatusChangedHandler, combined, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current = operationStatusChangedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref operationStatusChangedHandler, reduced, previous);
                } while (current != previous);
            }
        }

        public string Branch => ItemUtils.GetMorBranchName(this.Token,this.U_BaseEntry);

        public string OperationStatus
        {
            get
            {
                // Status is loaded only while the cache is an empty string and U_OprCode is not
                // empty. If GetOperationStatus returns empty, the next read queries again; a null
                // cache is returned as it is.
                if (_operationstatus == string.Empty && U_OprCode != string.Empty)
                {
                    _operationstatus = GetOperationStatus();
                }
                return _operationstatus;
            }
            set
            {
                // Setting the same value does nothing. A new value is always stored, but the event
                // fires only when handlers exist and RaiseEvents is true.
                if (_operationstatus != value)
                {
                    _operationstatus = value;
                    if (operationStatusChangedHandler != null && RaiseEvents)
                    {
                        operationStatusChangedHandler(this, EventArgs.Empty);
                    }

                }
            }
        }
        public string AcctName
        {
            get
            {
                // A null or empty account code returns an empty string without running the query.
                if (string.IsNullOrEmpty(U_AcctCode))
                    return string.Empty;
                return QueryManager.ExecuteSimpleQuery<string>(this.Token, "OACT", "AcctName", "AcctCode", U_AcctCode);
            }
        }

        public string AccCodeDS
        {
            get
            {
                if (string.IsNullOrEmpty(U_AcctCode))
                    return string.Empty;
                // This is the same OACT lookup as AcctName, but it returns FormatCode instead of
                // AcctName.
                return QueryManager.ExecuteSimpleQuery<string>(this.Token, "OACT", "FormatCode", "AcctCode", U_AcctCode);
            }
        }
    }
}
