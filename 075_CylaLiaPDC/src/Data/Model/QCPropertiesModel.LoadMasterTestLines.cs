/*
 * Loads the quality-control test lines of a master test record into the model's TestLines
 * collection. LoadTestLines first calls GetUDFS, then fetches the master's lines with a query
 * chosen by the IsHana setting. It turns each returned row into a PropertyLine marked as a master
 * line, linked back to this model and carrying the parent's routing and resource values.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QCPropertiesModel : INotifyPropertyChanged
    {
        private void LoadTestLines()
        {
            GetUDFS();
            // The document entry is put into the query by plain text replacement of the @DocEntry
            // placeholder.
            string qry = Queries.QueryBase.GetQuery(Queries.QCTests.QCTestLinesForMaster,BaseModel.Configuration.IsHana).Replace("@DocEntry", QCTestDocEntry.ToString());
            // Reading Result blocks until the query finishes, so the rows are all there before the
            // loop starts.
            dynamic retVal = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(qry).Result;
            foreach (dynamic item in retVal)
            {
                string passFail = string.Empty;
                // Only the codes P, F and T are mapped to text; any other value, including null,
                // leaves passFail empty.
                switch ((item.U_PassFail.Value) as string)
                {
                    case "P":
                        passFail = "Pass";
                        break;

                    case "F":
                        passFail = "Fail";
                        break;

                    case "T":
                        passFail = "To Be Determined";
                        break;

                    default:
                        break;
                }

                // Numeric fields fall back to 0 through GetDouble, while int.Parse throws if
                // U_LineNum is not an integer string. HasReference is true only when U_RefCode is
                // non-empty.
                PropertyLine propertyLine = new PropertyLine
                {
                    ChangesBeenMade = false,
                    QCParent = this,
                    PCode = item.Code.Value,
                    propertyCode = item.U_PrpCode.Value,
                    CurrentValue = BaseModel.GetDouble(item.U_TestedValue.Value, 0d),
                    Checked = false,
                    PropertyName = item.U_TestPrpName.Value,
                    UOM = item.U_UnitOfMeasure.Value,
                    ValueFrom = BaseModel.GetDouble(item.U_RangeValueFrom.Value, 0d),
                    ValueTo = BaseModel.GetDouble(item.U_RangeValueTo.Value, 0d),
                    Expression = GetExpression(item.U_Expression.Value),
                    BaseExpression = item.U_Expression.Value,
                    RtgOprCode = Parent.ResourceLineNum,
                    MorDE = Parent.MorDocEntry,
                    OprCode = Parent.OperationCode,
                    RscCode = Parent.ResourceCode,
                    CurrentRemarks = item.U_Remarks.Value,
                    WordCode = item.U_RefCode.Value,
                    WordName = item.U_WordName.Value,
                    CurrentWordCode = item.U_TestedRefCode.Value,
                    CurrentWordName = item.TestWordName.Value,
                    ReasonCode = item.U_RsnCode.Value,
                    ReasonName = item.U_RsnName.Value,
                    lineNum = int.Parse(item.U_LineNum.Value),
                    IsMasterLine = true,
                    IsEnabledMultRslt = IsEnableMltRslt,
                    HasReference = !String.IsNullOrEmpty(Convert.ToString((object)item.U_RefCode.Value)),
                    PassFail = passFail

                };
                // Each row adds one line to TestLines, in the order the query returns the rows.
                TestLines.Add(propertyLine);
           
            }

        }
    }
}
