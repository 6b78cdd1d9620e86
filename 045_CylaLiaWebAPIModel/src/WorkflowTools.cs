/*
 * Evaluates a workflow Condition against a business item's header properties, matching names
 * without regard to case. CheckStepCondition returns true when a header value differs from what
 * the condition expects. It also handles comma-separated field lists, compared either as text or
 * as booleans joined by AND or OR. CheckCondition handles one field and returns true on a string
 * or bool match. Both return false for a null condition or for a data type they don't compare.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.Workflows;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CylaLia.WebAPI.Model
{
    public class WorkflowTools
    {
        #region CheckCondition

        /// <summary>
        /// Empty is checked before RequiredValue, and RequiredValue before CompareValue. With none
        /// of them set, the result stays false.
        /// </summary>
        public static bool CheckStepCondition(BusinessItem.BusinessItem bi, Condition condition)
        {
            bool result = false;
            if (condition != null)
            {
                // IndexOf must be above 0, so a Field whose only comma is its first character is
                // looked up as a single name.
                if (condition.Field.IndexOf(",") > 0)
                {
                    if (condition.CompareValue)
                    {
                        //Check if the header values are as needed with the criteria
                        string[] flds = condition.Field.Split(',');
                        string[] vals = condition.Value.Split(',');
                        List<string> headerValues = new List<string>();
                        foreach (string fld in flds)
                        {
                            // Every listed field must exist in the header: a missing one leaves
                            // FirstOrDefault returning null, and the access throws
                            // NullReferenceException. Values are compared as ToString text.
                            headerValues.Add(bi.Header.FirstOrDefault(prp => prp.Name.Equals(fld, StringComparison.InvariantCultureIgnoreCase)).Value.ToString());
                        }
                        // Each entry of Value needs a matching field, or headerValues[n] throws
                        // ArgumentOutOfRangeException. Example: Field "A,B" and Value "x,y", with
                        // header A="X" and B="z". A matches despite the case, and the loop returns
                        // true at B. If every entry matches, result stays false.
                        for (int n = 0; n < vals.Count(); n++)
                        {
                            // if not equal to the header value - return true - the condition is met
                            if (!vals[n].Equals(headerValues[n], StringComparison.InvariantCultureIgnoreCase)) return true;
                        }
                    }
                    else
                    {
                        List<bool> headerValues = new List<bool>();
                        List<bool> conditionValues = new List<bool>();
                        // Entries other than "true" or "false" become false through TryParse.
                        foreach (string val in condition.Value.Split(','))
                        {
                            bool b = false;
                            bool.TryParse(val, out b);
                            conditionValues.Add(b);
                        }
                        string[] flds = condition.Field.Split(',');
                        for (int n = 0; n < flds.Length; n++)
                        {
                            string field = flds[n];
                            // With Empty set, each field contributes prop.IsValue(); otherwise its
                            // Value must be a boxed bool, or the cast throws InvalidCastException.
                            if (condition.Empty)
                            { headerValues.Add(bi.Header.FirstOrDefault(prp => prp.Name.Equals(field, StringComparison.InvariantCultureIgnoreCase)).IsValue()); }
                            else
                            {
                                headerValues.Add((bool)(bi.Header.FirstOrDefault(prp => prp.Name.Equals(field, StringComparison.InvariantCultureIgnoreCase)).Value));
                            }
                        }
                        // An empty CompareType is treated as AND. Under AND, any one field
                        // not matching its expected value returns true.
                        if (string.IsNullOrEmpty(condition.CompareType) || condition.CompareType.Equals("AND", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Field "A,B" and Value "true,false", with A and B both true, returns
                            // true at B. If every field matches, result stays false.
                            for (int n = 0; n < conditionValues.Count; n++)
                            {
                                if (headerValues[n] != conditionValues[n]) return true;
                            }
                        }
                        else if (condition.CompareType.Equals("OR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // With that same header, OR returns false at A. Any CompareType other
                            // than empty, AND or OR leaves result false.
                            for (int n = 0; n < conditionValues.Count; n++)
                            {
                                if (headerValues[n] == conditionValues[n]) return false;
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    // prop is null when no header name matches, and the checks below then throw
                    // NullReferenceException.
                    var prop = bi.Header.FirstOrDefault(pr => pr.Name.Equals(condition.Field, StringComparison.InvariantCultureIgnoreCase));

                    // Empty gives true when the property holds a value; RequiredValue gives true
                    // when it holds none.
                    if (condition.Empty)
                    {
                        if (prop.IsValue()) { result = true; }
                    }
                    else if (condition.RequiredValue)
                    {
                        if (!prop.IsValue()) { result = true; }
                    }
                    else if (condition.CompareValue)
                    {
                        // Only BOString and BOBool are compared; the other types leave result
                        // false.
                        switch (prop.DataType)
                        {
                            case PropertyDataType.BOInt:
                                break;
                            case PropertyDataType.BODouble:
                                break;
                            case PropertyDataType.BOString:
                                var valString = prop.Value as string;
                                // An empty CompareType, or "eq" in any case, gives true when the
                                // strings differ with the case-sensitive ==. Any other CompareType
                                // gives true when they are equal.
                                if (string.IsNullOrEmpty(condition.CompareType) || condition.CompareType.Equals("eq", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (valString != condition.GetValue<string>(prop.DataType)) { result = true; }
                                }
                                else//ne
                                {
                                    if (valString == condition.GetValue<string>(prop.DataType)) { result = true; }
                                }
                                break;
                            case PropertyDataType.BODate:
                                break;
                            case PropertyDataType.BOBool:
                                // prop.Value must be a boxed bool and Condition.Value must parse
                                // as a bool, or the cast or bool.Parse throws.
                                if ((bool)prop.Value != condition.GetValue<bool>(prop.DataType)) { result = true; }
                                break;
                            case PropertyDataType.Unknown:
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return result;
        }

        #endregion CheckCondition

        /// <summary>
        /// Looks Field up as one name, even when it contains commas. Both Empty and RequiredValue
        /// give prop.IsValue().
        /// </summary>
        public static bool CheckCondition(BusinessItem.BusinessItem bi, Condition condition)
        {
            bool result = false;
            if (condition != null)
            {
                var prop = bi.Header.FirstOrDefault(pr => pr.Name.Equals(condition.Field, StringComparison.InvariantCultureIgnoreCase));

                if (condition.Empty)
                {
                    result = prop.IsValue();
                }
                else if (condition.RequiredValue)
                {
                    result = prop.IsValue();
                }
                else if (condition.CompareValue)
                {
                    switch (prop.DataType)
                    {
                        case PropertyDataType.BOInt:
                            break;
                        case PropertyDataType.BODouble:
                            break;
                        case PropertyDataType.BOString:
                            var valString = prop.Value as string;
                            // Here "eq" or an empty CompareType gives true when the strings are
                            // equal, and any other CompareType gives true when they differ.
                            if (string.IsNullOrEmpty(condition.CompareType) || condition.CompareType.Equals("eq", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (valString == condition.GetValue<string>(prop.DataType)) { result = true; }
                            }
                            else//ne
                            {
                                if (valString != condition.GetValue<string>(prop.DataType)) { result = true; }
                            }
                            break;
                        case PropertyDataType.BODate:
                            break;
                        case PropertyDataType.BOBool:
                            // Gives true when the boxed bool equals the parsed expected value; the
                            // same cast and parse rules apply.
                            if ((bool)prop.Value == condition.GetValue<bool>(prop.DataType)) { result = true; }
                            break;
                        case PropertyDataType.Unknown:
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;
        }
    }
}
