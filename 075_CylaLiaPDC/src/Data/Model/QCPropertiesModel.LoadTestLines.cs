/*
 * Loads the quality-control test lines for one test document and exposes property-change
 * notification for binding. LoadTestLines first calls GetUDFS, then builds a query for the current
 * database type, runs it, and turns each returned row into a PropertyLine that is appended to
 * TestLines.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System;
using System.ComponentModel;
using System.Dynamic;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QCPropertiesModel: INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers the null-conditional call
        /// does nothing.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// Adds to whatever TestLines already holds; nothing here clears it first.
        /// </summary>
        private void LoadTestLines()
        {
            GetUDFS();
            // The query text depends on the IsHana flag, and the @DocEntry placeholder is filled
            // by plain text replacement with QCTestDocEntry, for example 42 becomes "42".
            var query = QueryBase.GetQuery(Query.pdc_GetQCTestedLines, BaseModel.Configuration.IsHana).Replace("@DocEntry",QCTestDocEntry.ToString());            
            // Reading Result blocks until the query task finishes; the rows are then accessed
            // dynamically by column name.
            dynamic r = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(query).Result;
            foreach (dynamic testLine in r)
            {
                string tempStatus = string.Empty;
                // The single-letter result code becomes display text, for example "F" gives
                // "Fail"; null, non-string or unknown codes leave an empty status.
                switch (testLine.U_PassFail.Value as string)
                {
                    case "P":
                        tempStatus = "Pass";
                        break;
                    case "F":
                        tempStatus = "Fail";
                        break;
                    case "T":
                        tempStatus = "To Be Determined";
                        break;
                    default:
                        break;
                }

                // Resource and operation fields come from Parent, not the row; int.Parse throws if
                // U_LineNum is not numeric, and HasReference is true only when U_RefCode is
                // non-empty.
                var pl = new PropertyLine()
                {
                    ChangesBeenMade = false,
                    QCParent = this,
                    PCode = testLine.Code.Value,
                    propertyCode = testLine.U_PrpCode.Value,
                    CurrentValue = BaseModel.GetDouble(testLine.U_TestedValue.Value, 0d),
                    Checked = false,
                    PropertyName = testLine.U_TestPrpName.Value,
                    UOM = testLine.U_UnitOfMeasure.Value,
                    ValueFrom = BaseModel.GetDouble(testLine.U_RangeValueFrom.Value, 0d),
                    ValueTo = BaseModel.GetDouble(testLine.U_RangeValueTo.Value, 0d),
                    Expression = GetExpression(testLine.U_Expression.Value),
                    BaseExpression = testLine.U_Expression.Value,
                    RtgOprCode = this.Parent.ResourceLineNum,
                    MorDE = this.Parent.MorDocEntry,
                    OprCode = this.Parent.OperationCode,
                    RscCode = this.Parent.ResourceCode,
                    CurrentRemarks = testLine.U_Remarks.Value,
                    WordCode = testLine.U_RefCode.Value,
                    WordName = testLine.U_WordName.Value,
                    CurrentWordCode = testLine.U_TestedRefCode.Value,
                    CurrentWordName = testLine.TestWordName.Value,
                    ReasonCode = testLine.U_RsnCode.Value,
                    ReasonName = testLine.U_RsnName.Value,
                    lineNum = int.Parse(testLine.U_LineNum.Value),
                    IsMasterLine = true,
                    IsEnabledMultRslt = this.IsEnableMltRslt,
                    HasReference = String.IsNullOrEmpty(testLine.U_RefCode.Value?.ToString()) ? false : true,
                    PassFail = tempStatus,
                };
                TestLines.Add(pl);
            }//foreach
    
        }//LoadTestLines


        

    }
}
