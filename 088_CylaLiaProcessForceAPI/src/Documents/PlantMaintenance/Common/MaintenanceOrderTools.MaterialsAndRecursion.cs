/*
 * Reads the Code values from the @CT_PF_OMLT table, optionally filtered by class, and starts
 * recursion checks for maintenance order templates and maintenance orders. The materials query
 * keeps a where-field list and a where-value list in step, so a blank class code gives an
 * unfiltered query. Both HasRecursion overloads start from an empty template path list, hand it to
 * FindRecursion and return its result and path info.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using System.Linq;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        #region Materials
        internal static List<string> GetMaterialsList(string token, string classCode)
        {
            var qm = new QueryManager
            {
                SimpleTableName = "@CT_PF_OMLT"
            };
            qm.SetSimpleResultFields(new string[] {"Code" });

            List<string> OMLTFields = new List<string>();
            List<string> OMLTValues = new List<string>();
            // A null, empty or whitespace class code adds no condition, so the Code of every row
            // is returned.
            if (!string.IsNullOrWhiteSpace(classCode))
            {
                OMLTFields.Add("U_Class");
                OMLTValues.Add(classCode);
            }

            // Field and value arrays stay aligned by index, with one entry each when filtered and
            // none otherwise.
            qm.SetSimpleWhereFields(OMLTFields.ToArray());

            List<string> result = new List<string>(1);
            using (var rs1 = qm.ExecuteSimpleParameters(token, OMLTValues.ToArray()))
            {
                int recordCount = rs1.RecordCount;
                if (recordCount == 0) return result;
                // The record count drives the loop, and MoveNext advances the cursor after each
                // Code is read.
                for (int j = 0; j < recordCount; j++)
                {
                    result.Add(rs1.Fields.Item("Code").Value.ToString());
                    rs1.MoveNext();
                }
                // The sort makes the returned order independent of the order the query returns
                // rows in.
                result.Sort();
                return result;
            }
        }
        #endregion Materials

        #region HasRecursion
        internal static bool HasRecursion(string token, IMaintenanceOrderTemplate maintenanceOrderTemplate, out List<string> pathInfo)
        {
            List<TemplateInfo> templatesPathInfo = new List<TemplateInfo>();

            return FindRecursion(token, maintenanceOrderTemplate, ref templatesPathInfo, out pathInfo, 0, 1);
        }

        internal static bool HasRecursion(string token, IMaintenanceOrder maintenanceOrder, out List<string> pathInfo)
        {
            List<TemplateInfo> templatesPathInfo = new List<TemplateInfo>();
            // This passes -1 where the template overload passes 0 as the second-to-last argument.
            return FindRecursion(token, maintenanceOrder, ref templatesPathInfo, out pathInfo, -1, 1);
        }
        #endregion HasRecursion
    }
}
