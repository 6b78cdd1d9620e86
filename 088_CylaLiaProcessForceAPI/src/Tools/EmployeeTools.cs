/*
 * Looks up an employee's ID and first, middle and last name in the OHEM table, and returns them in
 * a dictionary keyed by field name. The string overload converts the ID and passes it to the int
 * overload. If the ID cannot be converted, it returns defaults ("0" and empty names) without
 * running any query. The int overload fills in the same defaults before it queries, so an employee
 * that is not found produces the same four keys.
 */
#region Using

using System;
using System.Collections.Generic;

#endregion

namespace CylaLia.ProcessForce.API.Tools
{
    internal class EmployeeTools
    {
        /// <summary>
        ///     Zwraca dane opisowe o pracowniku
        /// </summary>
        /// <param name="token">token BD</param>
        /// <param name="empId">Id pracownika</param>
        public static Dictionary<string, string> GetEmployeeData(string token, string empId)
        {
            try
            {
                int id = 0;
                try
                {
                    // Convert.ToInt32 returns 0 for a null string, so a null ID is queried as ID
                    // 0. Text such as "12a", or a number outside the int range, throws and is
                    // answered with the default dictionary below.
                    id = Convert.ToInt32(empId);
                }
                catch
                {
                    // These keys and values match the int overload's result when no record is
                    // found, so callers can read all four keys in every case.
                    var result = new Dictionary<string, string>
                    {
                        {"empID", "0"},
                        {"firstName", ""},
                        {"middleName", ""},
                        {"lastName", ""}
                    };
                    return result;
                }
                return GetEmployeeData(token, id);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        ///     Zwraca dane opisowe o pracowniku
        /// </summary>
        /// <param name="token">token BD</param>
        /// <param name="empId">Id pracownika</param>
        public static Dictionary<string, string> GetEmployeeData(string token, int empId)
        {
            try
            {
                var qManager = new CylaLia.Core.DI.Database.QueryManager();
                qManager.SimpleTableName = "OHEM";
                qManager.SetSimpleResultFields(new[] {"empID", "firstName", "middleName", "lastName"});
                qManager.SetSimpleWhereFields(new[] {"empID"});
                // The result object is disposed at the end of this block, so every field is read
                // inside it.
                using (var itm = qManager.ExecuteSimpleParameters(token, empId))
                {
                    var data = new Dictionary<string, string>();
                    data.Add("empID", "0");
                    data.Add("firstName", "");
                    data.Add("middleName", "");
                    data.Add("lastName", "");

                    // No matching row: the defaults set above are returned unchanged.
                    if (itm.RecordCount == 0) return data;

                    // Only empID is converted with ToString; the name fields are assigned straight
                    // from Value.
                    data["empID"] = itm.Fields.Item("empID").Value.ToString();
                    data["firstName"] = itm.Fields.Item("firstName").Value;
                    data["middleName"] = itm.Fields.Item("middleName").Value;
                    data["lastName"] = itm.Fields.Item("lastName").Value;

                    return data;
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
