/*
 * Computes SQL-backed default values for a business object's header properties by running SQL text
 * against a WMS connection, and copies default values from a dictionary onto the header by name.
 * Header properties are handled in order and updated in place, so a later SQL property can use a
 * value that an earlier one just computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.WebAPI.Model.BO;
using CylaLia.Connection;
using System.Text.RegularExpressions;
using NLog;

namespace CylaLia.WebAPI.Tools
{
    public class BusinessObjectTool
    {
        private static Logger _log = LogManager.GetLogger("BusinessObjectTool");
        public static void FillSqlProperties(BusinessObject bo, WMSConnection conn)
        {
            try
            {
                Regex reg = new Regex(@"@[a-zA-Z_0-9]*");
                foreach (var prop in bo.Header.Where(p => !string.IsNullOrEmpty(p.SQL)))
                {
                    var matches = reg.Matches(prop.SQL);
                    var sqlText = prop.SQL;
                    foreach (var mItem in matches)
                    {
                        // Tokens containing @CT are left in the SQL text unchanged.
                        if (!(mItem.ToString().Contains("@CT")))
                        {
                            var propName = mItem.ToString().Trim(new char[] { '@' });
                            // First throws when no header property has this name, and a null
                            // DefaultValue throws on ToString; both end up in the catch below.
                            dynamic val = bo.Header.First(p => p.Name.Equals(propName, StringComparison.InvariantCultureIgnoreCase)).DefaultValue;
                            sqlText = ((string)sqlText).Replace(mItem.ToString(), ((string)val.ToString()).Replace("'", "''"));
                        }
                    }

                    // A BODate property, or any type not listed, keeps its current DefaultValue.
                    switch (prop.DataType)
                    {
                        case PropertyDataType.BODouble:
                            prop.DefaultValue = conn.ExecuteScalar<double>(sqlText);
                            break;
                        case PropertyDataType.BOString:
                            prop.DefaultValue = conn.ExecuteScalar<string>(sqlText);
                            break;
                        case PropertyDataType.BOBool:
                            prop.DefaultValue = conn.ExecuteScalar<object>(sqlText);
                            break;
                        case PropertyDataType.BODate:
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                // The error is only logged, so properties after the failing one are never
                // evaluated and the caller sees no exception.
                _log.Error(ex, "BusinessObjectTool:FillSqlProperties");
            }
        }
        /// <summary>
        /// Keys that match no header property are ignored; where several properties share a name,
        /// only the first one is set.
        /// </summary>
        public static void FillPropertiesFromDefaultValues(BusinessObject businessObject, Dictionary<string, dynamic> defaultValues)
        {
            foreach (var item in defaultValues)
            {
                var prop = businessObject.Header.FirstOrDefault(pp => pp.Name.Equals(item.Key, StringComparison.InvariantCultureIgnoreCase));
                if (prop != null)
                {
                    prop.DefaultValue = item.Value;
                }
            }
        }
    }
}
