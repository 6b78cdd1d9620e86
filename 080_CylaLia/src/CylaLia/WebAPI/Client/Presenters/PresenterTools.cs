/*
 * Resolves the placeholder values in an action's parameters into real values before the action
 * runs. A value made of dot-separated segments names a source and a field, such as "workflow.uid",
 * "header.Qty", "child.items.Code", "control.txtQty.Text", "settings.Key" or "sequence.uid".
 * ProcessParameterSpecialString first rewrites the Parent and Root workflow markers into workflow
 * uids. GetParameterValue then overwrites the parameter value from that source. When an action has
 * two or more content or jsonContent parameters, the values are instead gathered into one
 * BusinessItemPlaceholder and sent as JSON in a single content parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Resco.Controls.OutlookControls;
using OpenNETCF.IoC;
using CylaLia.WebAPI.Client.Datasources;
using CylaLia.Controls.Datasources;
using CylaLia.WebAPI.Client.Actions;
using CylaLia.Tools.Config;
using CylaLia.WebAPI.Model.UI.AppDescription;
using OpenNETCF.IoC.UI;
using Resco.Controls.AdvancedList;
using CylaLia.WebAPI.Model;
using System.Windows.Forms;
using System.Reflection;
using CylaLia.WebAPI.Model.UI.Workflows;
using Newtonsoft.Json;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Globalization;
using NewWebAPIClients.Actions;
using CylaLia.Controls;

namespace CylaLia.WebAPI.Client.Presenters
{
    /// <summary>
    /// Class buldled with presentaion layer tools
    /// </summary>
    public class PresenterTools
    {

        /// <summary>
        /// Method to Process Action's parameters. 
        /// A value in the form source.name is replaced by the value retrieved from that source.
        /// Source can be a workflow, its header, a child item, a control, settings or the workflow sequence.
        /// Other keywords are:
        /// settings - gets the value from the configuration file
        /// Control - gets a property value of a control from the View.
        /// </summary>
        public static void ProcessActionParameters(object sender, ActionDescription a)
        {
           
            // The workflows service supplies the current workflow, the workflow stack and the
            // presenter that every lookup below reads from.
            WorkflowsService workflowService = RootWorkItem.Services.Get<WorkflowsService>();
            if(a.Parameters!=null)
            {
                // Counts parameters typed content or jsonContent, ignoring case. With zero or one
                // such parameter each value is resolved in place. With two or more, for example
                // one content and one jsonContent, the values are bundled into a container
                // instead.
                if (a.Parameters.Count(pr=>(!string.IsNullOrEmpty(pr.Type)) && (pr.Type.Equals("content",StringComparison.InvariantCultureIgnoreCase)||pr.Type.Equals("jsonContent",StringComparison.InvariantCultureIgnoreCase))) <2)
                {
                    foreach (var p in a.Parameters)
                    {
                        // Runs before the split so that markers such as workflow:[{Parent}] are
                        // already replaced by a uid. A plain value such as "3.14" also splits into
                        // two segments, but its "3" prefix matches no source in GetParameterValue,
                        // so it stays unchanged.
                        p.Value = ProcessParameterSpecialString(p.Value);

                        string[] tmp = p.Value.Split('.');
                        if (tmp.Length > 1)
                        {
                            GetParameterValue(sender, p, tmp);

                        }
                    }
                }
                else
                {
                   // Collects the workflow objects and the generated jsonContent item. These are
                   // serialized together into the single content parameter at the end.
                   var containerItem = new BusinessItemPlaceholder();
                   foreach (var p in a.Parameters)
                    {
                        p.Value = ProcessParameterSpecialString(p.Value);
                        string[] tmp = p.Value.Split('.');
                        if (tmp.Length > 1)
                        {
                            // Resolves the source workflow the same way as GetParameterValue. In
                            // this path, however, only the "object" field is used.
                            if (tmp[0].ToLower(CultureInfo.InvariantCulture).StartsWith("workflow"))
                            {
                                var source = workflowService.Workflow.DataBinding.Object;
                                if (tmp[0].Contains(":"))
                                {
                                    var tmp2 = tmp[0].Split(':');
                                    Workflow specificWorkflow = null;
                                    if (tmp2[1].Trim(new char[] { '[', ']', '{', '}' }).Equals("Root", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        specificWorkflow = GetRootWorkflow(workflowService, 0);
                                    }
                                    else if (tmp2[1].Trim(new char[] { '[', ']', '{', '}' }).Equals("Parent", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                      // Here the parent is found through a header named
                                      // ParentWorkflowID. GetParameterValue checks
                                      // WorkflowParentID instead.
                                      if(workflowService.Workflow.DataBinding.Object.Header.Count(pr => pr.Name.Equals("ParentWorkflowID", StringComparison.InvariantCultureIgnoreCase)) > 0) 
                                      {
                                        var id = workflowService.Workflow.DataBinding.Object.Header.GetValue<string>("ParentWorkflowID");
                            specificWorkflow = RootWorkItem.Items.Get<Workflow>(id.ToLower(CultureInfo.InvariantCulture));
                                      }
                                       else
                                      {

                                        // Without a parent id, the workflow just before the
                                        // current stack position is taken as the parent.
                                        specificWorkflow = workflowService.Stack.ElementAtOrDefault(workflowService.Stack.CurrentPosition - 1);
                                       }

                                    }
                                    else
                                    {
                                        // Any other name after the colon, including a uid written
                                        // in by ProcessParameterSpecialString, is looked up in
                                        // lowercase in the root work item's items.
                                        specificWorkflow = RootWorkItem.Items.Get<Workflow>(tmp2[1].ToLower(CultureInfo.InvariantCulture));
                                    }
                                    source = specificWorkflow.DataBinding.Object;

                                }
                                // Only "workflow...object" adds the whole workflow object to the
                                // container. Other workflow fields leave the parameter value as
                                // its preprocessed string.
                                if (tmp[1].ToLower(CultureInfo.InvariantCulture) == "object")
                                {
                                    containerItem.BusinessItems.Add(source);
                                }
                            }
                            else if (tmp[0].ToLower(CultureInfo.InvariantCulture) == "header")
                            {
                                // First throws when the current workflow header has no property
                                // with that name. The lookup ignores case.
                                p.Value = workflowService.Workflow.DataBinding.Object.Header.First(pi => pi.Name.ToLower(CultureInfo.InvariantCulture) == tmp[1].ToLower(CultureInfo.InvariantCulture)).Value.ToString();
                            }
                            else
                            {
                                GetParameterValue(sender, p, tmp);
                            }
                        }
                    }

                    // Copies the parameters into a list and removes every content parameter.
                    // jsonContent parameters are not removed and stay in the list next to the
                    // generated content parameter.
                    var paramsList = new List<ActionParameter>(a.Parameters);
                    paramsList.RemoveAll(aa => string.Equals(aa.Type, "content", StringComparison.InvariantCultureIgnoreCase));
                    if (a.Parameters.Select(w => w.Type).Any(k => string.Equals(k, "jsonContent", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // One business item receives a header property for each jsonContent
                        // parameter. It is added to the container as its last business item.
                        var ci = new BusinessItem();
                        a.Parameters.Where(k => string.Equals(k.Type, "jsonContent", StringComparison.InvariantCultureIgnoreCase)).ToList()
                            .ForEach(v =>
                            {
                                // A non-empty OutputType decides the data type. Otherwise the type
                                // is guessed from the value text, so "42" becomes BOInt.
                                var dt = !string.IsNullOrEmpty(v.OutputType)?GetDataTypeByOutputType(v.OutputType):GetDataTypeByStringValue(v.Value);
                                ci.Header.Add(new BusinessProperty()
                        {
                            Name = v.Name,
                            Value = ConvertStringValue(v.Value,dt),
                            DataType = dt
                        });
            });

                        containerItem.BusinessItems.Add(ci);
                    }
                    // The container, holding workflow objects and the jsonContent item, goes out
                    // as JSON in one content parameter named "terefere".
                    paramsList.Add(new ActionParameter() { Name = "terefere", Type = "content", Value = JsonConvert.SerializeObject(containerItem) });
                    // Replaces the action's parameter array, so the caller sees the rewritten set.
                    a.Parameters = paramsList.ToArray();
                }

            }

        }


        /// <summary>
        /// Converts the text into the CLR value that matches the chosen type. Date and double
        /// parsing use the current culture.
        /// </summary>
        private static object ConvertStringValue(string value, PropertyDataType propertyDataType)
        {
            switch (propertyDataType)
            {
                case PropertyDataType.BOBool:
                    return Convert.ToBoolean(value);
                case PropertyDataType.BODate:
                    return Convert.ToDateTime(value);
                case PropertyDataType.BODouble:
                    return Convert.ToDouble(value);
                case PropertyDataType.BOInt:
                    // Int values become 32-bit numbers, matching the detection.
                    return Convert.ToInt32(value);
                case PropertyDataType.BOString:
                    return Convert.ToString(value);

            }

            // Unknown, which GetDataTypeByOutputType returns for an unrecognized name, keeps the
            // value as the original string.
            return value;
        }

        /// <summary>
        /// Probes the text in a fixed order (int, date, double, bool) and falls back to string.
        /// Each probe that throws is swallowed and the next is tried. "42" gives BOInt, "false"
        /// gives BOBool and "" gives BOString. "0" also gives BOString, because zero passes neither
        /// the int nor the double test.
        /// </summary>
        private static PropertyDataType GetDataTypeByStringValue(string value)
        {
            try
            {
                // A zero result does not count as an int, so "0" goes on to the later probes.
                if (Convert.ToInt32(value) != 0)
                {
                    return PropertyDataType.BOInt;
                }
            }
            catch (Exception)
            {


            }

            double number;
            try
            {
                // A value counts as a date only if it parses with a year after 2000 and does not
                // parse as a number in the current culture. This keeps numeric text that the date
                // parser might also accept from becoming a date.
                if (Convert.ToDateTime(value).Year > 2000 && !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    return PropertyDataType.BODate;
                }
            }
            catch (Exception)
            {


            }

            try
            {
                // Reached for non-integer numbers. In a culture with '.' as decimal separator,
                // "3.5" fails Int32 parsing, is rejected as a date because it parses as a double,
                // and so ends up here as BODouble.
                if (Convert.ToDouble(value) != 0)
                {
                    return PropertyDataType.BODouble;
                }
            }
            catch (Exception)
            {


            }

            try
            {
                // Succeeds only for text Boolean parsing accepts, such as "True" or "false" in any
                // letter case.
                Convert.ToBoolean(value);
                return PropertyDataType.BOBool;
            }
            catch (Exception)
            {


            }

            return PropertyDataType.BOString;
        }

        private static PropertyDataType GetDataTypeByOutputType(string outputType)
        {
            // The name is trimmed and lowercased, so " Int " maps to BOInt. Any other name gives
            // Unknown.
            switch (outputType.Trim().ToLower()) 
            {
                case "int":
                    return PropertyDataType.BOInt;
                case "string":
                    return PropertyDataType.BOString;
                case "bool":
                    return PropertyDataType.BOBool;
                case "date":
                    return PropertyDataType.BODate;
                case "double":
                    return PropertyDataType.BODouble;
                    
            }
            return PropertyDataType.Unknown;
        }
        
        /// <summary>
        /// Dispatches on the first segment of the split value and overwrites p.Value. Sources that
        /// read tmp[1] need at least two segments, and child.items and control need a third. If no
        /// branch matches, or a lookup finds nothing where noted, p.Value is left as it was.
        /// </summary>
        public static void GetParameterValue(object sender, ActionParameter p, string[] tmp)
        {
            WorkflowsService workflowService = RootWorkItem.Services.Get<WorkflowsService>();
            if (tmp[0].ToLower(CultureInfo.InvariantCulture).StartsWith("workflow"))
            {
                // Defaults to the current workflow's bound object. A colon in the first segment,
                // as in "workflow:Root.uid", picks another workflow.
                var source = workflowService.Workflow.DataBinding.Object;
                if (tmp[0].Contains(":"))
                {
                    var tmp2 = tmp[0].Split(':');
                    Workflow specificWorkflow = null;
                    if (tmp2[1].Trim(new char[] { '[', ']', '{', '}' }).Equals("Root", StringComparison.InvariantCultureIgnoreCase))
                    {
                        specificWorkflow = GetRootWorkflow(workflowService, 0);
                    }
                    else if (tmp2[1].Trim(new char[] { '[', ']', '{', '}' }).Equals("Parent", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // This path finds the parent through a header named WorkflowParentID.
                        if (workflowService.Workflow.DataBinding.Object.Header.Count(pr => pr.Name.Equals("WorkflowParentID", StringComparison.InvariantCultureIgnoreCase)) > 0)
                        {
                      var id = workflowService.Workflow.DataBinding.Object.Header.GetValue<string>("WorkflowParentID");
                            specificWorkflow = RootWorkItem.Items.Get<Workflow>(id.ToLower(CultureInfo.InvariantCulture));
                        }
                        else
                        {

                               specificWorkflow = workflowService.Stack.ElementAtOrDefault(workflowService.Stack.CurrentPosition - 1);
                        }

                    }
                    else
                    {
                        specificWorkflow = RootWorkItem.Items.Get<Workflow>(tmp2[1].ToLower(CultureInfo.InvariantCulture));
                    }
                    source = specificWorkflow.DataBinding.Object;

                }
                // The field names "object", "uid" and "storageunits" are matched
                // case-insensitively. Anything else is read from a same-named header property of
                // the workflow object.
                if (tmp[1].ToLower(CultureInfo.InvariantCulture) == "object")
                {
                    p.Value = JsonConvert.SerializeObject(source);
                }
                else if (tmp[1].ToLower(CultureInfo.InvariantCulture) == "uid")
                {
                    // Takes WorkflowID from the bound object, while sequence.uid and
                    // ProcessParameterSpecialString use each workflow's Uid.
                    p.Value = source.WorkflowID;
                }
                else if (tmp[1].ToLower(CultureInfo.InvariantCulture) == "storageunits")
                {
                    // Gathers the top-level license plates of the source workflow and of every
                    // workflow on the stack named editSU. Codes are not deduplicated, so a plate
                    // present in several places is listed more than once.
                    var lpls = new List<LicensePlate>();
                    lpls.AddRange(source.LicensePlates);
                    var editSuWorkflows = workflowService.Stack.Where(prp => prp.Name.Equals("editSU", StringComparison.InvariantCultureIgnoreCase));
                    foreach (var esw in editSuWorkflows)
                    {
                        lpls.AddRange(esw.DataBinding.Object.LicensePlates);
                    }

                    if (lpls.Count > 0)
                    {


                        var sus = new List<string>();
                        var subsubs = new List<LicensePlate>();
                        foreach (var su in lpls)
                        {

                            // A plate's SUCode is included when its header has no SUFullyPicked
                            // property or that property is true. The same rule applies at every
                            // nesting level.
                            if (su.Header.Exists(h => h.Name.Equals("SUFullyPicked", StringComparison.InvariantCultureIgnoreCase)) ? su.Header.GetValue<bool>("SUFullyPicked") : true)
                                sus.Add(su.Header.GetValue<string>("SUCode"));
                            foreach (var ssu in su.LicensePlates)
                            {
                                var tssu = ssu;
                                if (tssu.Header.Exists(h => h.Name.Equals("SUFullyPicked", StringComparison.InvariantCultureIgnoreCase)) ? tssu.Header.GetValue<bool>("SUFullyPicked") : true)
                                    sus.Add(tssu.Header.GetValue<string>("SUCode"));
                                    
                                // Walks all plates below the second level, using subsubs as a
                                // queue. For plate A with child B, where B holds C and D and C
                                // holds E, the codes come out as A,B,C,D,E. Children of an
                                // excluded plate are still visited. subsubs is always empty when
                                // the loop breaks, so it can be reused for the next plate.
                                while (true)
                                {
                                    foreach (var temp in tssu.LicensePlates)
                                    {
                                        if (temp.Header.Exists(h => h.Name.Equals("SUFUllyPicked", StringComparison.InvariantCultureIgnoreCase)) ? temp.Header.GetValue<bool>("SUFullyPicked") : true)
                                            sus.Add(temp.Header.GetValue<string>("SUCode"));
                                        subsubs.Add(temp);
                                    }
                                    if (subsubs.Count == 0)
                                    {
                                        break;
                                    }
                                    tssu = subsubs[0];
                                    subsubs.Remove(tssu);
                                }

                            }
                        }
                        // Codes are comma-joined, for example "A,B,C". With no plates the value
                        // becomes an empty string.
                        var susString = string.Join(",", sus.ToArray());
                        p.Value = susString;

                    }
                    else
                    {
                        p.Value = "";
                    }

                }
                else if(source.Header.Exists(k => k.Name.Equals(tmp[1], StringComparison.InvariantCultureIgnoreCase)))
                {

                    // Reached only when the header holds that property. Otherwise the parameter
                    // keeps its current value.
                    p.Value = Convert.ToString(source[tmp[1]]);
                }


            }
            else if (tmp[0].ToLower(CultureInfo.InvariantCulture) == "header")
            {
                // Reads the current workflow header by name, ignoring case. A missing property or
                // a null value gives an empty string.
                var wp = workflowService.Workflow.DataBinding.Object.Header.FirstOrDefault(pi => pi.Name.ToLower(CultureInfo.InvariantCulture) == tmp[1].ToLower(CultureInfo.InvariantCulture));
                object value = null;
                if (wp != null)
                {
                    value = wp.Value;
                }
                if (value != null)
                {
                    // Double values have ',' replaced by '.', so 1,5 written by a comma-decimal
                    // culture is sent as "1.5".
                    if (value is double)
                        p.Value = value.ToString().Replace(',', '.');
                    else
                        p.Value = value.ToString();
                }
                else
                {
                    p.Value = "";
                }


            }
            else if (tmp[0].ToLower(CultureInfo.InvariantCulture) == "child")
            {
                if (tmp[1].ToLower(CultureInfo.InvariantCulture) == "items")
                {
                    // When the action comes from a CTList, the field named in the third segment is
                    // read from its selected row.
                    var list = (sender) as CTList;
                    if (list != null)
                    {
                        if (list.DataConnector is LocalDataSource)
                        {
                            var lds = list.DataConnector as LocalDataSource;
                            // The row is found by the selected row's index in the local data
                            // source. Double and decimal fields are formatted with the invariant
                            // culture so the decimal point is always '.'.
                            var propType = lds.DS.ElementAt(list.SelectedRow.Index)[tmp[2]].GetType() as Type;
                            if (propType == typeof(double) || propType == typeof(Decimal))
                            {
                                // Both double and decimal values are converted to double.
                                var number = Convert.ToDouble(lds.DS.ElementAt(list.SelectedRow.Index)[tmp[2]]);
                                p.Value = number.ToString(CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                p.Value = lds.DS.ElementAt(list.SelectedRow.Index)[tmp[2]].ToString();
                            }
                        }
                        else
                        {
                            p.Value = list.GetValue(tmp[2]);
                        }
                    }
                    else
                    {
                        // Without a CTList sender, the presenter's current list is used, and only
                        // when at least one row is selected.
                        var lst = workflowService.Presenter.GetCurrentCList();
                        if (lst != null && lst.SelectedRows.Length > 0)
                        {
                            int fieldIndex = 0; bool search = false;
                            do
                            {
                                // Field names are searched in the first selected row, ignoring
                                // case. For names ["Id","Code"] and "code", the post-increment
                                // leaves fieldIndex at 2 when the match is found. It is
                                // decremented back to 1 below. If nothing matches, the parameter
                                // is unchanged.
                                search = lst.SelectedRows[0].FieldNames[fieldIndex++].Equals(tmp[2], StringComparison.InvariantCultureIgnoreCase);
                            } while (!search && fieldIndex < lst.SelectedRows[0].FieldCount);
                            if (search)
                            {
                                fieldIndex--;
                                var tempString = string.Empty;
                                for (int i = 0; i < lst.SelectedRows.Length; i++)
                                {
                                    // Values from all selected rows at that field index are joined
                                    // with ';', for example "A1;B2".
                                    tempString += lst.SelectedRows[i].StringData[fieldIndex];
                                    if (i < lst.SelectedRows.Length - 1)
                                    {
                                        tempString += ";";
                                    }

                                }
                                p.Value = tempString;
                            }
                        }
                    }
                }
                
                else if( tmp[1].ToLower(CultureInfo.InvariantCulture) == "storageunits")
                {
                    // Uses only the top-level plates of the current workflow and joins their Code
                    // values with commas, with no SUFullyPicked filtering.
                    var lpls = workflowService.Workflow.DataBinding.Object;
                    if (lpls.LicensePlates.Count > 0)
                    {
                        var sus = string.Join(",", lpls.LicensePlates.Select(su => (string)su["Code"].ToString()).ToArray());
                        p.Value = sus;

                    }
                    else
                    {
                        p.Value = "";
                    }
                }
            }
            else if (tmp[0].ToLower(CultureInfo.InvariantCulture) == "control")
            {
                // Finds the control on the current view by name, ignoring case, then reads the
                // property named in the third segment by reflection. A control that is not found
                // leaves controlNumber at -1, which the indexer cannot accept.
                var view = workflowService.Presenter.GetCurrentView() as SmartPart;

                int controlNumber = -1;
                for (int i = 0; i < view.Controls.Count; i++)
                {
                    if(view.Controls[i].Name.Equals(tmp[1], StringComparison.InvariantCultureIgnoreCase))
                    {
                        controlNumber = i;
                        break;
                    }
                }
                var ctrl = view.Controls[controlNumber];
                var value = ctrl.GetType().GetProperty(tmp[2]).GetValue(ctrl, null);
                // A null property value leaves the parameter unchanged.
                if (value != null)
                {
                    p.Value =  value.ToString();
                    return;
                }
            }
            else if (tmp[0].Equals("settings", StringComparison.InvariantCultureIgnoreCase))
            {
                var config = new ConfigReader();
                // The second segment is the key read from the configuration file.
                p.Value = config.ReadValue(tmp[1]);

            }
            else if (tmp[0].Equals("sequence", StringComparison.InvariantCultureIgnoreCase))
            {
                if (tmp[1].Equals("uid", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Comma-joins the Uid of every workflow on the stack, in stack order.
                    p.Value = string.Join(",", workflowService.Stack.Select(w => w.Uid).ToArray());

                }
            }
        }

        /// <summary>
        /// Replaces the Parent or Root marker in a "prefix:marker.field" value with the matching
        /// workflow's Uid, keeping the other segments. The value must not be null, since it is
        /// split. Values without a dot or without a colon come back with the same text.
        /// </summary>
        public static string ProcessParameterSpecialString(string value)
        {
            string[] tmp = value.Split('.');

            if (tmp.Length > 1)
            {
                if (tmp[0].Contains(":"))
                {
                    var workflowService = RootWorkItem.Services.Get<WorkflowsService>();
                    var tmp2 = tmp[0].Split(':');
                    Workflow specificWorkflow = null;
                    // The Parent marker must be exactly "[{Parent}]", ignoring case. Other
                    // spellings such as "Parent" pass through and are resolved later by name in
                    // GetParameterValue.
                    if (tmp2[1].Equals("[{Parent}]", StringComparison.InvariantCultureIgnoreCase))
                    {
                      // ParentWorkflowID is checked before WorkflowParentID, and the previous
                      // stack entry is the fallback.
                      if(workflowService.Workflow.DataBinding.Object.Header.Count(pr => pr.Name.Equals("ParentWorkflowID", StringComparison.InvariantCultureIgnoreCase)) > 0) 
                       {
                        var id = workflowService.Workflow.DataBinding.Object.Header.GetValue<string>("ParentWorkflowID");
                            specificWorkflow = RootWorkItem.Items.Get<Workflow>(id.ToLower(CultureInfo.InvariantCulture));
                       }
                       else if(workflowService.Workflow.DataBinding.Object.Header.Count(pr => pr.Name.Equals("WorkflowParentID", StringComparison.InvariantCultureIgnoreCase)) > 0) 
                       {
                        var id = workflowService.Workflow.DataBinding.Object.Header.GetValue<string>("WorkflowParentID");
                            specificWorkflow = RootWorkItem.Items.Get<Workflow>(id.ToLower(CultureInfo.InvariantCulture));
                        }
                        else
                       {

                            specificWorkflow = workflowService.Stack.ElementAtOrDefault(workflowService.Stack.CurrentPosition - 1);
                        }

                    }
                    else if (tmp2[1].Trim(new char[] { '[', ']', '{', '}' }).Equals("Root", StringComparison.InvariantCultureIgnoreCase))
                    {
                        specificWorkflow = GetRootWorkflow(workflowService, 0);
                    }
                    if (specificWorkflow != null)
                    {
                        // For example "workflow:[{Root}].uid" becomes "workflow:" followed by the
                        // root's Uid and ".uid". Extra colon parts after the second are dropped.
                        // If no workflow is found, the segment is left as written.
                        tmp[0] = string.Join(":", new string[] { tmp2[0], specificWorkflow.Uid });

                    }

                }
                return string.Join(".", tmp);
            }
            return value;
        }

        /// <summary>
        /// Starting at the given stack position, skips workflows whose names contain Menu or
        /// Container and returns the first other one. The stack must hold such a workflow beyond
        /// position, because ElementAtOrDefault yields null past the end and its Name is then read.
        /// </summary>
        public static Workflow GetRootWorkflow(WorkflowsService workflowService, int position)
        {
            var temp = workflowService.Stack.ElementAtOrDefault(position);
            // IndexOf > 0 only matches the word after the first character. "MainMenu" is skipped,
            // but "MenuMain" and "Container" themselves are returned.
            if (temp.Name.IndexOf("Menu", StringComparison.InvariantCultureIgnoreCase) > 0 || temp.Name.IndexOf("Container", StringComparison.InvariantCultureIgnoreCase) > 0)
            {
                return GetRootWorkflow(workflowService, position + 1);
            }
            else
            {
                return temp;
            }

        }
    }
}
