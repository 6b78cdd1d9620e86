/*
 * Reads sorted lists of code values from three user tables: categories filtered by out-of-service
 * flag, entity and an optional class code, classes filtered by flag and entity, and the class
 * codes tied to one point type. Each method sets up a QueryManager with a table, one result column
 * and the where fields, then passes values to ExecuteSimpleParameters with the caller's token.
 * Rows are read up to RecordCount, and the using block disposes the recordset. An empty result
 * returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        internal static List<string> GetCategories(string token, string classCode, string entity)
        {
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_OCTG";
            qm.SetSimpleResultFields(new string[] { "Code" });

            List<string> l = new List<string>(1);

            // Values pair with fields by position, so both lists must grow together; with
            // classCode "C1" the fields become U_OutOfService, U_Entity, U_ClassCode and the
            // values "N", entity, "C1".
            List<string> whereFields = new List<string> { "U_OutOfService", "U_Entity" };
            List<object> whereValues = new List<object> { "N", entity };

            // A null, empty or whitespace classCode leaves out the class filter, so every category
            // for the entity is returned.
            if (!string.IsNullOrWhiteSpace(classCode))
            {
                whereFields.Add("U_ClassCode");
                whereValues.Add(classCode);
            }


            // Set only after the optional field is added, so the array includes it.
            qm.SetSimpleWhereFields(whereFields.ToArray());

            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, whereValues.ToArray()))
            {
                int count = rs.RecordCount;
                if (count == 0)
                    return l;

                for (int i = 0; i < count; i++)
                {
                    var code = rs.Fields.Item("Code").Value.ToString();
                    l.Add(code);
                    // Advances to the next row; without it each pass would read the same current
                    // row again.
                    rs.MoveNext();
                }

                // Sort uses the default string comparer, so callers get codes in that order rather
                // than table order.
                l.Sort();
            }

            return l;
        }

        internal static List<string> GetClasses(string token, string entity)
        {
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_OCLS";
            qm.SetSimpleResultFields(new string[] { "Code" });
            qm.SetSimpleWhereFields(new string[] { "U_OutOfService", "U_Entity" });

            List<string> l = new List<string>(1);

            // The value order "N", entity must match the where fields set above.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { "N", entity }))
            {
                int count = rs.RecordCount;
                if (count == 0)
                    return l;

                for (int i = 0; i < count; i++)
                {
                    var code = rs.Fields.Item("Code").Value.ToString();
                    l.Add(code);
                    rs.MoveNext();
                }

                l.Sort();
            }

            return l;


        }

        internal static List<string> GetPointTypeClasses(string token, string pointType)
        {
            CylaLia.Core.DI.Database.QueryManager qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_OIPT";
            qm.SetSimpleResultFields(new string[] { "U_ClassCode" });
            qm.SetSimpleWhereFields(new string[] { "Code" });

            List<string> l = new List<string>(1);

            // Every row whose Code equals pointType adds its U_ClassCode to the list.
            using (CTRecordset rs = qm.ExecuteSimpleParameters(token, new object[] { pointType }))
            {
                int count = rs.RecordCount;
                if (count == 0)
                    return l;

                for (int i = 0; i < count; i++)
                {
                    var code = rs.Fields.Item("U_ClassCode").Value.ToString();
                    l.Add(code);
                    rs.MoveNext();
                }

                l.Sort();
            }

            return l;


        }


    }
}
