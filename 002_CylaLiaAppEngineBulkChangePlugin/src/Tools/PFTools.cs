/*
 * Copies a ProcessForce bill of materials into a new object through reflection, finds operation
 * sequences, maps BOM-to-MOR and manufacturing order statuses to and from their stored codes,
 * reads the update log and looks up SAP users. DuplicateBOM fills the new object's header and
 * every child collection in turn, using SetProperties for the user fields and RemoveAllItems for
 * two routing collections. It returns the copy without saving it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.BulkChangePlugin.Tools;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.AppEngine.BulkChangePlugin.Helper;
using CylaLia.AppEngine.BulkChangePlugin.Enumerators;
using CylaLia.AppEngine.BulkChangePlugin.Queries;
using CylaLia.Core.DI.Attributes;
using SAPbobsCOM;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    public class PFTools : IPFTools
    {
        public IBillOfMaterial DuplicateBOM(IProcessForceCompany Company, IBillOfMaterial bom)
        {
            IBillOfMaterial newBOM = Company.CreatePFObject(ObjectTypes.BillOfMaterial);
            // Writable properties are read from the runtime type of the header and of each child
            // collection, and each list is gathered once for reuse on every row. SetProperties
            // then applies the collection's list to both the enumerated source row and the target
            // collection.
            var mainProps = bom.GetType().GetProperties().Where(p=>p.CanWrite).ToList();
            var itemsProps = bom.Items.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            var coproductProps = bom.CoProducts.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            var scrapsProps = bom.Scraps.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            var phantomsProps = bom.Phantoms.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            var routingProps = bom.Routings.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            var routingOpProps = bom.RoutingOperations.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            var routingOpResources = bom.RoutingOperationResources.GetType().GetProperties().Where(p => p.CanWrite).ToList();

            // Key fields are set explicitly here and named in the skip list, so the reflective
            // copy does not write them again.
            newBOM.U_ItemCode = bom.U_ItemCode;
            newBOM.U_Revision = bom.U_Revision;
        
            SetProperties(mainProps, bom, newBOM, new List<string>() { "U_ItemCode", "U_Revision" });

            foreach(var item in bom.Items)
            {
                // The current row is reused while it is still unfilled, and a new row is appended
                // only once it holds data, so the first copied row goes into the initial row
                // instead of leaving it empty.
                if (newBOM.Items.IsRowFilled()) newBOM.Items.Add();
                newBOM.Items.U_ItemCode = item.U_ItemCode;
                newBOM.Items.U_Revision = item.U_Revision;
                SetProperties(itemsProps, item, newBOM.Items, new List<string>() { "U_ItemCode", "U_Revision" });
            }

            foreach (var item in bom.CoProducts)
            {
                if (newBOM.CoProducts.IsRowFilled()) newBOM.CoProducts.Add();
                newBOM.CoProducts.U_ItemCode = item.U_ItemCode;
                newBOM.CoProducts.U_Revision = item.U_Revision;
                SetProperties(coproductProps, item, newBOM.CoProducts, new List<string>() { "U_ItemCode", "U_Revision" });
            }
            foreach (var item in bom.Scraps)
            {
                if (newBOM.Scraps.IsRowFilled()) newBOM.Scraps.Add();
                newBOM.Scraps.U_ItemCode = item.U_ItemCode;
                newBOM.Scraps.U_Revision = item.U_Revision;
                SetProperties(scrapsProps, item, newBOM.Scraps, new List<string>() { "U_ItemCode", "U_Revision" });
            }
            foreach (var item in bom.Phantoms)
            {
                if (newBOM.Phantoms.IsRowFilled()) newBOM.Phantoms.Add();
                newBOM.Phantoms.U_ItemCode = item.U_ItemCode;
                newBOM.Phantoms.U_Revision = item.U_Revision;
                SetProperties(phantomsProps, item, newBOM.Phantoms, new List<string>() { "U_ItemCode", "U_Revision" });
            }
            foreach (var item in bom.Routings)
            {
                if (newBOM.Routings.IsRowFilled()) newBOM.Routings.Add();
                newBOM.Routings.U_RtgCode = item.U_RtgCode;
                
                SetProperties(routingProps, item, newBOM.Routings, new List<string>() { "U_RtgCode"});
            }

            // These two collections are emptied first so that they hold only rows copied from the
            // source.
            RemoveAllItems(newBOM.RoutingOperations);
            foreach (var item in bom.RoutingOperations)
            {
                if (newBOM.RoutingOperations.IsRowFilled()) newBOM.RoutingOperations.Add();
                newBOM.RoutingOperations.U_RtgCode = item.U_RtgCode;
                newBOM.RoutingOperations.U_OprCode = item.U_OprCode;
                newBOM.RoutingOperations.U_OprSequence = item.U_OprSequence;
                newBOM.RoutingOperations.U_OprOverlayCode = item.U_OprOverlayCode;
                newBOM.RoutingOperations.U_OprOverlayId = item.U_OprOverlayId;
                SetProperties(routingOpProps, item, newBOM.RoutingOperations, new List<string>() { "U_RtgCode", "U_OprCode", "U_OprSequence", "U_OprOverlayCode", "U_OprOverlayId" });
            }

            RemoveAllItems(newBOM.RoutingOperationResources);
            foreach (var item in bom.RoutingOperationResources)
            {
                if (newBOM.RoutingOperationResources.IsRowFilled()) newBOM.RoutingOperationResources.Add();
                newBOM.RoutingOperationResources.U_RtgCode = item.U_RtgCode;
                newBOM.RoutingOperationResources.U_RtgOprCode = item.U_RtgOprCode;
                newBOM.RoutingOperationResources.U_OprCode = item.U_OprCode;
                newBOM.RoutingOperationResources.U_RscCode = item.U_RscCode;
                SetProperties(routingOpResources, item, newBOM.RoutingOperationResources, new List<string>() { "U_RtgCode", "U_RtgOprCode", "U_OprCode", "U_RscCode" });
            }

            return newBOM;
        }

        /// <summary>
        /// Removes all items from direct child of the  <see cref="CylaLia.ProcessForce.API.Core.IUDOChildBean"/>
        /// </summary>
        /// <param name="childs"></param>
        protected void RemoveAllItems(IUDOChildBean childs)
        {
            // Deletes from the last position down, so deleting a row never shifts the rows still
            // to be deleted; with Count 3 it removes positions 2, 1 and then 0.
            for(int i = childs.Count - 1; i >= 0; i--)
                childs.DelRowAtPos(i);  
        }
        protected void SetProperties<O>(List<System.Reflection.PropertyInfo> properties, O oldBOM, O newBOM, List<string> skippedProperties)
        {
            foreach (var prop in properties)
            {
                    // Only names starting "U_" with at least three characters are copied, which
                    // excludes a bare "U_". U_LineNum and skipped keys are also left out. For
                    // example, "U_Quantity" is copied, while "Code" and "U_LineNum" are not.
                    if(prop.Name.Length >=3 &&
                       prop.Name.Substring(0,2) == "U_" &&
                       prop.Name != "U_LineNum" && 
                        !skippedProperties.Contains(prop.Name))
                {
                    // The value is read from the source row and written to the target's current
                    // row as the same object, with no conversion.
                    var value = prop.GetValue(oldBOM);
                    prop.SetValue(newBOM, value);
                }
            }
        }
        public int? GetOperationSequence(IBillOfMaterial bom, int RtgOprCode)
        {
            // The first routing operation with a matching U_RtgOprCode supplies the sequence; null
            // when no operation matches.
            return  bom.RoutingOperations.Where(ro => ro.U_RtgOprCode == RtgOprCode).FirstOrDefault()?.U_OprSequence;
        }

        /// <summary>The code a BOM-to-MOR update status is stored as (BTMStatus's EnumType, e.g. StartUpdate is "U").</summary>
        public static string GetBTMStatusDBValue(BTMStatus status)
        {
            // The lookup goes through the shared CommonTools instance, so BTMStatus must be an
            // int-backed enum that carries EnumType.
            return Tools.CommonTools.GetAttributeCodeFromEnum(status);
        }

        /// <summary>The code a manufacturing order status is stored as (e.g. Released is "RL").</summary>
        public static string GetMORStatusDBValue(ManufacturingOrderStatus status)
        {
            return Tools.CommonTools.GetAttributeCodeFromEnum(status);
        }

        /// <summary>The manufacturing order status of its stored code.</summary>
        public static ManufacturingOrderStatus GetMORStatusFromDBValue(string value)
        {
            // Reads the same EnumType attribute used for the reverse mapping, so a code and its
            // status round-trip through one table.
            var codes = (EnumType)typeof(ManufacturingOrderStatus).GetCustomAttributes(typeof(EnumType), true)[0];
            return (ManufacturingOrderStatus)codes.getValue(value);
        }

        /// <summary>
        /// The user of the last logged version of the bill of materials (of the item and revision); null when the log
        /// holds none.
        /// </summary>
        public static int? GetUpdateUserSignFromLog(string token, string itemCode, string revision)
        {
            // The using block disposes the recordset on every path, including the early null
            // return.
            using (var r = Queries.Query.Queries.GetUpdateUserSignForBOM(token, itemCode, revision))
            {
                if (r.EoF) return null;
                // UserSign is converted from the field's raw value to an int.
                return Convert.ToInt32(r.Fields.Item("UserSign").Value);
            }
        }

        /// <summary>The SAP Business One user of the internal key; null when there is none.</summary>
        public static IUsers GetUser(IProcessForceCompany company, int userSign)
        {
            // GetByKey fills this Users object in place, so on success the same object is
            // returned.
            var user = (IUsers)company.SapCompany.GetBusinessObject(BoObjectTypes.oUsers);
            return user.GetByKey(userSign) ? user : null;
        }
    }
}
