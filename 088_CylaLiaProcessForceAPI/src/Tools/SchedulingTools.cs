/*
 * Resolves planning-information formulas that are defined per resource into values for
 * manufacturing-order resource lines. It also provides helpers for shift lookup, for loading
 * related orders for multi-scheduling and for splitting quantities. Extended information is read
 * per resource code from the resource header and its planning-info lines, and each line's stored
 * predicate is then passed to ObtainValue together with the resource line. ObtainValue picks a
 * path by the form of the predicate: literal "#" text, "@Dyn." computed schedule times,
 * "@Table.Field" references read from the order's field dictionaries (optionally bound as
 * parameters to a query), or a plain query run as is. Formatted mode turns results into display
 * strings, while raw mode keeps the underlying objects, and both SplitQuantity overloads share one
 * static cached decimal precision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.API.Scheduling.Gantt;
using CylaLia.ProcessForce.API.Tools.Converters;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Custom;
using PostSharp.Patterns.Diagnostics.Formatters;
using System.Xml.Serialization;

namespace CylaLia.ProcessForce.API.Tools
{
    /// <summary>
    /// All members are static; the only state is the cached quantity precision shared by the
    /// SplitQuantity overloads.
    /// </summary>
    public class SchedulingTools
    {
        private static string regex = @"[@]{1}(?<Table>\w{3,4}\d{0,2})[.](?<Field>\w+)[\s|\W]*";
        /// <summary>
        /// Decimal places used when rounding split quantities, shared by both SplitQuantity
        /// overloads; -1 means it has not been read yet.
        /// </summary>
        private static int qtyPrecission = -1;

        /// <summary>
        /// Looks up the key of a shift record by its shift code, returning an empty string when no
        /// row matches and otherwise the Code of the first row.
        /// </summary>
        public static string GetShiftTableCode(string token, string shiftCode)
        {

            QueryManager queryManager = new QueryManager();

            queryManager.SimpleTableName = "@CT_PF_OSHF";
            queryManager.SetSimpleResultFields("Code");
            queryManager.SetSimpleWhereFields("U_ShfCode");

            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(token, shiftCode))
            {
                if (recordset.RecordCount == 0)
                    return "";
                else
                    return recordset.Fields.Item("Code").Value;
            }
        }





        /// <summary>
        /// Formatted variant: each planning-info value and the warning come back as display
        /// strings, definitions are cached in extendedInfos by resource code, and evaluation errors
        /// are collected in rslt instead of being thrown.
        /// </summary>
        public static ExctendedInformations GetExtendedInformation(string token, IManufacturingOrderRoutingOperationResources task, ref Dictionary<string, ExctendedInformations> extendedInfos, out Result rslt)
        {
            return GetExtendedInformation(token, task, ref extendedInfos, out rslt, true);
        }

        /// <summary>
        /// Raw variant of the same lookup: values stay as the objects returned by the field
        /// dictionary or query (for example DateTime, TimeSpan or double, and null for an empty
        /// predicate), so callers can compute with them.
        /// </summary>
        public static ExctendedInformations GetExtendedInformationRawValues(string token, IManufacturingOrderRoutingOperationResources task, ref Dictionary<string, ExctendedInformations> extendedInfos, out Result rslt)
        {
            return GetExtendedInformation(token, task, ref extendedInfos, out rslt, false);
        }

        /// <summary>
        /// Uncached lookup by document keys: loads the manufacturing order, finds its resource line
        /// whose U_LineNum equals rscLineNum, reads the planning-info definitions of rscCode and
        /// evaluates them in formatted mode. Unlike the cached overloads, exceptions from
        /// evaluation propagate, and the returned Warning is the stored warning text, not an
        /// evaluated value.
        /// </summary>
        public static ExctendedInformations GetExtendedInformation(string token, int morDocEntry, int rscLineNum, string rscCode)
        {
            IManufacturingOrderRoutingOperationResources task;
            ExctendedInformations rslt;
            List<AdditionalTaskDataElem> additionalTaskData = new List<AdditionalTaskDataElem>();
            string warning;
            try
            {
                int offset = rscLineNum;
                IManufacturingOrder mor = (IManufacturingOrder)UdoFactoryClass.CreateDocument(string.Empty, ObjectTypes.ManufacturingOrder);
                mor.GetByKey(morDocEntry.ToString());
                // First resource line with the requested line number; null when none matches,
                // which yields an empty warning and an empty list below.
                task = mor.RoutingOperationResources.Where(p => p.U_LineNum == offset).FirstOrDefault();

                additionalTaskData = new List<AdditionalTaskDataElem>();
                warning = string.Empty;


                if (task == null)
                {
                    rslt = new ExctendedInformations(warning, additionalTaskData);
                }
                else
                {
                    // Reads every planning-info line of the resource that has a non-empty name, in
                    // line order, together with the header's warning text. Single quotes in the
                    // code are doubled so the value stays within the string literal, and a null
                    // code is treated as an empty string.
                    string sql = string.Format(@"SELECT T1.""U_PlanningInfo"", T1.""U_SqlVariable"", T1.""U_IsSqlQueryEnabled"", T1.""U_SqlQuery"", T0.""U_Wrnng"" " +
                        @"FROM ""@CT_PF_ORSC"" T0 INNER JOIN ""@CT_PF_RSC3"" T1 on T0.""Code"" = T1.""Code"" WHERE T0.""U_RscCode"" = '{0}' AND COALESCE(T1.""U_PlanningInfo"", '') != '' " +
                        @"ORDER BY T1.""U_LineNum"""
                            , (rscCode ?? string.Empty).Replace("'", "''"));

                    using (CTRecordset recordset = new QueryManager { CommandText = sql }.Execute(token))
                    {
                        for (int i = 0; i < recordset.RecordCount; i++)
                        {
                            // Every row carries the same header warning because of the join, so
                            // repeated assignment keeps that value; with no rows the warning stays
                            // empty.
                            warning = recordset.Fields.Item("U_Wrnng").Value;

                            // When the line's query flag is "Y" the stored query becomes the
                            // predicate, otherwise the stored variable does; either one is
                            // evaluated later by ObtainValue.
                            if (recordset.Fields.Item("U_IsSqlQueryEnabled").Value == "Y")
                                additionalTaskData.Add(new AdditionalTaskDataElem { Name = recordset.Fields.Item("U_PlanningInfo").Value, Value = recordset.Fields.Item("U_SqlQuery").Value });
                            else
                                additionalTaskData.Add(new AdditionalTaskDataElem { Name = recordset.Fields.Item("U_PlanningInfo").Value, Value = recordset.Fields.Item("U_SqlVariable").Value });
                            // The loop only counts rows; MoveNext is what advances the current
                            // record, so without it every element would repeat the first row.
                            recordset.MoveNext();
                        }
                    }


                    rslt = new ExctendedInformations(warning, additionalTaskData);

                    // Each definition is replaced by an evaluated element: Field keeps the
                    // predicate text and Value holds its formatted result as a string.
                    List<AdditionalTaskDataElem> additionalTaskDataTmp = new List<AdditionalTaskDataElem>();
                    if (rslt != null)
                    {
                        if (rslt.AdditionalTaskData != null)
                        {
                            foreach (AdditionalTaskDataElem element in rslt.AdditionalTaskData)
                            {
                                var obj = ObtainValue(token, element.Value.ToString(), task, true);
                                var el = new AdditionalTaskDataElem();
                                el.Name = element.Name;
                                el.Field = element.Value.ToString();
                                el.Value = obj.ToString();
                                additionalTaskDataTmp.Add(el);
                            }
                            rslt.AdditionalTaskData = additionalTaskDataTmp;

                        }
                    }
                }

                return rslt;
            }
            catch (Exception ex)
            {
                throw;

            }
        }

        /// <summary>
        /// Shared core in two steps. First it fills the cache: when the resource code has no entry,
        /// its definitions and warning text are read once and stored, so later tasks on the same
        /// resource skip the query. Then it evaluates every cached definition against this task, so
        /// the cache holds predicates and never task-specific values. extendedInfos and
        /// task.U_RscCode must not be null, because both are used for dictionary access.
        /// </summary>
        private static ExctendedInformations GetExtendedInformation(string token, IManufacturingOrderRoutingOperationResources task, ref Dictionary<string, ExctendedInformations> extendedInfos, out Result rslt, bool formattedValues)
        {
            rslt = new Result();
            List<AdditionalTaskDataElem> additionalTaskData = new List<AdditionalTaskDataElem>();

            if (!extendedInfos.ContainsKey(task.U_RscCode))
            {
                string warning = string.Empty;
                string sql = string.Format(@"SELECT T1.""U_PlanningInfo"", T1.""U_SqlVariable"", T1.""U_IsSqlQueryEnabled"", T1.""U_SqlQuery"", T0.""U_Wrnng"" " +
                    @"FROM ""@CT_PF_ORSC"" T0 INNER JOIN ""@CT_PF_RSC3"" T1 on T0.""Code"" = T1.""Code"" WHERE T0.""U_RscCode"" = '{0}' AND COALESCE(T1.""U_PlanningInfo"", '') != '' " +
                    @"ORDER BY T1.""U_LineNum"""
                        , (task.U_RscCode ?? string.Empty).Replace("'", "''"));

                using (CTRecordset recordset = new QueryManager { CommandText = sql }.Execute(token))
                {
                    for (int i = 0; i < recordset.RecordCount; i++)
                    {
                        warning = recordset.Fields.Item("U_Wrnng").Value;

                        if (recordset.Fields.Item("U_IsSqlQueryEnabled").Value == "Y")
                            additionalTaskData.Add(new AdditionalTaskDataElem { Name = recordset.Fields.Item("U_PlanningInfo").Value, Value = recordset.Fields.Item("U_SqlQuery").Value });
                        else
                            additionalTaskData.Add(new AdditionalTaskDataElem { Name = recordset.Fields.Item("U_PlanningInfo").Value, Value = recordset.Fields.Item("U_SqlVariable").Value });
                        recordset.MoveNext();
                    }
                }


                ExctendedInformations ei = new ExctendedInformations(warning, additionalTaskData);

                // The entry is stored even when no rows are found, so a resource without planning
                // info is cached with an empty list and is not queried again.
                extendedInfos.Add(task.U_RscCode, ei);
            }

            string warningS = string.Empty;
            List<AdditionalTaskDataElem> additionalTaskDataX = new List<AdditionalTaskDataElem>();
            // Always present at this point, either from an earlier call or from the block above.
            ExctendedInformations extendedProperties = extendedInfos[task.U_RscCode];
            // An exception from any predicate ends the loop: elements already evaluated are kept,
            // the remaining ones are dropped, and the message is added to rslt as an error.
            try
            {
                if (extendedProperties != null)
                {
                    if (extendedProperties.AdditionalTaskData != null)
                    {
                        foreach (AdditionalTaskDataElem element in extendedProperties.AdditionalTaskData)
                        {
                            var obj = ObtainValue(token, element.Value.ToString(), task, formattedValues);
                            var el = new AdditionalTaskDataElem();
                            el.Name = element.Name;
                            el.Field = element.Value.ToString();
                            // In formatted mode the result goes through ToString; in raw mode the
                            // object is stored as is and may be null.
                            if (formattedValues)
                                el.Value = obj.ToString();
                            else
                                el.Value = obj;
                            additionalTaskDataX.Add(el);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                rslt.Add(new CylaLia.Core.Exceptions.Error(ex.Message));
            }
            // The warning text is itself evaluated as a predicate, so it can be a literal, a field
            // reference, a "@Dyn." key or a query. It is evaluated in its own try, so a failing
            // warning leaves the data evaluated above intact.
            try
            {
                // The result is cast to string, so a non-string raw result throws here; the error
                // is recorded in rslt and the warning stays empty.
                warningS = (string)ObtainValue(token, extendedProperties.Warning, task, formattedValues);
            }
            catch (Exception ex)
            {
                rslt.Add(new CylaLia.Core.Exceptions.Error(ex.Message));
            }


            // A new object is returned so the cached definitions in extendedInfos are never
            // overwritten with values for one task.
            return new ExctendedInformations(warningS, additionalTaskDataX);
        }



        internal static object ObtainValue(string token, string predicate, IManufacturingOrderRoutingOperationResources udoLine, bool formattedValue)
        {
            try
            {
                // The concrete type is needed for the BaseUdo and FieldDictionary members used
                // below.
                ManufacturingOrderRoutingOperationResources udoline = udoLine as ManufacturingOrderRoutingOperationResources;

                if (string.IsNullOrEmpty(predicate))
                {
                    if (formattedValue)
                        return string.Empty;
                    else
                        return null;
                }
                else
                {
                    // Text starting with "#" is returned unchanged as a literal, including keys
                    // such as "#OprStart"; those are computed only when prefixed with "@Dyn.".
                    if (predicate.StartsWith("#"))
                    {
                        return predicate;
                    }
                    else
                    {
                        // The prefix is removed, so "@Dyn.#OprEnd" becomes the switch key
                        // "#OprEnd" in GetDynamicRawValue.
                        if (predicate.StartsWith("@Dyn."))
                        {
                            if (formattedValue)
                                return GetDynamicValue(token, predicate.Replace("@Dyn.", ""), udoline);
                            else
                                return GetDynamicRawValue(token, predicate.Replace("@Dyn.", ""), udoline);
                        }
                        else
                        {
                            if (Regex.IsMatch(predicate, regex))
                            {
                                bool hasSelect = false;
                                // The three words are found case-insensitively anywhere in the
                                // text. For example, "@MOR16.U_RunTime" returns the field value,
                                // while "SELECT @MOR16.U_Quantity * 2" is sent as a query with the
                                // field bound as a parameter.
                                hasSelect = predicate.IndexOf("Select", StringComparison.InvariantCultureIgnoreCase) >= 0 || predicate.IndexOf("call", StringComparison.InvariantCultureIgnoreCase) >= 0 || predicate.IndexOf("Exec", StringComparison.InvariantCultureIgnoreCase) >= 0;

                                QueryManager queryManager = new QueryManager();
                                // RightToLeft visits references from the end of the text
                                // backwards. Without a query word, the first one visited (the last
                                // reference in the text) is returned and the others are ignored.
                                foreach (Match match in Regex.Matches(predicate, regex, RegexOptions.RightToLeft))
                                {
                                    GroupCollection groups = match.Groups;

                                    string table = groups["Table"].Value;
                                    string field = groups["Field"].Value;
                                    string fieldDesc = string.Format("@{0}.{1}", table, field);

                                    FieldDictionary dictionary = null;

                                    // The table tag selects the field source: OMOR is the parent
                                    // order, MOR12 is the routing operation whose operation and
                                    // routing-operation codes match the line, and MOR16 is the
                                    // resource line itself; any other tag throws.
                                    if (table.Equals("OMOR", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        dictionary = (udoline.BaseUdo as ManufacturingOrder).FieldDictionary;
                                    }
                                    else
                                    {
                                        if (table.Equals("MOR12", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            IManufacturingOrderRoutingOperations operation = (udoline.BaseUdo as ManufacturingOrder).RoutingOperations.FirstOrDefault(p => p.U_OprCode == udoline.U_OprCode && p.U_RtgOprCode == udoline.U_RtgOprCode);
                                            if (operation == null)
                                                throw new Exception(string.Format("System was not able to obtain operation for resource line {0}", udoline.U_LineNum));

                                            dictionary = (operation as ManufacturingOrderRoutingOperations).FieldDictionary;
                                        }
                                        else
                                        {
                                            if (table.Equals("MOR16", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                dictionary = udoline.FieldDictionary;
                                            }
                                            else
                                            {
                                                throw new Exception(string.Format("System was not able to obtain value of {0} formula.", fieldDesc));
                                            }
                                        }
                                    }

                                    // An unknown field name throws with the reference in its
                                    // message, e.g. "@OMOR.U_Xyz".
                                    if (!dictionary.ContainsKey(field))
                                        throw new Exception(string.Format("System was not able to obtain value of {0} formula.", fieldDesc));

                                    FieldRepresentation entry = dictionary[field];

                                    // Without a query word, the value of this first visited
                                    // reference is returned, formatted or raw.
                                    if (!hasSelect)
                                    {
                                        return GetValueFromField(entry, formattedValue);
                                    }
                                    else
                                    {
                                        // Enum fields are bound by their description rather than
                                        // their numeric value, so the query compares against text.
                                        // Other fields are bound with their stored value, and both
                                        // are named "Table.Field", e.g. "MOR16.U_RscCode".
                                        if (entry.TypeOfProperty.IsEnum)
                                        {
                                            int value = (int)Convert.ChangeType(entry.Value, typeof(int));
                                            string description = entry.FieldInformation.EnumType.getString(value);
                                            queryManager.AddParameter(string.Format("{0}.{1}", table, field), description);
                                        }
                                        else
                                        {
                                            queryManager.AddParameter(string.Format("{0}.{1}", table, field), entry.Value);
                                        }
                                    }
                                }
                                // All references are bound at this point, and the whole predicate
                                // text is run as the command.
                                if (hasSelect)
                                {
                                    queryManager.CommandText = predicate;
                                    try
                                    {
                                        using (CTRecordset recordset = queryManager.Execute(token))
                                        {
                                            // No rows gives the empty result; otherwise only the
                                            // first column of the first row is used.
                                            if (recordset.RecordCount == 0)
                                            {
                                                if (formattedValue)
                                                    return string.Empty;
                                                else
                                                    return null;

                                            }

                                            var tmp = recordset.Fields.Item(0).Value;

                                            if (!formattedValue)
                                            {
                                                return tmp;
                                            }
                                            // Formatted query results: doubles go through the UI
                                            // double converter, DateTime becomes a short date
                                            // string, and anything else uses ToString.
                                            if (tmp.GetType() == typeof(double))
                                            {
                                                return CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.ConvertToUI(tmp);
                                            }

                                            if (tmp.GetType() == typeof(DateTime))
                                            {
                                                DateTime dateTime = (DateTime)tmp;
                                                return dateTime.ToShortDateString();
                                            }

                                            return tmp.ToString();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Failures are rethrown with the predicate text in the
                                        // message and the original exception as the inner
                                        // exception.
                                        throw new Exception(string.Format("Error obtaining predicate {0}", predicate), ex);
                                    }
                                }
                            }
                            else
                            {
                                // Text without any field reference is run as a query as is, with
                                // no parameters bound.
                                try
                                {
                                    using (var recordset = new QueryManager { CommandText = predicate }.Execute(token))
                                    {
                                        if (recordset.RecordCount == 0)
                                        {
                                            if (formattedValue)
                                                return string.Empty;
                                            else
                                                return null;
                                        }

                                        var tmp = recordset.Fields.Item(0).Value;
                                        // In formatted mode this path only calls ToString, without
                                        // the double and date formatting of the parameterised
                                        // path.
                                        if (formattedValue)
                                            return tmp.ToString();
                                        return tmp;
                                    }
                                }
                                catch { }

                            }
                        }

                        // Reached only when the plain query above fails, since every other path
                        // returns or throws; a failure there yields the empty result.
                        if (formattedValue)
                            return string.Empty;
                        else
                            return null;
                    }

                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        private static string GetDynamicValue(string token, string field, ManufacturingOrderRoutingOperationResources rscOperLine)
        {

            // A missing operation throws here, before the format settings are read;
            // GetDynamicRawValue repeats the same lookup.
            IManufacturingOrderRoutingOperations operation = (rscOperLine.BaseUdo as ManufacturingOrder).RoutingOperations.FirstOrDefault(p => p.U_OprCode == rscOperLine.U_OprCode && p.U_RtgOprCode == rscOperLine.U_RtgOprCode);
            if (operation == null)
                throw new Exception(string.Format("System was not able to obtain operation for resource line {0}", rscOperLine.U_LineNum));

            string dateFormat = CylaLia.ProcessForce.API.Tools.Converters.DateTimeConverter.GetDateFormat(token);
            string timeFormat = CylaLia.ProcessForce.API.Tools.Converters.DateTimeConverter.GetTimeFormat(token);
            var value = GetDynamicRawValue(token, field, rscOperLine);
            if (value == null)
                return string.Empty;
            if (value.GetType() == typeof(DateTime))
            {
                return ((DateTime)value).ToString(dateFormat + " " + timeFormat);
            }
            if (value.GetType() == typeof(TimeSpan))
            {
                TimeSpan tmpSpan = (TimeSpan)value;
                string format = "{0}:{1:D2}:{2:D2}";
                // Days are folded into hours so durations over 24 hours do not wrap; minutes and
                // seconds are zero-padded to two digits.
                int HH = tmpSpan.Days * 24 + tmpSpan.Hours;
                int mm = tmpSpan.Minutes;
                int ss = tmpSpan.Seconds;
                return string.Format(format, HH, mm, ss);
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a "#" key to a value from the routing operation or the resource line. Start and end
        /// keys give a DateTime, duration keys give end minus start as a TimeSpan, and any other
        /// key gives null. The operation is the first one whose operation code and
        /// routing-operation code equal those of the resource line.
        /// </summary>
        private static object GetDynamicRawValue(string token, string field, ManufacturingOrderRoutingOperationResources rscOperLine)
        {

            IManufacturingOrderRoutingOperations operation = (rscOperLine.BaseUdo as ManufacturingOrder).RoutingOperations.FirstOrDefault(p => p.U_OprCode == rscOperLine.U_OprCode && p.U_RtgOprCode == rscOperLine.U_RtgOprCode);
            if (operation == null)
                throw new Exception(string.Format("System was not able to obtain operation for resource line {0}", rscOperLine.U_LineNum));

            switch (field)
            {
                case "#OprStart":
                    return GetDateTime(operation.U_OperStartDate, operation.U_OperStartTime);
                case "#OprEnd":
                    return GetDateTime(operation.U_OperEndDate, operation.U_OperEndTime);
                case "#OprDur":
                    // Both ends go through GetDateTime, so the duration is in whole minutes; e.g.
                    // start 08:15 and end 10:00 give 01:45:00.
                    return GetDateTime(operation.U_OperEndDate, operation.U_OperEndTime) - GetDateTime(operation.U_OperStartDate, operation.U_OperStartTime);

                case "#RscStartSet":
                    return GetDateTime(rscOperLine.U_SetupStartDate, rscOperLine.U_SetupStartTime);
                case "#RscStartSto":
                    return GetDateTime(rscOperLine.U_StockStartDate, rscOperLine.U_StockStartTime);
                case "#RscStartRun":
                    return GetDateTime(rscOperLine.U_RunStartDate, rscOperLine.U_RunStartTime);
                case "#RscStartQue":
                    return GetDateTime(rscOperLine.U_QueueStartDate, rscOperLine.U_QueueStartTime);
                case "#RscEndSet":
                    return GetDateTime(rscOperLine.U_SetupEndDate, rscOperLine.U_SetupEndTime);
                case "#RscEndSto":
                    return GetDateTime(rscOperLine.U_StockEndDate, rscOperLine.U_StockEndTime);
                case "#RscEndRun":
                    return GetDateTime(rscOperLine.U_RunEndDate, rscOperLine.U_RunEndTime);
                case "#RscEndQue":
                    return GetDateTime(rscOperLine.U_QueueEndDate, rscOperLine.U_QueueEndTime);
                case "#RscRunDuration":
                    return GetDateTime(rscOperLine.U_RunEndDate, rscOperLine.U_RunEndTime) - GetDateTime(rscOperLine.U_RunStartDate, rscOperLine.U_RunStartTime);
                case "#RscSetDuration":
                    return GetDateTime(rscOperLine.U_SetupEndDate, rscOperLine.U_SetupEndTime) - GetDateTime(rscOperLine.U_SetupStartDate, rscOperLine.U_SetupStartTime);
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Joins the date part of one value with the hour and minute of another, dropping seconds:
        /// a date D and a time of 14:37:52 give D at 14:37:00. Start and end moments are stored as
        /// separate date and time fields, which is why every dynamic key is built this way.
        /// </summary>
        internal static DateTime GetDateTime(DateTime date, DateTime time)
        {
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
        }

        private static object GetValueFromField(FieldRepresentation entry, bool FormattedValue = true)
        {
            if (!FormattedValue)
                return entry.Value;

            if (entry.TypeOfProperty.IsEnum)
            {
                var rslt = entry.FieldInformation.EnumType.getString((int)Convert.ChangeType(entry.Value, typeof(int)));
                return rslt;
            }

            if (entry.TypeOfProperty == typeof(string))
            {
                return entry.Value;
            }

            if (entry.TypeOfProperty == typeof(TimeSpan))
            {
                return ((TimeSpan)entry.Value).ToString();
            }


            if (entry.TypeOfProperty == typeof(DateTime))
            {
                if (entry.FieldInformation.SubType == FieldSubTypes.Time)
                {
                    return ((DateTime)entry.Value).ToShortTimeString();
                }
                else
                {
                    return ((DateTime)entry.Value).ToShortDateString();
                }

            }

            if (entry.TypeOfProperty == typeof(double))
            {
                return CylaLia.Core.UI.Tools.Converters.DoubleConverter.Converter.ConvertToUI(entry.Value);
            }

            return entry.Value.ToString();
        }

        /// <summary>
        /// Loads an order and all orders related to it into a MultiScheduleParameters set, links
        /// their parents and returns its input list. A nonzero GetByKey result means the order was
        /// not found and throws. When AllRelatedMorsDocEntries is supplied it is used as is, and
        /// the loaded order then only confirms that it exists.
        /// </summary>
        public static List<IManufacturingOrder> GetManufacturingOrderWithReleatedOrders(string Token, int DocEntry, List<int> AllRelatedMorsDocEntries = null)
        {
            try
            {
                IManufacturingOrder mor = (IManufacturingOrder)UdoFactoryClass.CreateDocument(Token, ObjectTypes.ManufacturingOrder);
                if (mor.GetByKey(DocEntry.ToString()) != 0) throw new Exception(String.Format("Manufacturing Order with DocEntry: {0} don't exists", DocEntry));
                if (AllRelatedMorsDocEntries == null)
                    AllRelatedMorsDocEntries = mor.GetListOfMorsWithAllRelationsToCurrentMor();
                var msp = new MultiScheduleParameters(Token);
                // The related orders are loaded in one bulk call keyed by their DocEntry strings,
                // then added one by one.
                BulkUdoConverter.GetBulkObjects<string, IManufacturingOrder>(Token, ObjectTypes.ManufacturingOrder, AllRelatedMorsDocEntries.Select(s => s.ToString())).ForEach(m => { msp.Add(m); });
                // Runs after all orders are added, so parents can be resolved among the orders in
                // the set.
                msp.UpdateParents();
                return msp.InputList;
            }
            catch { throw; }
        }

        /// <summary>
        /// Divides a quantity into count rows rounded to the quantity precision, returning the
        /// per-row amount and putting the rounding difference on the last row: 10 into 3 rows at 2
        /// decimals gives 3.33 per row and 3.34 for the last. A count below 1 gives 0 for both
        /// values.
        /// </summary>
        public static double SplitQuantity(string token, double quantity, int count, out double lastRowQty, bool refreshQtyPrecission = true)
        {
            try
            {
                if (count < 1)
                {
                    lastRowQty = 0;
                    return 0;
                }

                // The precision is read again on every call unless refreshQtyPrecission is false
                // and a value is already loaded. The stored value serves later calls of either
                // overload and is not tied to the token.
                if ((SchedulingTools.qtyPrecission == -1) || refreshQtyPrecission)
                {
                    SchedulingTools.qtyPrecission = API.Tools.UnitConverter.GetQuantityDecimalPrecision(token);
                }

                // Math.Round uses banker's rounding by default, so a midpoint goes to the even
                // digit; for double the precision must be between 0 and 15.
                var normalRowQty = Math.Round(quantity / count, qtyPrecission);
                lastRowQty = normalRowQty;
                // When the rounded amount times count equals quantity, every row gets the same
                // amount; otherwise the difference is added to the last row and may be negative.
                // For example, 10 into 3 rows at 0 decimals gives 3 and 4, while 2 into 3 rows
                // gives 1 and 0.
                if (normalRowQty * count != quantity)
                    lastRowQty = normalRowQty + (quantity - (normalRowQty * count));

                return normalRowQty;
            }
            catch { throw; }
        }

        /// <summary>
        /// Decimal overload with the same rules and the same shared precision; decimal arithmetic
        /// keeps the difference exact, e.g. exactly 3.34 for 10 into 3 rows at 2 decimals, and
        /// Math.Round accepts 0 to 28 places here.
        /// </summary>
        public static decimal SplitQuantity(string token, decimal quantity, int count, out decimal lastRowQty, bool refreshQtyPrecission = true)
        {
            try
            {
                if (count < 1)
                {
                    lastRowQty = 0;
                    return 0;
                }

                if (SchedulingTools.qtyPrecission == -1 || refreshQtyPrecission)
                {
                    SchedulingTools.qtyPrecission = API.Tools.UnitConverter.GetQuantityDecimalPrecision(token);
                }

                var normalRowQty = Math.Round(quantity / count, SchedulingTools.qtyPrecission);
                lastRowQty = normalRowQty;
                if (normalRowQty * count != quantity)
                    lastRowQty = normalRowQty + (quantity - (normalRowQty * count));

                return normalRowQty;
            }
            catch { throw; }
        }
    }
}
