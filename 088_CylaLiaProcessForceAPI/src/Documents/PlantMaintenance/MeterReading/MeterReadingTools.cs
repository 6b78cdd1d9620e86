/*
 * Queries open meter reading records for one meter code and meter type, optionally narrowed by
 * physical meter code. GetLastReadingData takes the open record with the highest reading order and
 * writes its values, plus an IsOk verdict, back into the caller's MeterReadingData.
 * GetNotClosedDocuments returns every open record except the one whose DocEntry the caller already
 * holds. Both methods build the same filter, pass each value through EscapeSqlValue, run the query
 * under the given token, and swallow any exception, which leaves default values or an empty list.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    class MeterReadingTools
    {
        public static void GetLastReadingData(string Token, ref MeterReadingData refMeterReadingData)
        {
            string readingDocEntry = "";
            string readingDocNum = "";
            string readingStatus = "";
            double reading = 0.0D;
            // Starts with the caller's own flag, so when no row is found or the query fails, the
            // comparison below matches itself and passes.
            YesNoType isCorrection = refMeterReadingData.IsCorrection;
            try
            {
                // Records with status CL or CN are skipped. Top 1 combined with the descending
                // sort picks the highest reading order. Placeholder {2} receives either the
                // physical code clause or nothing.
                string cmd = @"SELECT Top 1 ""U_CalculatedCurrentReading"", ""U_ReadingsOrder"", ""DocEntry"", ""DocNum"", ""U_Status"", ""U_IsCorrection"" from ""@CT_PF_OMRD"" T0 where T0.""U_Status""<>'CL' and T0.""U_Status""<>'CN' and COALESCE(T0.""U_MICode"", '') = N'{0}' and COALESCE(T0.""U_MeterType"", '') = N'{1}' {2} order by T0.""U_ReadingsOrder"" desc";
                string physicalMICodeCondition = string.IsNullOrWhiteSpace(refMeterReadingData.PhysicalMICode) ? "" : string.Format(@"and T0.""U_PhysicalMICode"" = N'{0}'", EscapeSqlValue(refMeterReadingData.PhysicalMICode));
                QueryManager qMngr = new QueryManager() { CommandText = string.Format(cmd, EscapeSqlValue(refMeterReadingData.MiCode), EscapeSqlValue(refMeterReadingData.MeterType), physicalMICodeCondition) };
                using (CTRecordset cRec = qMngr.Execute(Token))
                {
                    if (cRec.RecordCount > 0)
                    {
                        reading = (double)cRec.Fields.Item("U_CalculatedCurrentReading").Value;
                        readingDocEntry = cRec.Fields.Item("DocEntry").Value.ToString();
                        readingDocNum = cRec.Fields.Item("DocNum").Value.ToString();
                        readingStatus = (string)cRec.Fields.Item("U_Status").Value;
                        // Only the exact text "Y" counts as a correction; any other value,
                        // including empty, becomes No.
                        isCorrection = cRec.Fields.Item("U_IsCorrection").Value.ToString() == "Y" ? YesNoType.Yes : YesNoType.No;
                    }
                }
            }
            catch (Exception)
            {
            }

            // For example, if the caller has IsCorrection Yes and the last open record holds N,
            // this is false, unless the data was created from a maintenance order checkpoint.
            bool isCorrectionOk = refMeterReadingData.CreatedFrom == CreatedFromType.MaintenanceOrderCheckPoint || refMeterReadingData.IsCorrection == isCorrection;
            bool findedOk = !string.IsNullOrEmpty(readingDocEntry);
            // A connection or disconnection passes only when no open record exists for this meter.
            bool connectionOk = refMeterReadingData.IsConnectionDisconnection ? !findedOk : true;

            // These fields are written even when nothing was found: Reading becomes 0, the
            // document fields become empty strings, and the status is converted from an empty
            // string.
            refMeterReadingData.Reading = reading;
            refMeterReadingData.ReadingDocEntry = readingDocEntry;
            refMeterReadingData.ReadingDocNum = readingDocNum;
            refMeterReadingData.MeterReadingStatus = Common.MeterReadingStatusConverter.Convert(readingStatus);

            refMeterReadingData.IsOk = isCorrectionOk && connectionOk;
        }
        public static List<MeterReadingData> GetNotClosedDocuments(string Token, MeterReadingData MeterReadingData)
        {
            List<MeterReadingData> termReadingDataLst = new List<MeterReadingData>();
            try
            {
                string cmd = @"SELECT ""U_CalculatedCurrentReading"", ""U_ReadingsOrder"", ""DocEntry"", ""DocNum"" from ""@CT_PF_OMRD"" T0 where T0.""U_Status"" <> N'CL' and T0.""U_Status"" <> N'CN' and COALESCE(T0.""U_MICode"", '') = N'{0}' and COALESCE(T0.""U_MeterType"", '') = N'{1}' {2} order by T0.""U_ReadingsOrder"" desc";
                string physicalMICodeCondition = string.IsNullOrWhiteSpace(MeterReadingData.PhysicalMICode) ? "" : string.Format(@"and T0.""U_PhysicalMICode"" = N'{0}'", EscapeSqlValue(MeterReadingData.PhysicalMICode));
                QueryManager qMngr = new QueryManager() { CommandText = string.Format(cmd, EscapeSqlValue(MeterReadingData.MiCode), EscapeSqlValue(MeterReadingData.MeterType), physicalMICodeCondition) };
                using (CTRecordset cRec = qMngr.Execute(Token))
                {
                    for (int i = 0; i < cRec.RecordCount; i++)
                    {
                        string readingDocEntry = cRec.Fields.Item("DocEntry").Value.ToString();
                        // DocEntry values are compared as strings, so the caller's own document is
                        // left out of the result.
                        if (readingDocEntry != MeterReadingData.ReadingDocEntry)
                        {
                            var newMetData = new MeterReadingData
                            {
                                ReadingDocEntry = readingDocEntry,
                                ReadingDocNum = cRec.Fields.Item("DocNum").Value.ToString(),
                                Reading = (double)cRec.Fields.Item("U_CalculatedCurrentReading").Value,
                                ReadingOrder = (int)cRec.Fields.Item("U_ReadingsOrder").Value,
                            };
                            termReadingDataLst.Add(newMetData);
                        }
                        // Advances the recordset cursor; without this call, every pass would read
                        // the first row again.
                        cRec.MoveNext();
                    }
                }
            }
            catch (Exception)
            {
            }
            // The list is empty when nothing matches or when the query throws.
            return termReadingDataLst;
        }
        private static string EscapeSqlValue(object value)
        {
            // Doubles each single quote so the value stays inside its N'...' literal, so O'Neil
            // becomes O''Neil. A null value becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
