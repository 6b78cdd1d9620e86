using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Resources.Translations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityControlTest2;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    // The QC test screen's commands and lists that the constructor and LoadTestLines name; they
    // follow PropertiesModel's screen (save, save as another
    // employee, cancel, print) and store the lines in the QC test (088's QualityControlTest2) through
    // the plug-in's GetQCTest/UpdateQCTest routes.
    internal partial class QCPropertiesModel
    {
        private List<Reason> _Reasons = new List<Reason>();

        /// <summary>
        /// The reasons a failed line may give (@CT_PF_ORSN).
        /// </summary>
        public List<Reason> Reasons
        {
            get { return _Reasons; }
            set { _Reasons = value; OnPropertyChanged("Reasons"); }
        }

        private QCPropertiesWindow tempWindow;

        private void GetUDFS()
        {
            // The test results' table (@CT_PF_QCT1) of the QC test object.
            UDFItems = UDF.UDFManager.GetUDFs(ObjectTypes.QualityControlTest, "CT_PF_QCT1");
            UDFItems.InitItems();
        }

        /// <summary>
        /// Maps a comparison code to its translated text, as PropertiesModel does; an unknown or null
        /// code gives the EQ text.
        /// </summary>
        private string GetExpression(string tp)
        {
            switch (tp)
            {
                case "BT": return Translations.BT;
                case "NE": return Translations.NE;
                case "GT": return Translations.GT;
                case "GE": return Translations.GE;
                case "LT": return Translations.LT;
                case "LE": return Translations.LE;
                default: return Translations.EQ;
            }
        }

        /// <summary>
        /// The item property lines of the test, built as LoadTestLines builds the test lines.
        /// </summary>
        private void LoadItemLines()
        {
            var query = QueryBase.GetQuery(Query.GetQCItemPrpLines, BaseModel.Configuration.IsHana).Replace("@DocEntry", QCTestDocEntry.ToString());
            dynamic r = BaseModel.AppEngineClient.Commands.GetQueryResult<object>(query).Result;
            foreach (dynamic itemLine in r)
            {
                var pl = new PropertyLine()
                {
                    ChangesBeenMade = false,
                    QCParent = this,
                    PCode = itemLine.Code.Value,
                    propertyCode = itemLine.U_PrpCode.Value,
                    CurrentValue = BaseModel.GetDouble(itemLine.U_TestedValue.Value, 0d),
                    Checked = false,
                    PropertyName = itemLine.U_PrpName.Value,
                    ValueFrom = BaseModel.GetDouble(itemLine.U_RangeValueFrom.Value, 0d),
                    ValueTo = BaseModel.GetDouble(itemLine.U_RangeValueTo.Value, 0d),
                    Expression = GetExpression(itemLine.U_Expression.Value),
                    BaseExpression = itemLine.U_Expression.Value,
                    RtgOprCode = this.Parent.ResourceLineNum,
                    MorDE = this.Parent.MorDocEntry,
                    OprCode = this.Parent.OperationCode,
                    RscCode = this.Parent.ResourceCode,
                    CurrentRemarks = itemLine.U_Remarks.Value,
                    WordCode = itemLine.U_RefCode.Value,
                    WordName = itemLine.U_WordName.Value,
                    CurrentWordCode = itemLine.U_TestedRefCode.Value,
                    CurrentWordName = itemLine.TestWordName.Value,
                    ReasonCode = itemLine.U_RsnCode.Value,
                    ReasonName = itemLine.U_RsnName.Value,
                    lineNum = int.Parse(itemLine.U_LineNum.Value),
                    IsMasterLine = true,
                    IsEnabledMultRslt = this.IsEnableMltRslt,
                    HasReference = !String.IsNullOrEmpty(itemLine.U_RefCode.Value?.ToString()),
                    PassFail = PassFailText(itemLine.U_PassFail.Value as string),
                };
                ItemLines.Add(pl);
            }
        }

        private static string PassFailText(string code)
        {
            switch (code)
            {
                case "P": return "Pass";
                case "F": return "Fail";
                case "T": return "To Be Determined";
                default: return string.Empty;
            }
        }

        private static PassFailType? PassFailType(string text)
        {
            switch (text)
            {
                case "Pass": return ProcessForce.AppEngine.Plugin.Models.Enums.PassFailType.Passed;
                case "Fail": return ProcessForce.AppEngine.Plugin.Models.Enums.PassFailType.Failed;
                case "To Be Determined": return ProcessForce.AppEngine.Plugin.Models.Enums.PassFailType.ToBeDeterminate;
                default: return null;
            }
        }

        private void LoadReasons()
        {
            dynamic rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_RsnCode\", \"U_RsnName\" FROM \"@CT_PF_ORSN\" ORDER BY \"U_RsnCode\"").Result;
            var reasons = new List<Reason>();
            foreach (dynamic row in rows)
                reasons.Add(new Reason { Code = row.U_RsnCode.Value, Name = row.U_RsnName.Value });
            Reasons = reasons;
        }

        /// <summary>
        /// The predefined texts of each test line that is tested against a reference text.
        /// </summary>
        private void LoadTestAvailableReferences()
        {
            foreach (var line in TestLines.Where(l => l.HasReference))
                line.LoadTestPropertiesWords();
        }

        private void LoadItemAvailableReference()
        {
            foreach (var line in ItemLines.Where(l => l.HasReference))
                line.LoadItemPropertiesWords();
        }

        private bool CanUpdate(object param)
        {
            return Update;
        }

        private void ExecUpate(object param)
        {
            Save(param as QCPropertiesWindow, BaseModel.EmployeeID);
        }

        private void ExecUpateAs(object param)
        {
            // The login callback receives only the result and the employee, so the window is kept
            // for SaveAllAs.
            tempWindow = param as QCPropertiesWindow;
            tempWindow.ShowLoginDialog(new MainWindow.AfterLoginDialogDelegate(SaveAllAs));
        }

        private void SaveAllAs(bool success, EmplInfo info)
        {
            var window = tempWindow;
            tempWindow = null;
            if (success && info != null)
                Save(window, info.EmplID);
        }

        /// <summary>
        /// Writes the master lines into the test's results (test properties) and item properties by
        /// line number, each added line (multiple results) as a result of its master line, and the
        /// remarks; the inspector is the given employee. On success the window closes after three
        /// seconds, as the properties window does.
        /// </summary>
        private void Save(QCPropertiesWindow window, int emplID)
        {
            try
            {
                var test = BaseModel.AppEngineClient.Commands.GetQCTest(QCTestDocEntry).Result;
                test.U_Remarks = QCTestRemarks;
                foreach (var line in TestLines.Where(l => l.IsMasterLine))
                {
                    var result = test.TestResults?.FirstOrDefault(t => t.U_LineNum == line.lineNum);
                    if (result == null) continue;
                    result.U_TestedValue = line.CurrentValue;
                    result.U_TestedRefCode = line.CurrentWordCode;
                    result.U_PassFail = PassFailType(line.PassFail);
                    result.U_RsnCode = line.ReasonCode;
                    result.U_Remarks = line.CurrentRemarks;
                }
                foreach (var line in ItemLines.Where(l => l.IsMasterLine))
                {
                    var result = test.ItemProperties?.FirstOrDefault(t => t.U_LineNum == line.lineNum);
                    if (result == null) continue;
                    result.U_TestedValue = line.CurrentValue;
                    result.U_TestedRefCode = line.CurrentWordCode;
                    result.U_PassFail = PassFailType(line.PassFail);
                    result.U_RsnCode = line.ReasonCode;
                    result.U_Remarks = line.CurrentRemarks;
                }
                var added = TestLines.Where(l => !l.IsMasterLine).Select(l => new { Line = l, Type = "T" })
                    .Concat(ItemLines.Where(l => !l.IsMasterLine).Select(l => new { Line = l, Type = "I" })).ToList();
                if (added.Count > 0)
                {
                    if (test.MultipleTestResults == null)
                        test.MultipleTestResults = new List<QualityControlTestMultipleTestResults>();
                    foreach (var a in added)
                    {
                        test.MultipleTestResults.Add(new QualityControlTestMultipleTestResults
                        {
                            U_TestLineNo = a.Line.lineNum,
                            U_TestType = a.Type,
                            U_TestedValue = a.Line.CurrentValue,
                            U_TestedRefCode = a.Line.CurrentWordCode,
                            U_Date = DateTime.Today,
                            U_Time = DateTime.Now,
                            U_InsCode = emplID.ToString()
                        });
                    }
                }
                BaseModel.AppEngineClient.Commands.UpdateQCTest(QCTestDocEntry.ToString(), test).Wait();
                // The added lines are stored now; they stay on screen as results of their master.
                foreach (var a in added)
                    a.Line.IsMasterLine = true;
                Update = false;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, Translations.Success, window);
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        if (window != null)
                            Application.Current.Dispatcher.Invoke(() => window.Close());
                    });
                });
            }
            catch (AggregateException ex)
            {
                var inner = ex.InnerException ?? ex;
                logger.LogException(LogLevel.Error, inner.Message, inner);
                Application.Current.Dispatcher.Invoke(() => { MainWindow.GlobalWindow.ShowMessageDialog(inner.Message, Translations.Error, window); });
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                Application.Current.Dispatcher.Invoke(() => { MainWindow.GlobalWindow.ShowMessageDialog(ex.Message, Translations.Error, window); });
            }
        }

        private void ExecCancel(object p)
        {
            // The command parameter is the hosting window.
            ((MetroWindow)p).Close();
        }

        /// <summary>
        /// Prints the test through the label server, as PropertiesModel prints its reports; only
        /// when the terminal is connected to it.
        /// </summary>
        private void ExecPrint(object o)
        {
            if (!BaseModel.isConnectedToNorraZo)
                return;
            Task.Run(() =>
            {
                try
                {
                    Printing.Printer pr = new Printing.Printer("QCTest");
                    pr.PrintAfterAddDoc(QCTestDocEntry, "");
                }
                catch (Exception e)
                {
                    logger.Log(LogLevel.Error, e.Message, e);
                }
            });
        }

        /// <summary>
        /// With multiple results on, adds a further result line under the given (or last) test
        /// line: a copy of its property with no value yet.
        /// </summary>
        private void ExecAddTestLine(object p)
        {
            AddResultLine(TestLines, p as PropertyLine);
        }

        private void ExecAddItemLine(object p)
        {
            AddResultLine(ItemLines, p as PropertyLine);
        }

        private void AddResultLine(System.Collections.ObjectModel.ObservableCollection<PropertyLine> lines, PropertyLine master)
        {
            if (!IsEnableMltRslt)
                return;
            master = master ?? lines.LastOrDefault(l => l.IsMasterLine);
            if (master == null)
                return;
            var line = new PropertyLine()
            {
                QCParent = this,
                PCode = master.PCode,
                propertyCode = master.propertyCode,
                PropertyName = master.PropertyName,
                UOM = master.UOM,
                ValueFrom = master.ValueFrom,
                ValueTo = master.ValueTo,
                Expression = master.Expression,
                BaseExpression = master.BaseExpression,
                RtgOprCode = master.RtgOprCode,
                MorDE = master.MorDE,
                OprCode = master.OprCode,
                RscCode = master.RscCode,
                WordCode = master.WordCode,
                WordName = master.WordName,
                HasReference = master.HasReference,
                Words = master.Words,
                lineNum = master.lineNum,
                IsMasterLine = false,
                IsEnabledMultRslt = IsEnableMltRslt,
                BlockPassFailUpdate = false,
            };
            // After the master and its earlier added lines.
            int index = lines.IndexOf(master) + 1;
            while (index < lines.Count && !lines[index].IsMasterLine && lines[index].lineNum == master.lineNum)
                index++;
            lines.Insert(index, line);
            Update = true;
        }

        /// <summary>
        /// Removes an added result line that is not stored yet; master lines stay.
        /// </summary>
        private void ExecRemoveTestLine(object p)
        {
            RemoveResultLine(TestLines, p as PropertyLine);
        }

        private void ExecRemoveItemLine(object p)
        {
            RemoveResultLine(ItemLines, p as PropertyLine);
        }

        private void RemoveResultLine(System.Collections.ObjectModel.ObservableCollection<PropertyLine> lines, PropertyLine line)
        {
            if (line == null || line.IsMasterLine)
                return;
            lines.Remove(line);
        }
    }
}
