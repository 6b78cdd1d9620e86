/*
 * Checks whether one resource line of a document may be completed from the custom view: it runs a
 * configured query, checks the first returned row's status, active flag and issue type, and
 * returns an empty string on success or a translated message naming the first failed check.
 */
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        public ObservableCollection<ResourceRecord> Resources { get; set; }



        private string CustomViewSelectionAndValidation(int docEntry,int rscLineNum)
        {
            try
            {
                // Parameters are spliced into the query text by plain string replacement, and the
                // query variant is chosen by the database flag.
                var query = QueryBase.GetQuery(Query.IsMORResourceToCompleteInCustomViewSelection, BaseModel.Configuration.IsHana)
                    .Replace("@DocEntry", docEntry.ToString())
                    .Replace("@LineNum", rscLineNum.ToString());

                // Blocks on the task's Result, so the calling thread waits for the query.
                dynamic recordset = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                if (recordset.Count > 0)
                {
                    string status = (string)recordset.First.U_Status.Value;
                    // This status comparison is case-sensitive, unlike the two checks below.
                    if (!new[] { "ST", "RL" }.Contains(status))
                        return Translations.TileValidationWrongStatus;

                    if (!((string)recordset.First.U_Active.Value).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        return Translations.TileValidationResoruceRowNotActive;

                    string issueType = (string)recordset.First.U_IssueType.Value;
                    if (!issueType.Equals("M", StringComparison.CurrentCultureIgnoreCase))
                        return Translations.TileValidationNotManualIssueType;

                    // An empty string means every check passed; callers must test for emptiness,
                    // not null.
                    return string.Empty;

                }
                else return Translations.TileValidationNoMOR;


            }
            catch (Exception ex)
            {
                // Any failure, including a missing column or a null value, returns the exception
                // text as the validation message.
                return ex.Message;
            }
        }

    }
}
