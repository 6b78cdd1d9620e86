/*
 * Fills the board's Documents collection with weighting documents read from a query result.
 * LoadDocuments picks the query text for the configured database type, blocks on the client call,
 * and maps each returned row into a WeightingDocument, turning the status code into a label and
 * joining separate date and HHMM time fields into DateTime values. When IsActiveDocumentsChecked
 * is set, only in-progress rows are kept, and the list is then cut to the DocLines highest DocNum
 * values.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
namespace CylaLia.PDC.Data.Model.Weighting
{
    partial class WeightingMenageBoardModel : INotifyPropertyChanged
    {
        internal void LoadDocuments() 
        {
            Documents = new ObservableCollection<WeightingDocument>();
            string query = QueryBase.GetQuery(Query.Weight_GetDocuments, BaseModel.Configuration.IsHana);

            // Reading Result blocks the calling thread until the query finishes.
            dynamic res = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;

            foreach (var line in res)
            {
                WeightingDocument wd = new WeightingDocument();
                // int.Parse throws on an empty or non-numeric field, which stops the whole load.
                wd.DocEntry = int.Parse(line.Value.DocEntry.Value);
                wd.DocNum = int.Parse(line.Value.DocNum.Value);
                wd.MorEntry = int.Parse(line.Value.MorEntry.Value);
                wd.MorNum = int.Parse(line.Value.MorNum.Value);
                wd.BaseItemCode = line.Value.U_ItemCode.Value;
                wd.BaseRscLine = int.Parse(line.Value.U_BaseRscLineNum.Value);
                wd.TerminalID = line.Value.U_TerminalID.Value;
                wd.RscCode = line.Value.U_RscCode.Value;
                wd.OprCode = line.Value.U_OprCode.Value;
                wd.EmpName = line.Value.EmpName.Value;
                // Every status code other than ST is shown as Finished.
                if (line.Value.U_Status.Value == "ST")
                {
                    wd.U_Status = "In Progress";
                }
                else 
                {
                    wd.U_Status = "Finished";
                }
                DateTime dt = DateTime.ParseExact(line.Value.CreateDate.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                // The time field is an HHMM number, so 1435 becomes 14 hours and 35 minutes, and
                // 905 becomes 9 hours and 5 minutes.
                int sminutes = int.Parse(line.Value.CreateTime.Value);
                int hours = (int)Math.Ceiling((double)(sminutes / 100));
                int minutes = sminutes % 100;
                dt = dt.AddHours(hours).AddMinutes(minutes);
                wd.CreateDate = dt;
                if (!String.IsNullOrEmpty(line.Value.UpdateDate.Value))
                {
                    DateTime udt = DateTime.ParseExact(line.Value.UpdateDate.Value, "yyyyMMdd", CultureInfo.InvariantCulture);
                    int uminutes = int.Parse(line.Value.UpdateTime.Value);
                    // Update dates in year 1899 or earlier leave UpdateDate unset.
                    if (udt.Year > 1899)
                    {
                        hours = (int)Math.Ceiling((double)(uminutes / 100));
                        minutes = uminutes % 100;
                        udt = udt.AddHours(hours).AddMinutes(minutes);
                        wd.UpdateDate = udt;
                    }
                }
                if (IsActiveDocumentsChecked)
                {
                    if (wd.U_Status == "In Progress") 
                    {
                        Documents.Add(wd);
                    }
                }
                else 
                {
                    Documents.Add(wd);
                }
            }
            // count is the smaller of the row count and DocLines, so 250 kept rows with DocLines
            // 100 give 100.
            int count = 0;
            if (Documents.Count <= DocLines)
            {
                count = Documents.Count;
            }
            else { count = DocLines; }

            // The collection is replaced a second time, now sorted newest DocNum first and trimmed
            // to count.
            Documents = new ObservableCollection<WeightingDocument>(Documents.OrderByDescending(d=>d.DocNum).Take(count));

        }
    }
}
