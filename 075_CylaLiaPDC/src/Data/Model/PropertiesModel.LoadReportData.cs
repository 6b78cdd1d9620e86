/*
 * Loads the lines of a property report for one time-registry entry and adds them to the model's
 * Lines. The report type picks a stored query, the HANA flag picks its dialect, the user-defined
 * field columns are spliced in and the entry's document entry and line number replace placeholder
 * tokens. The text is then run through the app engine client, and each result row becomes a
 * PropertyLine. Operation, properties and tooling reports share one path; input/output and item
 * details each have their own mapping. Each line gets a clone of the model's UDF set, has its
 * words loaded, takes UDF values from matching row columns and is initialized.
 */
namespace CylaLia.PDC.Data.Model
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
    using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
    using CylaLia.PDC.UI.Resources.Translations;

    internal partial class PropertiesModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Appends to Lines rather than clearing it first. The argument parent supplies MorDocEntry
        /// and ResourceLineNum for the query, while the item-details branch also reads routing
        /// codes from the model's own Parent property. A report type outside the five handled cases
        /// leaves Lines and Title unchanged.
        /// </summary>
        private void LoadReportData(ReportType Opetration, TimeRegistryEntry parent)
        {
            // Runs before the switch, so it comes ahead of every read of UDFItems below.
            this.GetUDFS(Opetration);

            switch (Opetration)
            {
                case ReportType.Operation:
                case ReportType.Properties:
                case ReportType.Tooling:
                    // Properties and Tooling both start from the resource query and title; Tooling
                    // then overwrites both just below.
                    bool isOperation = Opetration == ReportType.Operation;
                    var query = isOperation ? QueryBase.GetQuery(Query.OperationsPropertiesForReport, BaseModel.Configuration.IsHana) : QueryBase.GetQuery(Query.ResourceProertiesForReport, BaseModel.Configuration.IsHana);
                    Title = isOperation ? Translations.OperationProperties : Translations.ResourceProperties;
                    if (Opetration == ReportType.Tooling)
                    {
                        query = QueryBase.GetQuery(Query.ToolingForReports, BaseModel.Configuration.IsHana);
                        Title = Translations.Tools;
                    }
                    // Builds the extra column list that string.Format puts at {0}. For example,
                    // keys U_A and U_B give ' ,t1."U_A" as "U_A"  ,t1."U_B" as "U_B" '. An empty
                    // UDF set gives an empty string, so only the fixed columns are selected.
                    string UDFS = string.Empty;
                    foreach (var item in this.UDFItems.UDFItems.Keys)
                    {
                        try
                        {
                            UDFS += $" ,t1.\"{item}\" as \"{item}\" ";
                        }
                        catch
                        {
                        }
                    }
                    // Formatting runs first, then the literal @DocEntry and @LineNum tokens are
                    // replaced with the ToString text of the two numbers.
                    var query2 = string.Format(query, UDFS).Replace("@DocEntry", parent.MorDocEntry.ToString()).Replace("@LineNum", parent.ResourceLineNum.ToString());
                    // Waits synchronously on the query result, so the calling thread is held until
                    // every row has arrived.
                    var data = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query2).Result;
                    foreach (var row in data)
                    {
                        var changesBeenMade = false;
                        var tootCode = string.Empty;
                        var toolName = string.Empty;
                        // Only tooling rows are read for a tool code and name; the other reports
                        // leave both empty.
                        if (Opetration == ReportType.Tooling)
                        {
                            tootCode = row.U_RscCode.Value;
                            toolName = row.U_RscName.Value;
                        }
                        // Checked is true only for the exact text "Y". The three int.Parse calls
                        // sit outside any try, so a non-numeric routing or line value stops the
                        // whole load. The third tuple item joins code and name, e.g. "W1" and
                        // "Smooth" give "W1 - Smooth".
                        var line = new PropertyLine
                        {
                            ChangesBeenMade = changesBeenMade,
                            Parent = this,
                            Type = this.Type,
                            propertyCode = row.U_PrpCode.Value,
                            PropertyName = row.PrpName.Value,
                            UOM = row.OUM.Value,
                            ValueFrom = BaseModel.GetDouble(row.U_PrpConValue.Value, 0d),
                            ValueTo = BaseModel.GetDouble(row.U_PrpConValueTo.Value, 0d),
                            Expression = this.GetExpression((string)row.U_PrpConType.Value),
                            ToolCode = tootCode,
                            ToolName = toolName,
                            Checked = (string)row.Checked.Value == "Y" ? true : false,
                            CurrentValue = BaseModel.GetDouble(row.CurrentValue.Value, 0d),
                            SelectedCurrentWord = new Tuple<string, string, string>((string)row.U_CurrentWordCode.Value, (string)row.CurrentWordName.Value, $"{(string)row.U_CurrentWordCode.Value} - {(string)row.CurrentWordName.Value}"),
                            CurrentRemarks = (string)row.U_CurrentRemarks.Value,
                            WordCode = (string)row.U_WordCode.Value,
                            WordName = (string)row.U_WordName.Value,
                            Remarks = (string)row.U_Remarks.Value,
                            RtgOprCode = int.Parse(row.U_RtgOprCode.Value),
                            RtgOprRscCode = int.Parse(row.U_RtOpRscCode.Value),
                            PCode = row.Code.Value,
                            MorDE = parent.MorDocEntry,
                            OprCode = row.U_OprCode.Value,
                            RscCode = row.U_RscCode.Value,
                            RtgCode = row.U_RtgCode.Value,
                            UDFItems = this.UDFItems.Clone() as UDFITems,
                            lineNum = int.Parse(row.U_LineNum.Value)
                        };
                        // Operation reports load operation words; Properties and Tooling both load
                        // resource words.
                        if (Opetration == ReportType.Operation)
                        {
                            line.LoadOperationWords();
                        }
                        else
                        {
                            line.LoadResourcesWords();
                        }
                        //set udfvalues

                        foreach (var item in this.UDFItems.UDFItems.Keys)
                        {
                            // An exception for one key, such as a failed lookup in the line's UDF
                            // set, is swallowed so the remaining keys still load.
                            try
                            {
                                // Scans the row's columns by name, case-insensitively; the first
                                // match sets the value and stops the scan. A key with no matching
                                // column keeps whatever value the clone holds.
                                foreach (var columns in row)
                                {
                                    if (string.Equals(item, columns.Name, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        var UDF = line.UDFItems.UDFItems[item];

                                        UDF.Value = columns.Value;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Runs after the UDF values are set, so initialization sees them.
                        line.Initialize();

                        // Lines are added in query order. After the loop, Lines is replaced by a
                        // new collection ordered by lineNum, which also sorts any lines that were
                        // there before this call.
                        this.Lines.Add(line);
                    }
                    //sort lines
                    this.Lines = new ObservableCollection<PropertyLine>(Lines.OrderBy(p => p.lineNum));

                    break;

                case ReportType.InputOutput:
                    // Input/output reports use their own query and title but the same UDF splice
                    // and token replacement as above.
                    Title = Translations.InputOutputProperties;
                    var queryInOut = QueryBase.GetQuery(Query.InputOutputForReport, BaseModel.Configuration.IsHana);
                    string UDFS2 = string.Empty;
                    foreach (var item in this.UDFItems.UDFItems.Keys)
                    {
                        try
                        {
                            UDFS2 += $" ,t1.\"{item}\" as \"{item}\" ";
                        }
                        catch
                        {
                        }
                    }
                    // Same order as the shared branch: Format first, then the @DocEntry and
                    // @LineNum replacements.
                    var resultInOut = string.Format(queryInOut, UDFS2).Replace("@DocEntry", parent.MorDocEntry.ToString()).Replace("@LineNum", parent.ResourceLineNum.ToString());

                    var dataInOut = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(resultInOut).Result;
                    foreach (var row in dataInOut)
                    {
                        var changesBeenMade = false;
                        // Direction becomes the translated Input text only for "I"; any other
                        // value, including null, becomes Output. Unlike the shared branch, this
                        // one also sets ItemCode and the separate current word code and name.
                        var line = new PropertyLine
                        {
                            ItemCode = row.U_ItemCode.Value,
                            Direction = (string)row.U_Direction.Value == "I" ? Translations.Input : Translations.Output,
                            ChangesBeenMade = changesBeenMade,
                            Parent = this,
                            Type = this.Type,
                            propertyCode = row.U_PrpCode.Value,
                            PropertyName = row.PrpName.Value,
                            UOM = row.OUM.Value,
                            ValueFrom = BaseModel.GetDouble(row.U_PrpConValue.Value, 0d),
                            ValueTo = BaseModel.GetDouble(row.U_PrpConValueTo.Value, 0d),
                            Expression = this.GetExpression((string)row.U_PrpConType.Value),
                            Checked = (string)row.Checked.Value == "Y" ? true : false,
                            CurrentValue = BaseModel.GetDouble(row.CurrentValue.Value, 0d),
                            CurrentWordCode = (string)row.U_CurrentWordCode.Value,
                            CurrentWordName = (string)row.CurrentWordName.Value,
                            SelectedCurrentWord = new Tuple<string, string, string>((string)row.U_CurrentWordCode.Value, (string)row.CurrentWordName.Value, $"{(string)row.U_CurrentWordCode.Value} - {(string)row.CurrentWordName.Value}"),
                            CurrentRemarks = (string)row.U_CurrentRemarks.Value,

                            WordCode = (string)row.U_WordCode.Value,
                            WordName = (string)row.U_WordName.Value,
                            Remarks = (string)row.U_Remarks.Value,
                            RtgOprCode = int.Parse(row.U_RtgOprCode.Value),
                            RtgOprRscCode = int.Parse(row.U_RtOpRscCode.Value),
                            PCode = row.Code.Value,
                            MorDE = parent.MorDocEntry,
                            OprCode = row.U_OprCode.Value,
                            RscCode = row.U_RscCode.Value,
                            RtgCode = row.U_RtgCode.Value,

                            UDFItems = this.UDFItems.Clone() as UDFITems
                            ,
                            lineNum = int.Parse(row.U_LineNum.Value)
                        };
                        // Input/output lines always load their words through the IO variant,
                        // whatever their direction.
                        line.LoadIOPropertiesWords();

                        //set udfvalues
                        foreach (var item in this.UDFItems.UDFItems.Keys)
                        {
                            try
                            {
                                foreach (var columns in row)
                                {
                                    if (string.Equals(item, columns.Name, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        var UDF = line.UDFItems.UDFItems[item];

                                        UDF.Value = columns.Value;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        line.Initialize();
                        this.Lines.Add(line);

                        // Compares against the translated Input text set just above. Every row
                        // goes into Lines, but InputLines and OutputLines take only the first line
                        // per ItemCode; two input rows for the same item put only the first into
                        // InputLines. This branch does not re-sort Lines.
                        if (string.Equals(line.Direction, Translations.Input, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!this.InputLines.Any(l => l.ItemCode == line.ItemCode)) { this.InputLines.Add(line); }
                        }
                        else
                            if (!this.OutputLines.Any(l => l.ItemCode == line.ItemCode)) { this.OutputLines.Add(line); }
                    }
                    break;

                case ReportType.ItemDetails:
                    // Item details replace only @DocEntry, and do so before Format; there is no
                    // line-number token here.
                    var queryItemProperties = QueryBase.GetQuery(Query.PropertiesForReportsItems, BaseModel.Configuration.IsHana);
                    queryItemProperties = queryItemProperties.Replace("@DocEntry", parent.MorDocEntry.ToString());
                    string UDFS3 = string.Empty;

                    foreach (var item in this.UDFItems.UDFItems.Keys)
                    {
                        try
                        {
                            // Same fragment as the other branches apart from the spacing around
                            // the leading comma.
                            UDFS3 += $", t1.\"{item}\" as \"{item}\" ";
                        }
                        catch
                        {
                        }
                    }
                    Title = Translations.ItemDetailProperties;
                    var resultItemProperties = string.Format(queryItemProperties, UDFS3);
                    var dataItemProperties = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(resultItemProperties).Result;
                    foreach (var row in dataItemProperties)
                    {
                        var changesBeenMade = false;

                        // Routing fields come from the model's Parent, not from the row, and
                        // lineNum, ItemCode and the tool fields are never set. Checked reads
                        // U_Checked and CurrentValue reads U_Value, unlike the other mappings.
                        var line = new PropertyLine
                        {
                            ChangesBeenMade = changesBeenMade,
                            Type = this.Type,
                            Parent = this,
                            propertyCode = row.U_PrpCode.Value,
                            PCode = row.Code.Value,
                            CurrentValue = BaseModel.GetDouble(row.U_Value.Value, 0d),
                            Checked = (string)row.U_Checked.Value == "Y" ? true : false,
                            PropertyName = row.U_PrpName.Value,
                            UOM = row.U_UoM.Value,
                            ValueFrom = BaseModel.GetDouble(row.U_RangeValueFrom.Value, 0d),
                            ValueTo = BaseModel.GetDouble(row.U_RangeValueTo.Value, 0d),
                            Expression = this.GetExpression((string)row.U_Expression.Value),
                            RtgOprCode = this.Parent.ResourceLineNum,
                            MorDE = parent.MorDocEntry,
                            OprCode = this.Parent.OperationCode,
                            RscCode = this.Parent.ResourceCode,

                            SelectedCurrentWord = new Tuple<string, string, string>((string)row.U_CurrentWordCode.Value, (string)row.CurrentWordName.Value, $"{(string)row.U_CurrentWordCode.Value} - {(string)row.CurrentWordName.Value}"),
                            CurrentRemarks = (string)row.U_CurrentRemarks.Value,
                            WordCode = (string)row.U_WordCode.Value,
                            WordName = (string)row.U_WordName.Value,
                            Remarks = (string)row.U_Remarks.Value,
                            UDFItems = this.UDFItems.Clone() as UDFITems
                        };

                        line.LoadItemPropertiesWords();
                        // Unlike the other branches, initialization runs before the UDF values are
                        // copied in, so it sees the clone's values instead.
                        line.Initialize();

                        //set udfvalues
                        foreach (var item in this.UDFItems.UDFItems.Keys)
                        {
                            try
                            {
                                foreach (var columns in row)
                                {
                                    // This comparison is ordinal and case-sensitive, so a column
                                    // differing only in case leaves its UDF unset here, while the
                                    // other branches would match it.
                                    if (string.Equals(item, columns.Name))
                                    {
                                        var UDF = line.UDFItems.UDFItems[item];

                                        UDF.Value = columns.Value;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Lines are added in query order, and no sort follows this loop.
                        this.Lines.Add(line);
                    }
                    break;
            }
        }
    }
}
