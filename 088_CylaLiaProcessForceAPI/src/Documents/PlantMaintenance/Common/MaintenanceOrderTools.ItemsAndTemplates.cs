/*
 * Looks up codes for maintainable items, maintenance order templates and equipment types, each
 * filtered by whichever optional codes the caller supplies. Blank or whitespace filter arguments
 * are skipped, so they never narrow a result. Item and equipment-type lookups append a WHERE
 * clause to stored query text and inline values with single quotes doubled. Template lookup passes
 * values as parameters to a simple table query instead. Every method reads one column from each
 * row into a list, sorts it and returns it, and returns an empty list when no rows match.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Returns sorted item codes from rows that are not withdrawn. When nonInherited is true,
        /// it also drops rows whose T1 inherited flag is not 'N'. Each non-blank code argument adds
        /// an equality filter.
        /// </summary>
        internal static List<string> GetMaintainableItems(string token, bool nonInherited, string classCode, string categoryCode, string emType = "", string miCode = "")
        {
            // The withdrawn-status condition is always present, so the WHERE clause built below is
            // never empty.
            var whereList = new List<string>()
            {
                string.Format("\"T0\".\"U_MIStatus\" <> N'{0}'", MaintainableItemStatusConverter.Convert(MaintainableItemStatus.Withdrawn))
            };

            if (nonInherited)
            {
                whereList.Add("\"T1\".\"U_Inherited\" = N'N'");
            }
            if (!string.IsNullOrWhiteSpace(classCode))
            {
                // Doubling single quotes keeps a value such as O'Brien inside the N'...' literal
                // as O''Brien.
                whereList.Add(string.Format("\"T0\".\"U_MIClass\" = N'{0}'", classCode.Replace("'", "''")));
            }
            if (!string.IsNullOrWhiteSpace(categoryCode))
            {
                whereList.Add(string.Format("\"T0\".\"U_MICategory\" = N'{0}'", categoryCode.Replace("'", "''")));
            }
            if (!string.IsNullOrWhiteSpace(emType))
            {
                whereList.Add(string.Format("\"T1\".\"U_EMType\" = N'{0}'", emType.Replace("'", "''")));
            }
            if (!string.IsNullOrWhiteSpace(miCode))
            {
                whereList.Add(string.Format("\"T0\".\"Code\" = N'{0}'", miCode.Replace("'", "''")));
            }

            // With two conditions the appended text is a newline, then "WHERE\t<first> AND", then
            // a newline, a tab and the second condition.
            var constraintsPart = string.Format("{0}WHERE\t{1}", Environment.NewLine, string.Join(string.Format(" AND{0}\t", Environment.NewLine), whereList));


            var qm = new CylaLia.Core.DI.Database.QueryManager();
            // The filter text is concatenated directly onto the stored query, so that query must
            // end where a WHERE clause can follow.
            qm.CommandText = MaintenanceOrderToolsQueries.GetMaintenableItems + constraintsPart;
            var result = new List<string>();
            using (var rs = qm.Execute(token))
            {
                var recordsCount = rs.RecordCount;
                if (recordsCount == 0)
                {
                    return result;
                }
                // The recordset is read forward only, taking Code from the current row before
                // MoveNext advances it.
                for (int i = 0; i < recordsCount; i++)
                {
                    result.Add(rs.Fields.Item("Code").Value.ToString());
                    rs.MoveNext();
                }
                // The list is sorted in memory with the default string comparison, whatever order
                // the database returned.
                result.Sort();
                return result;
            }
        }

        internal static List<string> GetMaintenanceOrderTemplates(string token, string classCode, string categoryCode, string templateCode = "")
        {
            var qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.SimpleTableName = "@CT_PF_OMOT";
            qm.SetSimpleResultFields(new[] { "Code" });
            var whereFields = new List<string>();
            var whereParameters = new List<string>();
            if (!string.IsNullOrWhiteSpace(classCode))
            {
                whereFields.Add("U_MOClassCode");
                whereParameters.Add(classCode);
            }
            if (!string.IsNullOrWhiteSpace(categoryCode))
            {
                whereFields.Add("U_MOCategoryCode");
                whereParameters.Add(categoryCode);
            }
            if (!string.IsNullOrWhiteSpace(templateCode))
            {
                whereFields.Add("Code");
                whereParameters.Add(templateCode);
            }
            // Field names and parameter values are added in step, so each field pairs with the
            // value at the same index. If every argument is blank, no where fields are set.
            qm.SetSimpleWhereFields(whereFields.ToArray());

            var result = new List<string>(1);
            using (var rs = qm.ExecuteSimpleParameters(token, whereParameters.ToArray()))
            {
                var recordsCount = rs.RecordCount;
                if (recordsCount == 0)
                {
                    return result;
                }


                for (int i = 0; i < recordsCount; i++)
                {
                    result.Add(rs.Fields.Item("Code").Value.ToString());
                    rs.MoveNext();
                }
                result.Sort();
                return result;
            }
        }

        /// <summary>
        /// Returns sorted U_EMType values, filtered on T0 class, category and item code when each
        /// is non-blank.
        /// </summary>
        internal static List<string> GetEMTypes(string token, string classCode, string categoryCode, string miCode)
        {
            var whereCLauses = new List<Tuple<string, string, string>>();
            if (!string.IsNullOrWhiteSpace(classCode))
                whereCLauses.Add(Tuple.Create("T0", "U_MIClass", classCode));

            if (!string.IsNullOrWhiteSpace(categoryCode))
                whereCLauses.Add(Tuple.Create("T0", "U_MICategory", categoryCode));

            if (!string.IsNullOrWhiteSpace(miCode))
                whereCLauses.Add(Tuple.Create("T0", "Code", miCode));

            var constraintsPart = "";
            for (int i = 0; i < whereCLauses.Count; i++)
            {
                var whereClause = whereCLauses[i];
                // The first clause gets the WHERE prefix and later clauses get a tab and AND. With
                // class "A" and code "B" this gives WHERE "T0"."U_MIClass"=N'A', then a new line
                // with AND "T0"."Code"=N'B'. With no filters the text stays empty and the query
                // runs unfiltered.
                constraintsPart += string.Format("{0}{1} \"{2}\".\"{3}\"=N'{4}'", Environment.NewLine, string.IsNullOrEmpty(constraintsPart) ? "WHERE" : "\tAND", whereClause.Item1, whereClause.Item2, whereClause.Item3.Replace("'", "''"));
            }


            var qm = new CylaLia.Core.DI.Database.QueryManager();
            qm.CommandText = MaintenanceOrderToolsQueries.GetEMTypes + constraintsPart;
            var result = new List<string>();
            using (var rs = qm.Execute(token))
            {
                var recordsCount = rs.RecordCount;
                if (recordsCount == 0)
                {
                    return result;
                }
                for (int i = 0; i < recordsCount; i++)
                {
                    result.Add(rs.Fields.Item("U_EMType").Value.ToString());
                    rs.MoveNext();
                }
                result.Sort();
                return result;
            }
        }
    }
}
