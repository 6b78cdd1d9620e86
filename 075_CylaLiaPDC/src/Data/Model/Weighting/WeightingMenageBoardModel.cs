/*
 * Rebuilds the weighting document list for one employee by running a stored query and turning each
 * result row into a WeightingDocument. Row fields arrive as strings and are parsed into numbers
 * and dates, with times stored as HHMM integers folded into their dates.
 */
using System;
using System.ComponentModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using System.Collections.ObjectModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;



namespace CylaLia.PDC.Data.Model.Weighting
{
    internal partial class WeightingMenageBoardModel : INotifyPropertyChanged
    {
        public void LoadDocuments(int empID)
        {
            // A new collection replaces any earlier one, so each call drops the previous list.
            Documents = new ObservableCollection<WeightingDocument>();
            // The query text depends on the database type, and the employee ID is inserted by
            // plain text substitution.
            string query = QueryBase.GetQuery(Query.PDC_GetWeightingsManageBoard, BaseModel.Configuration.IsHana);
            // .Result blocks until the query returns.
            var TempDocuments = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query.Replace("@EmpID", empID.ToString())).Result;
            foreach (dynamic item in TempDocuments)
            {
                WeightingDocument tempDoc = new WeightingDocument()
                {
                    DocEntry = (int)int.Parse(item.Value.DocEntry),
                    DocNum = (int)int.Parse(item.Value.DocNum),
                    MorEntry = (int)int.Parse(item.Value.MorEntry),
                    MorNum = (int)int.Parse(item.Value.MorNum),
                    BaseItemCode = (string)item.Value.U_ItemCode,
                    BaseRscLine = (int)int.Parse(item.Value.U_BaseRscLineNum),
                    TerminalID = (string)item.Value.U_TerminalID,
                    RscCode = (string)item.Value.U_RscCode,
                    OprCode = (string)item.Value.U_OprCode

                };
                // Any status other than "ST", including a missing one, is shown as Finished.
                tempDoc.U_Status = item.Value.U_Status == "ST" ? "In Progress" : "Finished";


                DateTime tempCreateDate = DateTime.ParseExact(item.Value.CreateDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                int tempCreateTime = int.Parse(item.Value.CreateTime);
                // For 1435, integer division gives hour 14 before Ceiling runs, so Ceiling changes
                // nothing, and the remainder gives minute 35.
                int tempCreateH = (int)Math.Ceiling((decimal)(tempCreateTime / 100)), tempCreateM = tempCreateTime % 100;
                tempCreateDate = tempCreateDate.AddHours(tempCreateH).AddMinutes(tempCreateM);
                tempDoc.CreateDate = tempCreateDate;

                // The update fields are optional, and an empty UpdateDate leaves UpdateDate unset.
                if (!(string.IsNullOrEmpty(item.Value.UpdateDate)))
                {

                    DateTime tempUpdateDate = DateTime.ParseExact(item.Value.UpdateDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    int tempUpdateTime = int.Parse(item.Value.UpdateTime);
                    // Dates in 1899 or earlier count as no update and are skipped.
                    if (tempUpdateDate.Year > 1899)
                    {
                        int tempUpdateH = (int)Math.Ceiling((decimal)(tempUpdateTime / 100)), tempUpdateM = tempUpdateTime % 100;
                        tempUpdateDate = tempUpdateDate.AddHours(tempUpdateH).AddMinutes(tempUpdateM);
                        tempDoc.UpdateDate = tempUpdateDate;
                    }


                }


                // If a parse fails partway through, the exception ends the loop, and the documents
                // already added stay in the list.
                Documents.Add(tempDoc);


            }

        }

    }
}
