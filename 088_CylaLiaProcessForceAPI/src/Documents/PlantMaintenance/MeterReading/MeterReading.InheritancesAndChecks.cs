/*
 * Fills a meter reading with defaults and validates it before saving. LoadMeterReadingData sets
 * the date and copies the previous reading, the maximum value and the turnover count from either
 * the physical meter characteristics or the last reading data. It then rebuilds the Inheritences
 * lines from a query on the meter's code and type. The two Check methods throw a translated
 * UDOException when unclosed readings exist for the same meter, or when the reading value is out
 * of range.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;
using Newtonsoft.Json;
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Resources.PlantMaintenance;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    internal partial class MeterReading : UDOBean, IMeterReading
    {
        internal void LoadMeterReadingData()
        {
            SetDate(true);
            // Only a physical meter supplies a maximum value and a turnover count. Other meters
            // get 0 for both, and that 0 later turns off the maximum check in CheckReadingValue.
            if (IsPhysicalMeter)
            {
                physicalMeterCharacteristics = GetPhysicalMeterCharacteristics();
                U_MaxValue = physicalMeterCharacteristics.MaxMeterValue;
                U_LastReadingDocument = physicalMeterCharacteristics.ReadingDocNo;
                U_LastReading = physicalMeterCharacteristics.InputCurrentValue;
                U_NumberTurnsOver = physicalMeterCharacteristics.NumberTurnsOver;
            }
            else
            {
                var readingData = new MeterReadingData();
                readingData.MiCode = this.U_MICode;
                readingData.PhysicalMICode = this.U_PhysicalMICode;
                readingData.MeterType = this.U_MeterType;
                readingData.IsCorrection = this.U_IsCorrection;

                // GetLastReadingData fills readingData through ref, so the last reading document
                // and value are read back from the same object.
                MeterReadingTools.GetLastReadingData(Token, ref readingData);
                U_MaxValue = 0;
                U_LastReadingDocument = readingData.ReadingDocEntry;
                U_LastReading = readingData.Reading;
                U_NumberTurnsOver = 0;
            }

            AddInheritences();
        }

        private void AddInheritences()
        {
            // The status is reset and the old lines are cleared before the early return, so a
            // blank code or meter type still leaves a Started document with no inheritance lines.
            U_Status = MeterReadingStatus.Started;
            DeleteInheritences();

            if (string.IsNullOrWhiteSpace(U_MICode) || string.IsNullOrWhiteSpace(U_MeterType))
                return;

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("PlantMaintenanceGetMiInheritences");
            queryManager.AddParameter("MiCode", U_MICode);
            queryManager.AddParameter("EMType", U_MeterType);

            using (CTRecordset recordSet = queryManager.Execute(Token))
            {
                int rowCount = recordSet.RecordCount;
                if (rowCount == 0)
                    return;
                // The cursor is placed on the last existing line, and each row then fills that
                // line and calls Add.
                Inheritences.SetCurrentLine(Inheritences.Count - 1);
                for (int i = 0; i < rowCount; i++)
                {
                    // The Level 0 row is the meter's own record, so it also overwrites the
                    // header's type, unit and usage values with the stored ones.
                    if (recordSet.Fields.Item("Level").Value == 0)
                    {
                        U_MeterType = recordSet.Fields.Item("EMType").Value.ToString();
                        U_MeterUnit = recordSet.Fields.Item("U_MeterUnit").Value.ToString();
                        U_TotalUsage = recordSet.Fields.Item("U_TotalUsage").Value;
                        U_UsageSinceInstall = recordSet.Fields.Item("U_UsageSinceInstall").Value;
                    }
                    Inheritences.U_Level = recordSet.Fields.Item("Level").Value.ToString();
                    Inheritences.U_MICode = recordSet.Fields.Item("Code").Value.ToString();
                    Inheritences.U_MeterType = recordSet.Fields.Item("EMType").Value.ToString();
                    Inheritences.U_MeterUnit = recordSet.Fields.Item("U_MeterUnit").Value.ToString();
                    Inheritences.U_Inherited = (recordSet.Fields.Item("Inherited").Value.ToString().Equals("Y")) ? YesNoType.Yes : YesNoType.No;
                    Inheritences.U_TotalUsage = recordSet.Fields.Item("U_TotalUsage").Value;
                    Inheritences.U_UsageSinceInstall = recordSet.Fields.Item("U_UsageSinceInstall").Value;
                    Inheritences.Add();
                    // Without MoveNext every pass would read the same first row again.
                    recordSet.MoveNext();
                }
            }
        }

        private void DeleteInheritences()
        {
            // Deleting from the end keeps the positions of the rows still to be deleted unchanged.
            for (int i = Inheritences.Count - 1; i >= 0; i--)
            {
                Inheritences.DelRowAtPos(i);
            }
        }

        private void CheckNotClosedDocuments()
        {
            MeterReadingData readingData = new MeterReadingData();
            readingData.ReadingDocEntry = this.DocEntry.ToString();
            readingData.MiCode = this.U_MICode;
            readingData.PhysicalMICode = this.U_PhysicalMICode;
            readingData.MeterType = this.U_MeterType;
            readingData.IsCorrection = this.U_IsCorrection;

            var notClosedDocuments = MeterReadingTools.GetNotClosedDocuments(Token, readingData);

            if (notClosedDocuments.Count > 0)
            {
                string documentsString;
                // Only the first ten document numbers are listed. With 12 open readings the
                // message shows the count 12 and ten numbers followed by " ...".
                if (notClosedDocuments.Count <= 10)
                    documentsString = string.Join(", ", notClosedDocuments.Select(x => x.ReadingDocNum));
                else
                    documentsString = $"{string.Join(", ", notClosedDocuments.Take(10).Select(x => x.ReadingDocNum))} ...";

                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MeterReading_InTheDatabaseExistsUnclosedReadingsDocuments", notClosedDocuments.Count, documentsString), UDOCode);
            }
        }
        private void CheckReadingValue()
        {
            // The upper bound applies only when a maximum exists. With a maximum of 9999, a
            // reading of 10000 throws, while a maximum of 0 allows any value.
            if (U_MaxValue > 0 && U_Reading > U_MaxValue)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MeterReading_CurrentReadingValueIsGreaterThanMaxValue", U_Reading, U_MaxValue), UDOCode);
            // A negative reading is accepted only on a correction document.
            if (U_Reading < 0 && U_IsCorrection == YesNoType.No)
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MeterReading_ReadingValueIsLessThanZero", U_Reading), UDOCode);

        }
    }
}
