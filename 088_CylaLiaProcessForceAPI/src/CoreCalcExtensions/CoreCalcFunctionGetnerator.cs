/*
 * Adds CoreCalc formula functions that read fields of an ExtendedUDO stored in the sheet's Tag.
 * InstallCoreCalcExtenstion registers FunctionGenerator as CoreCalc's function resolver. The
 * resolver accepts names in three shapes and binds each one to CalculatePFExpression. That method
 * splits the name into collection, field and aggregation suffix, then sends it to header,
 * child-row or aggregation evaluation. Predicate aggregation shares state with nested calls
 * through the sheet: AgregateCounting and AgregateObjectComputing are set per child row, so row
 * references inside the predicate read that row, and both are cleared afterwards. Missing fields
 * and bad arguments come back as ErrorValues with translated messages.
 */
using CoreCalc;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections.Generic;
using System.Linq;
using CoreCalc;

namespace CylaLia.ProcessForce.API.CoreCalcExtensions
{
    internal class CoreCalcFunctionGetnerator
    {
        private static object _lock = new object();
        /// <summary>
        /// Matched against the first name segment after upper-casing and trimming, so "items.U_Qty"
        /// is accepted as well as "ITEMS.U_Qty".
        /// </summary>
        private static string[] SupportedCollections = new string[] { "ITEMS", "COPRODUCTS", "PHANTOMS", "SCRAPS" };
        internal static void InstallCoreCalcExtenstion()
        {
            try
            {
                // The lock keeps concurrent installers from racing on the null check. A resolver
                // that is already installed is never replaced, so only the first registration
                // takes effect.
                lock (_lock)
                {
                    if (CoreCalc.Function.GetFunctionDelegate == null)
                    {
                        CoreCalc.Function.GetFunctionDelegate = FunctionGenerator;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// CoreCalc calls this for each function name it meets. Returning null declines the name;
        /// otherwise every accepted name is evaluated by CalculatePFExpression, which receives the
        /// name again.
        /// </summary>
        private static Function FunctionGenerator(string name)
        {
            if (!CheckFunctionName(name))
            {
                return null;
            }

            return new Function(name, CalculatePFExpression);
        }

        private static bool CheckFunctionName(string fname)
        {
            // Accepted shapes: "ITEMS.AnyField.Sum" (three segments with an aggregation suffix),
            // "ITEMS.U_Field" (a child-row field) and "U_Field" (a header field). The "U_" prefix
            // check is case-sensitive, while the collection and suffix checks ignore case.
            var Fname = fname.Split('.');

            //Item.Column.Sum
            if (IsAgregationSufix(Fname.Last()) && Fname.Length == 3 && SupportedCollections.Contains(Fname.First().ToUpper().Trim()))
            {
                return true;
            }

            //ITEMS.U_Column
            if (Fname.Length == 2 && SupportedCollections.Contains(Fname.First().ToUpper().Trim()) && Fname[1].StartsWith("U_"))
            {
                return true;
            }

            //PP1.U_Column
            if (Fname.Length == 1 && Fname[0].StartsWith("U_"))
            {
                return true;
            }
            return false;
        }

        private static bool IsAgregationSufix(string sufix)
        {
            var sufixCheck = sufix.ToUpper().Trim();
            // Only SUM, AVG and COUNT count as suffixes here, compared after upper-casing and
            // trimming. This decides which names reach aggregation in both CheckFunctionName and
            // ParseFunctionName.
            if (sufixCheck == "SUM" || sufixCheck == "AVG" || sufixCheck == "COUNT")
            {
                return true;
            }
            return false;
        }

        private static CoreCalc.Value CalculatePFExpression(CoreCalc.Sheet sheet, CoreCalc.Expr[] es, int col, int row, string fname)
        {
            // Examples: "ITEMS.U_Qty.Sum" gives ("ITEMS", "U_Qty", "Sum") and goes to aggregation.
            // "ITEMS.U_Qty" gives ("ITEMS", "U_Qty", "") and goes to a child row. "U_Price" gives
            // ("", "U_Price", "") and goes to the header.
            var parameters = ParseFunctionName(fname);
            if (!string.IsNullOrEmpty(parameters.Item3))
            {
                return CalculateAgregationFunction(sheet, es, col, row, parameters);
            }
            if (string.IsNullOrEmpty(parameters.Item1))
            {
                return CalculateHeaderFunction(sheet, es, col, row, parameters);
            }

            return CalculateCollectionFunction(sheet, es, col, row, parameters);
        }

        private static Value CalculateAgregationFunction(Sheet sheet, Expr[] es, int col, int row, Tuple<string, string, string> parameters)
        {
            // With no arguments every filled child row is aggregated. Otherwise the first argument
            // is a predicate evaluated once per row.
            if (es.Length == 0)
            {
                return CalculateAgregateFunctionWithoutPredicate(sheet, es, col, row, parameters);
            }
            else
            {
                return CalculateAgregateFunctionPredicate(sheet, es, col, row, parameters);
            }
        }

        private static CoreCalc.Value CalculateAgregateFunctionPredicate(CoreCalc.Sheet sheet, Expr[] es, int col, int row, Tuple<string, string, string> parameters)
        {
            // The column must exist on the collection bean and be double or int before any row is
            // visited. Any other type ends the call with an error naming the type.
            var bean = GetChildBean(GetUdo(sheet), parameters.Item1);
            if(!bean.FieldDictionary.ContainsKeyIgnoreCase(parameters.Item2))
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException1", new[] { parameters.Item1, parameters.Item2 }));
            }

            var columnInfo = bean.FieldDictionary.GetbyKeyIgnoreCase(parameters.Item2);
            if (columnInfo.TypeOfProperty != typeof(double) && columnInfo.TypeOfProperty != typeof(int))
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException2", new[] { columnInfo.TypeOfProperty.Name }));
            }
            var fieldName = columnInfo.FieldInformation.DatabasePropertyName;
            var childsList = bean.Childs.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => p as ChildBeans);

            var calulatedValues = new List<CoreCalc.NumberValue>();
            try
            {
                // These flags tell CalculateCollectionFunction to read from the row being visited
                // instead of looking a row up by sequence. The finally block resets them, so a
                // predicate error or exception cannot leave later formulas bound to a stale row.
                sheet.AgregateCounting = true;
                foreach (var childBean in childsList)
                {
                    sheet.AgregateObjectComputing = childBean;
                    var value = es[0].Eval(sheet, col, row);
                    if (value is CoreCalc.NumberValue)
                    {
                        // A row counts only when the predicate yields exactly 1. Any other number
                        // skips the row, and a non-number result aborts the whole aggregation with
                        // an error.
                        if ((value as CoreCalc.NumberValue).value == 1d)
                        {
                            var result = ParseData(childBean.FieldDictionary.GetbyKeyIgnoreCase(parameters.Item2));
                            calulatedValues.Add(result as CoreCalc.NumberValue);
                        }
                    }
                    else
                    {
                        return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException3", new[] { parameters.Item1, parameters.Item2, parameters.Item3 }));
                    }
                }
                return CalculateAgregatedFunction(calulatedValues, parameters.Item3);
            }
            finally
            {
                sheet.AgregateObjectComputing = null;
                sheet.AgregateCounting = false;
            }
        }

        private static Value CalculateAgregateFunctionWithoutPredicate(Sheet sheet, Expr[] es, int col, int row, Tuple<string, string, string> parameters)
        {
            var bean = GetChildBean(GetUdo(sheet), parameters.Item1);
            if (!bean.FieldDictionary.ContainsKeyIgnoreCase(parameters.Item2))
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException1", new[] { parameters.Item1, parameters.Item2 }));
            }

            var columnInfo = bean.FieldDictionary.GetbyKeyIgnoreCase(parameters.Item2);
            if (columnInfo.TypeOfProperty != typeof(double) && columnInfo.TypeOfProperty != typeof(int))
            {
                return ErrorValue.Make(string.Format(Translation.GetTranslatedMessage("CT_PF_CorecalcException2", new[] { columnInfo.TypeOfProperty.Name })));
            }
            var fieldName = columnInfo.FieldInformation.DatabasePropertyName;

            // Visits only rows where IsRowFilled is true. Each row's value is read with the plain
            // indexer under the column's DatabasePropertyName, whereas the predicate variant looks
            // it up case-insensitively by the name used in the formula.
            return CalculateAgregatedFunction(bean.Childs.Where(p => (p as ChildBeans).IsRowFilled()).Select(p => (ParseData((p as ChildBeans).FieldDictionary[fieldName])) as CoreCalc.NumberValue), parameters.Item3);
        }

        private static Value CalculateAgregatedFunction(IEnumerable<NumberValue> values, string functionName)
        {
            // Values go through decimal before the arithmetic is done. For example, SUM of 0.1 and
            // 0.2 becomes 0.3 rather than the double result 0.30000000000000004.
            var formatedValues = values.Select(p => Convert.ToDecimal(p.value)).ToArray();

            // An empty row set gives 0 for SUM and COUNT. A suffix not handled by any case yields
            // ZERO.
            switch (functionName.ToUpper().Trim())
            {
                case "SUM":
                    return new CoreCalc.NumberValue(Convert.ToDouble(formatedValues.Sum()));
                case "COUNT":
                    return new CoreCalc.NumberValue(Convert.ToDouble(formatedValues.Count()));
                case "MIN":
                    return new CoreCalc.NumberValue(Convert.ToDouble(formatedValues.Min()));
                case "MAX":
                    return new CoreCalc.NumberValue(Convert.ToDouble(formatedValues.Max()));
                case "AVG":
                    return new CoreCalc.NumberValue(Convert.ToDouble(formatedValues.Average()));
                default:
                    return CoreCalc.NumberValue.ZERO;
            }
        }

        private static Value CalculateCollectionFunction(CoreCalc.Sheet sheet, Expr[] es, int col, int row, Tuple<string, string, string> parameters)
        {
            // Any argument count other than one is valid only inside a predicate aggregation,
            // where the row comes from sheet.AgregateObjectComputing. Outside it, the call returns
            // an error.
            if (es.Length != 1)
            {
                if (sheet.AgregateCounting)
                {
                    return GetChildValueForAgregation(sheet, parameters.Item1, parameters.Item2);
                }
                else
                {
                    return (ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException4")));
                }
            }

            var sequenceValue = es[0].Eval(sheet, col, row);
            if (!(sequenceValue is NumberValue))
            {
                // An error produced by the argument is passed through unchanged. Any other
                // non-number result is replaced by a generic error.
                return sequenceValue is ErrorValue ? sequenceValue : ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException4"));
            }
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number.
            // So 2.5 selects sequence 2 and 3.5 selects sequence 4.
            int sequence = Convert.ToInt32((sequenceValue as NumberValue).value);

            return GetChildValue(sheet, parameters.Item1, parameters.Item2, sequence);
        }

        private static CoreCalc.Value CalculateHeaderFunction(CoreCalc.Sheet sheet, CoreCalc.Expr[] es, int col, int row, Tuple<string, string, string> parameters)
        {
            // Zero arguments or one argument are accepted, and a single argument is never
            // evaluated. The value comes only from the UDO's header field dictionary.
            if (es.Length > 1)
            {
                return CoreCalc.ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException5"));
            }
            var udo = GetUdo(sheet);
            if (udo == null)
            {
                return CoreCalc.ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException6"));
            }

            if (!udo.FieldDictionary.ContainsKeyIgnoreCase(parameters.Item2))
            {
                return CoreCalc.ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException7", new[] { parameters.Item2 }));
            }
            var value = udo.FieldDictionary.GetbyKeyIgnoreCase(parameters.Item2);
            return ParseData(value);
        }

        private static Tuple<string, string, string> ParseFunctionName(string fname)
        {
            var FNameParameters = fname.Split('.');
            var AggregationSufix = string.Empty;
            if (IsAgregationSufix(FNameParameters.Last()))
            {
                AggregationSufix = FNameParameters.Last();
            }

            string CollectionName = string.Empty;
            string FieldName = string.Empty;
            // A name is treated as a collection reference only when its second segment starts with
            // "U_" or it has three segments ending in an aggregation suffix. Otherwise the first
            // segment is taken as a header field name.
            if (FNameParameters.Length >= 2 && SupportedCollections.Contains(FNameParameters.First().ToUpper().Trim()) && (FNameParameters[1].StartsWith("U_") || (FNameParameters.Length == 3 && !string.IsNullOrEmpty(AggregationSufix))))
            {
                CollectionName = FNameParameters.First();
                FieldName = FNameParameters[1];
            }
            else
            {
                FieldName = FNameParameters[0];
            }

            return new Tuple<string, string, string>(CollectionName, FieldName, AggregationSufix);
        }

        private static CoreCalc.Value GetChildValue(Sheet sheet, string ChildName, string PropertyName, int sequence)
        {
            // The row is chosen by matching its U_Sequence field against the requested number. The
            // first match wins if several rows share a sequence.
            var child = GetChildBean(GetUdo(sheet), ChildName).Childs.FirstOrDefault(p => (p as ChildBeans).FieldDictionary["U_Sequence"].Value == sequence);
            if (child == null)
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException9", new object[] { sequence, ChildName }));
            }

            if (!(child as ChildBeans).FieldDictionary.ContainsKeyIgnoreCase(PropertyName))
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException1", new[] { ChildName, PropertyName }));
            }

            return ParseData((child as ChildBeans).FieldDictionary.GetbyKeyIgnoreCase(PropertyName));
        }

        private static Value GetChildValueForAgregation(Sheet sheet, string ChildName, string PropertyName)
        {
            // The row is the one set by CalculateAgregateFunctionPredicate. The collection name in
            // the formula is used only in the error message and does not pick the row.
            var child = sheet.AgregateObjectComputing as ChildBeans;
            if (child == null)
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException8"));
            }

            if (!child.FieldDictionary.ContainsKeyIgnoreCase(PropertyName))
            {
                return ErrorValue.Make(Translation.GetTranslatedMessage("CT_PF_CorecalcException1", new[] { ChildName, PropertyName }));
            }

            return ParseData(child.FieldDictionary.GetbyKeyIgnoreCase(PropertyName));
        }

        private static Value ParseData(FieldRepresentation dictionaryEntry)
        {
            var dataType = dictionaryEntry.TypeOfProperty;
            // Int and double fields become NumberValue. Every other type is turned into TextValue
            // through ToString, so dates or booleans compare as text in formulas.
            if (dataType == typeof(double) || dataType == typeof(int))
            {
                return new CoreCalc.NumberValue((double)dictionaryEntry.Value);
            }
            else
            {
                return new CoreCalc.TextValue(dictionaryEntry.Value.ToString());
            }
        }

        private static ChildBeans GetChildBean(ExtendedUDO udo, string ChildName)
        {
            // Collection names are matched case-insensitively against the UDO's child keys. This
            // lets "Items" in a formula find a key stored as "ITEMS".
            var key = udo.Childs.Keys.FirstOrDefault(p => p.Equals(ChildName, StringComparison.InvariantCultureIgnoreCase));
            return udo.Childs[key];
        }

        private static ExtendedUDO GetUdo(Sheet sheet)
        {
            // The sheet's Tag must hold the ExtendedUDO being calculated. Any other Tag gives
            // null, which only CalculateHeaderFunction checks for.
            return sheet.Tag as ExtendedUDO;
        }
    }
}
