/*
 * Fills the Documents collection with one employee's weighting documents. It fetches the
 * monitoring query text for the configured database kind, puts the employee ID into it and runs
 * it. Each result row becomes a WeightingDocument: numeric fields are parsed from text, the status
 * code becomes a readable label, and the date and time fields are joined into DateTime values.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace CylaLia.PDC.Data.Model.Weighting
{
    partial class WeightingMenageBoardModel : INotifyPropertyChanged
    {
        #region Methods
        #region Public

        public void LoadDocuments(int empID)
        {
            // The collection is replaced rather than cleared. A parse failure part way through
            // leaves only the rows added so far.
            Documents = new ObservableCollection<WeightingDocument>();
            string query = QueryBase.GetQuery(Query.WeightingDocumentsMonitoring, BaseModel.Configuration.IsHana);
            // The placeholder is swapped for the plain decimal text of the ID.
            query = query.Replace("@EmpID", empID.ToString());
            // Result blocks until the query has finished.
            var result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
            foreach (var res in result)
            {
                var doc = new WeightingDocument();
                doc.DocEntry = int.Parse(res.DocEntry.Value);
                doc.DocNum = int.Parse(res.DocNum.Value);
                doc.MorEntry = int.Parse(res.MorEntry.Value);
                doc.MorNum = int.Parse(res.MorNum.Value);
                doc.BaseItemCode = res.U_ItemCode.Value;
                doc.BaseRscLine = int.Parse(res.U_BaseRscLineNum.Value);
                doc.TerminalID = res.U_TerminalID.Value;
                doc.RscCode = res.U_RscCode.Value;
                doc.OprCode = res.U_OprCode.Value;
                // Any code other than "ST", including empty, is shown as Finished.
                if (res.U_Status.Value == "ST")
                {
                    doc.U_Status = "In Progress";
                }
                else
                {
                    doc.U_Status = "Finished";
                }
                DateTime createDate = DateTime.ParseExact(res.CreateDate.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                int time = int.Parse(res.CreateTime.Value);
                // The time is an HHMM integer, so 1435 gives 14 hours and 35 minutes.
                int hours = (int)Math.Ceiling((double)(time / 100));
                int minutes = time % 100;
                createDate = createDate.AddHours(hours).AddMinutes(minutes);
                doc.CreateDate = createDate;
                // UpdateDate is set only when the row has an update date with a year after 1899.
                // Otherwise it keeps its default.
                if (!string.IsNullOrEmpty(res.UpdateDate.Value))
                {
                    DateTime updateDate = DateTime.ParseExact(res.UpdateDate.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                    int time2 = int.Parse(res.UpdateTime.Value);
                    if (updateDate.Year > 1899)
                    {
                        hours = (int)Math.Ceiling((double)(time2 / 100));
                        minutes = time2 % 100;
                        updateDate = updateDate.AddHours(hours).AddMinutes(minutes);
                        doc.UpdateDate = updateDate;
                    }
                    
                }

                Documents.Add(doc);
            }
        }
        #endregion

        #endregion
    }
}
