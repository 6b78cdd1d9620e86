/*
 * Finds which document should have its backflushed time corrected for a given operation time
 * recording, then hands the correction to that document. CorrectBackflushTime first checks the
 * backflushed recording itself. If that recording is closed, it follows the chain of backflushed
 * adjustment documents, each based on the one before, until it reaches an open one.
 * CorrectBackflush loads the chosen document by key through the factory and calls its instance
 * CorrectBackflush with the adjustment date and manufacturing order entry.
 */
using System;
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        public static Result CorrectBackflushTime(string Token, int OriginalTimeRecordingDocEntry
            , int ManufacturingOrderDocEntry, DateTime AdjustmentDate)
        {
            Result result;
            QueryManager query = new QueryManager();

            query.SimpleTableName = "@CT_PF_OOTR";
            query.SetSimpleResultFields("U_Closed");
            query.SetSimpleWhereFields("U_Backflushed", "DocEntry");

            // Filtering on U_Backflushed = "Y" means a recording that was not backflushed returns
            // no rows, so the caller gets an error Result instead of an exception.
            var recordSet = query.ExecuteSimpleParameters(Token, "Y", OriginalTimeRecordingDocEntry);
            try
            {
                if (recordSet.RecordCount == 0)
                {
                    Result res = new Result();
                    res.Add(new Error("Could not find aproporiet Time Recording document."));
                    return result = res;
                }

                // Only the value "N" leads to a direct correction of the recording; any other
                // value moves the search on to its adjustments.
                if (recordSet.Fields.Item("U_Closed").Value == "N")
                    return result = OperationTimeRecording.CorrectBackflush(Token, ObjectTypes.OperationTimeRecording
                        , OriginalTimeRecordingDocEntry, ManufacturingOrderDocEntry, AdjustmentDate);


                // The same QueryManager is reused with a new table, result fields and where
                // fields. Adjustments are matched by base entry and base type, so only those based
                // on the original recording are found first.
                query.SimpleTableName = "@CT_PF_OATR";
                query.SetSimpleResultFields("DocEntry", "U_Closed");
                query.SetSimpleWhereFields("U_Backflushed", "U_BaseDocEntry", "U_BaseType");

                recordSet = query.ExecuteSimpleParameters(Token, "Y", OriginalTimeRecordingDocEntry,
                    "CT_PF_OperTimeRec");

                if (recordSet.RecordCount == 0)
                {
                    Result res = new Result();
                    res.Add(new Error("Could not find aproporiet Time Recording document."));
                    return result = res;
                }

                // Fields are read from the record set's current row, so when several adjustments
                // match, only that row decides the outcome.
                if (recordSet.Fields.Item("U_Closed").Value == "N")
                {
                    return result = OperationTimeRecording.CorrectBackflush(Token
                        , ObjectTypes.OperationTimeRecordingAdjustment
                        , (int) recordSet.Fields.Item("DocEntry").Value
                        , ManufacturingOrderDocEntry, AdjustmentDate);
                }

                // Each pass uses the current adjustment's DocEntry as the base entry, with base
                // type "CT_PF_OperTRecAdj", to find the next adjustment. For example, closed
                // recording 10, then closed adjustment 11, then open adjustment 12 leads to 12
                // being corrected. The loop ends only by returning: either a correction on an open
                // adjustment or an error when no next row exists.
                bool findCorrect = true;
                while (findCorrect)
                {
                    int otrEntry = (int) recordSet.Fields.Item("DocEntry").Value;
                    recordSet = query.ExecuteSimpleParameters(Token, "Y", otrEntry,
                        "CT_PF_OperTRecAdj");

                    if (recordSet.RecordCount == 0)
                    {
                        Result res = new Result();
                        res.Add(new Error("Could not find aproporiet Time Recording document."));
                        return result = res;
                    }

                    if (recordSet.Fields.Item("U_Closed").Value == "N")
                    {
                        findCorrect = false;
                        return result = OperationTimeRecording.CorrectBackflush(Token
                            , ObjectTypes.OperationTimeRecordingAdjustment
                            , (int) recordSet.Fields.Item("DocEntry").Value
                            , ManufacturingOrderDocEntry, AdjustmentDate);
                    }
                }

                return result = new Result();
            }
            finally
            {
                // Only the record set held at the moment of return or exception is released here.
                if (recordSet != null)
                    recordSet.CleanMemory();
            }
        }

        /// <summary>
        /// Any type other than OperationTimeRecording is handled as an adjustment. DocEntry is
        /// passed to GetByKey as a string.
        /// </summary>
        static Result CorrectBackflush(string Token, ObjectTypes type, int DocEntry
            , int MorEntry, DateTime AdjustDate)
        {
            if (type == ObjectTypes.OperationTimeRecording)
            {
                IOperationTimeRecording obj = (IOperationTimeRecording) UdoFactoryClass.CreateDocument(Token,
                    ObjectTypes.OperationTimeRecording);
                obj.GetByKey(DocEntry.ToString());
                return (obj as OperationTimeRecording).CorrectBackflush(AdjustDate, MorEntry);
            }

            IOperationTimeRecordingAdjustment otra = (IOperationTimeRecordingAdjustment) UdoFactoryClass.CreateDocument(
                Token, ObjectTypes.OperationTimeRecordingAdjustment);
            otra.GetByKey(DocEntry.ToString());
            return (otra as OperationTimeRecordingAdjustment.OperationTimeRecordingAdjustment).CorrectBackflush(AdjustDate, MorEntry);
        }
    }
}
