/*
 * Replaces negative placeholder values in the user fields of saved document lines with real
 * document entries and line numbers. Five Document holders each own a fixed placeholder entry
 * (-101 to -105) and line number (-201 to -205), and their real DocEntryValue and
 * FinalGoodLineNumberValue are set from outside once known. AddDocumentReference records which
 * saved documents to patch. UpdateDocumentReferences then maps each placeholder to its real value,
 * groups the recorded documents by type, has GetUpdateQuery build one UPDATE per line table, and
 * runs the joined batch with the caller's token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Actions
{
    public class DocumentEntriesUpdater
    {
        /// <summary>
        /// Kinds of saved document whose lines can be patched; only some of them have a line table
        /// in UpdateDocumentReferences.
        /// </summary>
        internal enum DocumentTypes
        {
            GoodsReceipt = 0
            , JournalEntry = 1
            , GoodsReceiptPO = 2
            , GoodsReturn = 3
            , GoodsIssue = 4
            , PickOrder = 5
            , PickReceipt = 6
            , TimeBooking = 7
            , TimeBookingAdjustment = 8
        }

        /// <summary>
        /// A saved document to patch, keyed by its type and entry; only the constructor's two
        /// values are ever assigned here.
        /// </summary>
        internal class DocumentReference
        {
            internal DocumentTypes DocumentType { get; private set; }
            internal int DocEntry { get; private set; }
            internal int DocLine { get; private set; }
            internal TempEntryTypes TempEntryType { get; private set; }

            internal DocumentReference(DocumentTypes documentType, int docEntry)
            {
                DocumentType = documentType;
                DocEntry = docEntry;
            }
        }

        /// <summary>
        /// Placeholder document entries; each value is what an entry field holds before the real
        /// entry is known, and it is used as the key in the CASE arms.
        /// </summary>
        internal enum TempEntryTypes
        {
            Main = -101
            , BackFlush = -102
            , SCPgen = -103
            , JurnalEntry = -104
            , BackflushTime = -105
        }

        /// <summary>
        /// Placeholder line numbers for the related-line field, paired one-to-one with
        /// TempEntryTypes by name.
        /// </summary>
        internal enum TempLineNumberTypes
        {
            Main = -201
            , BackFlush = -202
            , SCPgen = -203
            , JurnalEntry = -204
            , BackflushTime = -205
        }

        /// <summary>
        /// One holder per placeholder pair; the owner sets its real entry and line number after the
        /// matching document is created.
        /// </summary>
        internal Document MainDocument { get; set; }
        internal Document BackFlushDocument { get; set; }
        internal Document SCPgenDocument { get; set; }
        internal Document JurnalEntryDocument { get; set; }
        internal Document BackflushTimeDocument { get; set; }
        /// <summary>
        /// Documents whose lines are rewritten; filled only through AddDocumentReference.
        /// </summary>
        private List<DocumentReference> DocumentReferences { get; set; }

        internal DocumentEntriesUpdater()
        {
            MainDocument = new Document(TempEntryTypes.Main, TempLineNumberTypes.Main);
            BackFlushDocument = new Document(TempEntryTypes.BackFlush, TempLineNumberTypes.BackFlush);
            SCPgenDocument = new Document(TempEntryTypes.SCPgen, TempLineNumberTypes.SCPgen);
            JurnalEntryDocument = new Document(TempEntryTypes.JurnalEntry, TempLineNumberTypes.JurnalEntry);
            BackflushTimeDocument = new Document(TempEntryTypes.BackflushTime, TempLineNumberTypes.BackflushTime);
            DocumentReferences = new List<DocumentReference>();
        }

        /// <summary>
        /// Returns the real entry behind a placeholder, or 0 when the holder has none yet; 0 is
        /// what UpdateDocumentReferences treats as "not known".
        /// </summary>
        private int GetDocumentEntry(TempEntryTypes tempEntryType)
        {
            int docEntry = 0;
            switch (tempEntryType)
            {
                case TempEntryTypes.Main:
                    docEntry = MainDocument.DocEntryValue;
                    break;
                case TempEntryTypes.BackFlush:
                    docEntry = BackFlushDocument.DocEntryValue;
                    break;
                case TempEntryTypes.SCPgen:
                    docEntry = SCPgenDocument.DocEntryValue;
                    break;
                case TempEntryTypes.JurnalEntry:
                    docEntry = JurnalEntryDocument.DocEntryValue;
                    break;
                case TempEntryTypes.BackflushTime:
                    docEntry = BackflushTimeDocument.DocEntryValue;
                    break;
                default:
                    break;
            }
            return docEntry;
        }

        /// <summary>
        /// Returns the real line number behind a placeholder, or -1 when unset, matching the
        /// holder's initial value so unset lines are skipped.
        /// </summary>
        private int GetLineNumber(TempLineNumberTypes tempLineNumberTypes)
        {
            int lineNumber = -1;
            switch (tempLineNumberTypes)
            {
                case TempLineNumberTypes.Main:
                    lineNumber = MainDocument.FinalGoodLineNumberValue;
                    break;
                case TempLineNumberTypes.BackFlush:
                    lineNumber = BackFlushDocument.FinalGoodLineNumberValue;
                    break;
                case TempLineNumberTypes.SCPgen:
                    lineNumber = SCPgenDocument.FinalGoodLineNumberValue;
                    break;
                case TempLineNumberTypes.JurnalEntry:
                    lineNumber = JurnalEntryDocument.FinalGoodLineNumberValue;
                    break;
                case TempLineNumberTypes.BackflushTime:
                    lineNumber = BackflushTimeDocument.FinalGoodLineNumberValue;
                    break;
                default:
                    break;
            }
            return lineNumber;
        }

        /// <summary>
        /// Builds and runs the whole patch batch; nothing is executed when there are no references
        /// or no real entries known yet.
        /// </summary>
        internal void UpdateDocumentReferences(string Token)
        {
            if (DocumentReferences.Count == 0)
                return;
            // Placeholder-to-real maps; keys are the enum values cast to int, so each key is
            // distinct and Add cannot throw.
            var tempDocEntries = new Dictionary<int, int>();
            var tempLineNumbers = new Dictionary<int, int>();
            foreach (TempEntryTypes tempEntryType in Enum.GetValues(typeof(TempEntryTypes)))
            {
                var tempEntryTypeVal = (int)tempEntryType;
                var docEntry = GetDocumentEntry(tempEntryType);
                if (docEntry > 0)
                    tempDocEntries.Add(tempEntryTypeVal, docEntry);
            }

            // Without any known entry there is nothing to substitute, so the batch is skipped even
            // if line numbers are known.
            if (tempDocEntries.Count == 0)
                return;

            // Line numbers are optional: with none known, GetUpdateQuery leaves the related-line
            // field out of SET and WHERE.
            foreach (TempLineNumberTypes tempLineNumberType in Enum.GetValues(typeof(TempLineNumberTypes)))
            {
                var tempLineNumberTypeVal = (int)tempLineNumberType;
                var lineNumber = GetLineNumber(tempLineNumberType);
                if (lineNumber >= 0)
                    tempLineNumbers.Add(tempLineNumberTypeVal, lineNumber);
            }

            string updateQuery = "";
            var relatedLineNumberFieldNames = new List<string>() { "U_RelatedLine" };

            // One UPDATE per document type, covering all its recorded entries at once.
            foreach (var documentGroup in DocumentReferences.GroupBy(d => d.DocumentType))
            {
                var documents = documentGroup.Select(d => d.DocEntry).ToList();
                if (documents.Count == 0)
                    continue;

                string tableName = "";
                string documentIdField = "DocEntry";
                List<string> relatedDocEntryFieldNames = null;
                // Chooses the line table and key column; journal lines are keyed by TransId, and
                // time bookings only carry a related-entry field. PickOrder and PickReceipt fall
                // to default and add nothing to the batch.
                switch (documentGroup.Key)
                {
                    case DocumentTypes.JournalEntry:
                        documentIdField = "TransId";
                        tableName = "JDT1";
                        relatedDocEntryFieldNames = new List<string>() { "U_BaseEntry", "U_RelatedEntry" };
                        break;
                    case DocumentTypes.GoodsReceipt:
                        tableName = "IGN1";
                        relatedDocEntryFieldNames = new List<string>() { "U_BaseEntry", "U_RelatedEntry" };
                        break;
                    case DocumentTypes.GoodsReceiptPO:
                        tableName = "PDN1";
                        relatedDocEntryFieldNames = new List<string>() { "U_BaseEntry", "U_RelatedEntry" };
                        break;
                    case DocumentTypes.GoodsReturn:
                        tableName = "RPD1";
                        relatedDocEntryFieldNames = new List<string>() { "U_BaseEntry", "U_RelatedEntry" };
                        break;
                    case DocumentTypes.GoodsIssue:
                        tableName = "IGE1";
                        relatedDocEntryFieldNames = new List<string>() { "U_BaseEntry", "U_RelatedEntry" };
                        break;
                    case DocumentTypes.TimeBooking:
                        tableName = "@CT_PF_OTR1";
                        relatedDocEntryFieldNames = new List<string>() { "U_RelatedEntry" };
                        break;
                    case DocumentTypes.TimeBookingAdjustment:
                        tableName = "@CT_PF_ATR1";
                        relatedDocEntryFieldNames = new List<string>() { "U_RelatedEntry" };
                        break;
                    default:
                        break;
                }

                if (!string.IsNullOrEmpty(tableName) && relatedDocEntryFieldNames != null)
                {
                    updateQuery += GetUpdateQuery(tempDocEntries,
                        documents, 
                        tableName, documentIdField,
                        relatedDocEntryFieldNames, 
                        tempLineNumbers, 
                        relatedLineNumberFieldNames);
                }
            }
            // On HANA the semicolon-separated UPDATE statements are wrapped in an anonymous DO
            // BEGIN ... END block so they run as one command. The using only disposes the returned
            // record set, since just the side effect is wanted.
            using (var recordSet = new QueryManager() {
                CommandText = ConnectionHolder.DbType == DatabaseType.Hana ? string.Format("DO BEGIN {0} END;", updateQuery) : updateQuery
            }.Execute(Token))
            {

            }
        }

        /// <summary>
        /// Builds one UPDATE for a table, or an empty string when there are no documents, no known
        /// entries or no entry fields. Example: entries {-101: 500}, lines {-201: 3}, documents
        /// [12, 15] on IGE1 gives SET "U_BaseEntry" = CASE WHEN "U_BaseEntry" = -101 THEN 500 ELSE
        /// "U_BaseEntry" END, the same for U_RelatedEntry, "U_RelatedLine" mapping -201 to 3, WHERE
        /// "DocEntry" IN (12, 15) AND (any of those fields IN its placeholder list).
        /// </summary>
        private static string GetUpdateQuery(
            Dictionary<int, int> docEntryValues,
            List<int> documentsToUpdate,
            string tableName,
            string documentIdField,
            List<string> relatedDocEntryFieldNames,
            Dictionary<int, int> relatedLineNumberValues = null,
            List<string> relatedLineNumberFieldNames = null)
        {
            var updateQuery = "";
            string newline = Environment.NewLine;
            if (documentsToUpdate.Count > 0 && docEntryValues.Count > 0 && relatedDocEntryFieldNames.Count > 0)
            {
                var setFields = new List<string>();
                var whereFields = new List<string>();
                // Duplicate entries simply repeat in the IN list, which does not change which rows
                // match.
                var docEntriesString = string.Join(", ", documentsToUpdate);

                foreach (var fieldName in relatedDocEntryFieldNames)
                {
                    var whenString = "";
                    foreach (var dV in docEntryValues)
                    {
                        // One WHEN per known placeholder; values are ints, so they are written
                        // into the SQL as literals.
                        whenString += $"WHEN \"{fieldName}\" = {dV.Key} THEN {dV.Value}{newline}";
                    }
                    // The ELSE keeps the current value, because a row may match the WHERE through
                    // one field while its other fields hold real values that must stay.
                    setFields.Add($"\t\t\"{fieldName}\" = {newline}" +
                                  $"\t\tCASE{newline}" +
                                  $"\t\t\t{whenString}" +
                                  $"\t\t\tELSE \"{fieldName}\"{newline}" +
                                  $"\t\tEND");
                    // Limits the update to rows where this field still holds one of the
                    // placeholders being replaced.
                    whereFields.Add($"\"{fieldName}\" IN ({string.Join(", ", docEntryValues.Keys)})");
                }



                // Line placeholders are matched on their own, not tied to which entry placeholder
                // sits in the same row.
                if (relatedLineNumberValues != null && relatedLineNumberFieldNames!=null && relatedLineNumberValues.Count > 0 && relatedLineNumberFieldNames.Count > 0)
                {
                    foreach (var fieldName in relatedLineNumberFieldNames)
                    {
                        var whenString = "";
                        foreach (var lN in relatedLineNumberValues)
                        {
                            whenString += $"WHEN \"{fieldName}\" = {lN.Key} THEN {lN.Value}{newline}";
                        }
                        setFields.Add($"\t\t\"{fieldName}\" = {newline}" +
                                      $"\t\tCASE{newline}" +
                                      $"\t\t\t{whenString}" +
                                      $"\t\t\tELSE \"{fieldName}\"{newline}" +
                                      $"\t\tEND");
                        whereFields.Add($"\"{fieldName}\" IN ({string.Join(", ", relatedLineNumberValues.Keys)})");
                    }
                }

                // The field conditions are OR-ed, so a row is updated when any tracked field holds
                // a placeholder, and only within the listed documents.
                updateQuery =   $"UPDATE \"{tableName}\"{newline}" +
                                $"\tSET{newline}" +
                                $"{string.Join($",{newline}", setFields)}{newline}" +
                                $"WHERE{newline}" +
                                $"\t\"{documentIdField}\" IN ({docEntriesString}) AND ({string.Join($" OR ", whereFields)});{newline}{newline}";
            }
            return updateQuery;
        }


        /// <summary>
        /// Entries of 0 or below are ignored, so a placeholder or unset entry is never recorded as
        /// a document to patch.
        /// </summary>
        internal void AddDocumentReference(DocumentTypes documentType, int docEntry)
        {
            if (docEntry > 0)
                DocumentReferences.Add(new DocumentReference(documentType, docEntry));
        }

        /// <summary>
        /// Pairs a fixed placeholder entry and line number with their real values; DocEntryValue
        /// starts at 0 and FinalGoodLineNumberValue at -1, meaning "not yet known".
        /// </summary>
        internal class Document
        {
            internal int FinalGoodTemporaryLineNumberValue { get; private set; }

            internal int FinalGoodLineNumberValue { get; set; }
            internal int DocEntryTemporaryValue { get; private set; }
            internal int DocEntryValue { get; set; }

            internal Document(TempEntryTypes tempEntryType, TempLineNumberTypes tempLineNumberTypes)
            {
                DocEntryTemporaryValue = (int)tempEntryType;
                FinalGoodTemporaryLineNumberValue = (int)tempLineNumberTypes;
                FinalGoodLineNumberValue = -1;
            }
        }
    }
}
