/*
 * Decides whether an action should run for a BusinessItem by checking the action's optional
 * Condition against the item's fields. With no condition the answer is true. A CompareValue
 * condition compares field values with expected strings. An Empty condition compares whether
 * fields hold a value with expected true/false flags. Flags that select neither branch also give
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.WebAPI.Client.Presenters;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;

namespace CylaLia.WebAPI.Client.Actions
{
    public class ConditionAction
    {
        #region Private Fields

        /// <summary>
        /// Prefix that sends a field name to the item's UserFields instead of its Header; the one
        /// separator character after it is skipped, so "UserFields.Color" looks up "Color".
        /// </summary>
        private const string UserFields = "UserFields";

        #endregion Private Fields

        #region Public Methods

        public static bool ToDoLoad(BusinessItem value, ActionDescription action)
        {
            if (action.Condition != null)
            {
                if (action.Condition.CompareValue == true)
                {
                    // Field and Value are parallel comma lists: for Field "Status,UserFields.Type"
                    // and Value "Open,A", Status must equal "Open" and user field Type must equal
                    // "A", compared position by position.
                    string[] fields = action.Condition.Field.Split(',');
                    string[] values = action.Condition.Value.Split(',');

                    var conditionValues = new List<string>();
                    foreach (string itm in fields)
                    {
                        if (itm.StartsWith(ConditionAction.UserFields))
                        {
                            var itmv = itm.Substring(ConditionAction.UserFields.Length + 1);
                            // A missing UserFields list or field yields the string "null", so an
                            // expected value of "null" matches an absent user field.
                            if (value.UserFields != null && value.UserFields.Exists(prp => prp.Name.Equals(itmv, StringComparison.InvariantCultureIgnoreCase)))
                                conditionValues.Add(value.UserFields.FirstOrDefault(prp => prp.Name.Equals(itmv, StringComparison.InvariantCultureIgnoreCase)).Value.ToString());
                            else
                                conditionValues.Add("null");
                        } else
                        if (value.Header.Exists(prp => prp.Name.Equals(itm, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            conditionValues.Add(value.Header.FirstOrDefault(prp => prp.Name.Equals(itm, StringComparison.InvariantCultureIgnoreCase)).Value.ToString());
                        }
                        else
                        {
                            // A name found in neither place is treated as a dotted parameter path
                            // and resolved through PresenterTools with no presenter passed.
                            ActionParameter param = new ActionParameter(); PresenterTools.GetParameterValue(null, param, itm.Split('.'));
                            conditionValues.Add(param.Value.ToString());
                        }
                    }

                    // Fields beyond the expected values are ignored, while more expected values
                    // than fields returns false; any mismatch, ignoring case, returns false.
                    for (int i = 0; i < values.Count(); i++)
                    {
                        if (conditionValues.Count - 1 < i)
                            return false;
                        if (!values[i].Equals(conditionValues[i], StringComparison.InvariantCultureIgnoreCase))
                            return false;
                    }
                }
                else if (action.Condition.Empty == true)
                {
                    List<bool> values = new List<bool>();
                    List<bool> valuesToCompare = new List<bool>();
                    // Text that does not parse as a bool counts as false.
                    foreach (string valueToCompare in action.Condition.Value.Split(','))
                    {
                        bool tmp = false;
                        bool.TryParse(valueToCompare, out tmp);
                        valuesToCompare.Add(tmp);
                    }


                    string[] fields = action.Condition.Field.Split(',');
                    foreach (string field in fields)
                    {
                        // Records, in the same order as the flags, whether each listed Header
                        // field holds a value.
                        values.Add(value.Header.FirstOrDefault(prp => prp.Name.Equals(field, StringComparison.InvariantCultureIgnoreCase)).IsValue());
                    }
                    // A missing CompareType means AND: every field must match its flag.
                    if (string.IsNullOrEmpty(action.Condition.CompareType) || action.Condition.CompareType.Equals("AND", StringComparison.InvariantCultureIgnoreCase))
                    {
                        for (int i = 0; i < valuesToCompare.Count; i++)
                        {
                            if (values[i] != valuesToCompare[i]) return false;
                        }
                    }
                    else if (action.Condition.CompareType.Equals("OR", StringComparison.InvariantCultureIgnoreCase))
                    {
                        for (int i = 0; i < valuesToCompare.Count; i++)
                        {
                            // OR gives true as soon as any field matches its flag, and false
                            // only when none of them match.
                            if (values[i] == valuesToCompare[i]) return true;
                        }
                        return false;
                    }
                }
            }

            // Reached when there is no condition, when every compared value matches, or when no
            // branch or comparison type applies.
            return true;
        }
        #endregion Public Methods
    }
}
