/*
 * Looks up the QC test documents tied to this entry's production order and operation by running a
 * stored query through the app engine client, and returns each test as a (DocEntry, DocNum) pair.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Base;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        #region Queries
        List<Tuple<int, int>> GetQCTestNumbers()
        {
            var retval = new List<Tuple<int, int>>();

            // Retrieve QC Test for item 
            if (MorDocEntry != 0 && OperationCode != null)
            {
                // The query text is filled in by plain string replacement, so single quotes in the
                // operation code are doubled to keep it one SQL literal.
                var rslts = BaseModel.AppEngineClient.Commands
                            .GetQueryResult<object>(QueryBase.GetQuery(Query.TimeRegEntryQCRslt, BaseModel.Configuration.IsHana)
                            .Replace("@DocEntry", MorDocEntry.ToString())
                            .Replace("@OprCode", "'" + OperationCode.Replace("'", "''") + "'"));

                // A row is skipped if its DocEntry or its DocNum is already in the list. For
                // example, after (5,10), the row (5,11) is dropped.
                foreach (var rslt in rslts.Result)
                    // Avoid duplicates
                    if (!retval.Any( p => p.Item1 == int.Parse(rslt.DocEntry.Value) || p.Item2 == int.Parse(rslt.DocNum.Value)))
                       retval.Add(new Tuple<int, int>(int.Parse(rslt.DocEntry.Value), int.Parse(rslt.DocNum.Value)));
            }

            // The list is empty when MorDocEntry is 0 or OperationCode is null.
            return retval;
        }
        #endregion
        #endregion
    }
}
