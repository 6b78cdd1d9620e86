/*
 * Places operations and resources into a nested bill-of-materials tree and finds routings within
 * it. Each search checks the current bill's routings first, then recurses depth-first into raw
 * materials that are themselves bills, stopping at the first match. Resources attach to operations
 * already in the tree, so an operation must be added before its resources. A helper parses numeric
 * text and returns zero instead of failing.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using CylaLia.Core.DI.Database;
using Newtonsoft.Json;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    partial class BillOfMaterialsExtractor
    {
        /// <summary>
        /// Adds the operation to the first routing whose Guid equals its ParentGuid; if none
        /// matches at any depth, the operation is not added.
        /// </summary>
        private void AddOperation(Operation operation, BillOfMaterials bom)
        {
            foreach (var routing in bom.Routings)
            {
                if (operation.ParentGuid == routing.Guid)
                {
                    routing.Operations.Add(operation);
                    return;
                }
            }

            var bomsCount = bom.RawMaterials.Count;
            for (var i = 0; i < bomsCount; i++)
            {
                // Only an exact BillOfMaterials type triggers recursion, so derived types are not
                // searched.
                if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                    AddOperation(operation, (BillOfMaterials)bom.RawMaterials[i]);
            }
        }
        private void AddResource(Resource resource, BillOfMaterials bom)
        {
            foreach (var routing in bom.Routings)
            {
                foreach (var o in routing.Operations)
                {
                    // A resource matches by its ParentGuid against an operation's Guid, searching
                    // every routing of this bill before going deeper.
                    if(resource.ParentGuid ==o.Guid)
                    {
                        o.Resources.Add(resource);
                        return;
                    }
                }
            }
            var bomsCount = bom.RawMaterials.Count;
            for (var i = 0; i < bomsCount; i++)
            {
                if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                    AddResource(resource, (BillOfMaterials)bom.RawMaterials[i]);
            }
        }

        private Routing GetRouting(string guid,string parentGuid, BillOfMaterials bom, string routingCode, string routingLineNo)
        {
            // Routings are matched by code and line number only in the bill whose Guid equals
            // parentGuid; a miss there still continues into child bills.
            if (parentGuid == bom.Guid)
            {
                var routing = bom.Routings.Where(x => x.RoutingCode == routingCode && x.BillOfMaterialsLineNo == routingLineNo).FirstOrDefault();
                if (routing != null)
                    return routing;
            }

            var bomsCount = bom.RawMaterials.Count;
            for (var i = 0; i < bomsCount; i++)
            {
                if (bom.RawMaterials[i].GetType() == typeof(BillOfMaterials))
                {
                    var  possibleBom = (BillOfMaterials)bom.RawMaterials[i];

                    var routing = GetRouting(guid,parentGuid, possibleBom, routingCode, routingLineNo);
                    if (routing != null)
                        return routing;
                }

  
            }
            return null;
        }


        private double ConvertToDouble(string stringValue)
        {
            // Null, empty or unparsable text all yield 0.
            if (string.IsNullOrEmpty(stringValue)) { return 0; }
            double value;
            try
            {
                // NumberStyles.Any with the invariant culture accepts thousands separators, so
                // "1,234.5" gives 1234.5, while "abc" gives 0.
                if (!double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                value = 0;
            }
            return value;
        }


    }
}
