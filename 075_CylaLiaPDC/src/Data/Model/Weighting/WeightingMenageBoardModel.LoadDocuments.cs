/*
 * Builds the weighting document list for the board. It runs a stored query and turns each row into
 * a WeightingDocument with parsed numbers, status text and date-times. When the active filter is
 * on, it keeps only in-progress documents, then keeps the highest DocNum entries up to DocLines.
 * Documents is assigned a new collection at the start and again at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.PDC.Data.Model.Weighting
{
    internal partial class WeightingMenageBoardModel : INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        internal void LoadDocuments()
        {
            // Because the collection is replaced first, a parse failure further down leaves
            // Documents holding only the rows added before it.
            this.Documents = new ObservableCollection<WeightingDocument>();
            // The query text is chosen by the configuration's IsHana flag, so the same query id
            // yields the text for that database.
            string p_Query = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery((CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query)62, BaseModel.Configuration.IsHana);
            dynamic queryResult = (dynamic)BaseModel.AppEngineClient.Commands.GetQueryResult<object>(p_Query).Result;
            // Each record exposes its columns through Value; numeric columns arrive as text and go
            // through int.Parse, which throws on a null or non-numeric value.
            foreach (dynamic record in (IEnumerable)queryResult)
            {
                WeightingDocument weightingDocument = new WeightingDocument();
                weightingDocument.DocEntry = int.Parse(record.Value.DocEntry);
                weightingDocument.DocNum = int.Parse(record.Value.DocNum);
                weightingDocument.MorEntry = int.Parse(record.Value.MorEntry);
                weightingDocument.MorNum = int.Parse(record.Value.MorNum);
                weightingDocument.BaseItemCode = (string)record.Value.U_ItemCode;
                weightingDocument.BaseRscLine = int.Parse(record.Value.U_BaseRscLineNum);
                weightingDocument.TerminalID = (string)record.Value.U_TerminalID;
                weightingDocument.RscCode = (string)record.Value.U_RscCode;
                weightingDocument.OprCode = (string)record.Value.U_OprCode;
                weightingDocument.EmpName = (string)record.Value.EmpName;

                // Only the status "ST" is shown as "In Progress"; any other value, including null,
                // is shown as "Finished".
                if ((string)record.Value.U_Status == "ST")
                {
                    weightingDocument.U_Status = "In Progress";
                }
                else
                {
                    weightingDocument.U_Status = "Finished";
                }
                DateTime tempDate = DateTime.ParseExact((string)record.Value.CreateDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                // The time is read as an hhmm number, so 1435 adds 14 hours and 35 minutes to the
                // parsed date.
                int tempTimeCreate = int.Parse(record.Value.CreateTime);
                int tempTimeHoursC = (int)Math.Ceiling((double)(tempTimeCreate / 100));
                int tempTimeMinutesC = (tempTimeCreate) % 100;
                tempDate = tempDate.AddHours(tempTimeHoursC).AddMinutes(tempTimeMinutesC);
                weightingDocument.CreateDate = tempDate;
                // UpdateDate stays unset when the column is empty or the parsed year is 1899 or
                // earlier.
                if (!string.IsNullOrEmpty((string)record.Value.UpdateDate))
                {
                    tempDate = DateTime.ParseExact((string)record.Value.UpdateDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    int tempTimeUpdate = int.Parse(record.Value.UpdateTime);
                    if (tempDate.Year > 1899)
                    {
                        tempTimeHoursC = (int)Math.Ceiling((double)(tempTimeUpdate / 100));
                        tempTimeMinutesC = (tempTimeUpdate) % 100;
                        tempDate = tempDate.AddHours(tempTimeHoursC).AddMinutes(tempTimeMinutesC);
                        weightingDocument.UpdateDate = tempDate;
                    }
                }
                // With the active filter on, finished documents are dropped before the count limit
                // is applied.
                if (IsActiveDocumentsChecked)
                {
                    if (weightingDocument.U_Status == "In Progress")
                    {
                        this.Documents.Add(weightingDocument);
                    }
                }
                else
                {
                    this.Documents.Add(weightingDocument);
                }
            }
            // c is the smaller of the document count and DocLines, so 12 documents with DocLines
            // 10 give 10.
            int c = 0;
            if (this.Documents.Count <= DocLines)
            {
                c = this.Documents.Count;
            }
            else
            {
                c = DocLines;
            }
            // Sorting by DocNum descending means the limit keeps the highest-numbered documents.
            this.Documents = new ObservableCollection<WeightingDocument>(Documents.OrderByDescending(d => d.DocNum).Take(c));
        }
    }
}
