/*
 * Runs the QC template query for this entry's MorDocEntry and OperationCode and collects
 * (DocEntry, DocNum) integer pairs from the returned rows.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.Data.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        private List<Tuple<int, int>> GetQCTestNumbers()
        {
            List<Tuple<int, int>> TestsNumbersToLineNumbers = new List<Tuple<int, int>>();
            // Without both values the query is skipped and an empty list is returned.
            if (MorDocEntry != 0 && OperationCode != null)
            {
                // Doubling single quotes keeps the operation code inside its SQL string literal;
                // .Result blocks until the query completes.
                dynamic QCData = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(QueryBase.GetQuery(Query.QCTemplate, BaseModel.Configuration.IsHana).Replace("@DocEntry", MorDocEntry.ToString()).Replace("@OprCode", "'" + OperationCode.Replace("'", "''") + "'")).Result;
                foreach (var row in QCData)
                {
                    // A row is dropped if either number is already stored: with (5, 10) kept, (5,
                    // 11) and (6, 10) are both skipped.
                    if (!TestsNumbersToLineNumbers.Any(p => p.Item1 == int.Parse(row.DocEntry.Value) || p.Item2 == int.Parse(row.DocNum.Value)))
                        TestsNumbersToLineNumbers.Add(new Tuple<int, int>(int.Parse(row.DocEntry.Value), int.Parse(row.DocNum.Value)));
                }
            }
            return TestsNumbersToLineNumbers;
        }
    }
}
