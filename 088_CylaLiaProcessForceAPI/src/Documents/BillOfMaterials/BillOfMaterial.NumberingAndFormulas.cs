/*
 * Validation, numbering and formula helpers for a bill of material, working on its header fields
 * and its child collections of routings, routing operations, operation resources and component
 * items. Warehouse and loop checks query the database through query helpers, while the resource
 * and overlay checks scan the in-memory collections. Failed checks throw translated exceptions,
 * and the cleanup methods reset overlay links that point nowhere and delete routing operations
 * whose routing code is no longer among the filled routings. Default quantity formulas are built
 * as text from the header quantity and factor, with a scrap adjustment for item rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    using CylaLia.ProcessForce.Scheduling.Task;

    partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, IManufacturingOrderTask
    {
        private void ValidateWarehouseCodeForMasterItem()
        {
            // Looks up OITW rows matching both the header warehouse and item; the parameter values
            // are passed in the same order as the where fields, WhsCode then ItemCode.
            QueryManager sqlquery = new QueryManager();
            sqlquery.SimpleTableName = "OITW";
            sqlquery.SetSimpleResultFields("ItemCode");
            sqlquery.SetSimpleWhereFields("WhsCode", "ItemCode");


            using (var rc = sqlquery.ExecuteSimpleParameters(Token,U_WhsCode, U_ItemCode))
            {
                // No matching row means the item has no record for that warehouse, so validation
                // stops with an exception naming both codes.
                if (rc.RecordCount == 0)
                {
                    throw new BillOfMaterialValidationException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_BOM_ItemWarehouseNotExisists", U_ItemCode, U_WhsCode));

                }
            }
        }

        /// <summary>
        /// Each operation needs at least one default, non-tool resource with a code, and must have
        /// no default tool with an empty machine code for the same operation code; it returns true
        /// only when neither exception was thrown.
        /// </summary>
        private bool ValidateOperationProperiesResources()
        {
            foreach (var oper in RoutingOperations.Where(p => (RoutingOperations as BillOfMaterialRoutingOperations).IsRowFilled()))
            {
                //ResourceType
                if (RoutingOperationResources.Count(p => p.U_RtgCode == oper.U_RtgCode && p.U_RtgOprCode == oper.U_RtgOprCode && !string.IsNullOrEmpty(p.U_RscCode) && p.U_RscType != ResourceType.Tool && p.U_IsDefault == "Y") == 0)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_ORTG__DefaultResourceCount", oper.U_OprCode, oper.U_OprSequence), "Routing");
                }
                var tool = RoutingOperationResources.Where(p => p.U_RtgCode == oper.U_RtgCode && p.U_RtgOprCode == oper.U_RtgOprCode && !string.IsNullOrEmpty(p.U_RscCode) && p.U_RscType == ResourceType.Tool && string.IsNullOrEmpty(p.U_MachineCode) && p.U_IsDefault == "Y" && p.U_OprCode == oper.U_OprCode).FirstOrDefault();
                if (tool != null)
                {
                    throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_Toll_withoutRelation", oper.U_OprCode, oper.U_OprSequence, tool.U_RscCode, oper.U_RtgCode), "Routing");
                }
            }
            return true;
        }



        public string GenerateNextCodeNumber()
        {
            try
            {
                // The token and the document's table name are passed to the code generator.
                return codeGenerator.GenerateCode(Token, TableName);
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown unchanged.
                CylaLia.Core.Exceptions.ExceptionHandler.RegisterErrorWithoutIncludeItIntoErrorsList(ex.Message, ex);
                throw;
            }
            
        }
        public void ValidateOperationOverlaY()
        {
            try
            {
                // An overlay id of 1 or more refers to the U_LineNum of another routing operation.
                foreach (var item in RoutingOperations.Where(p=>p.U_OprOverlayId>=1))
                {
                    // Without an overlay code the link is meaningless, so both the id and the
                    // quantity are cleared.
                    if (string.IsNullOrEmpty(item.U_OprOverlayCode))
                    {
                        item.U_OprOverlayId = 0;
                        item.U_OprOverlayQty = 0;
                    }
                    else if (string.IsNullOrEmpty(item.U_PhantomBOMCode))
                    {
                        // For rows without a phantom BOM code, an id that matches no operation's
                        // line number is reset; rows with a phantom code keep their id unchecked.
                        if (RoutingOperations.FirstOrDefault(p => p.U_LineNum == item.U_OprOverlayId) == null)
                        {
                            item.U_OprOverlayId = 0;
                            item.U_OprOverlayQty = 0;
                        }
                    }


                }
            }
            catch
            {
                throw;
            }
        }

        public void IncrementSequenceNumber(ref int sequence)
        {
            try
            {
                // Sequences advance in steps of 10, so a caller holding 20 gets 30 back through
                // the ref parameter.
                sequence = sequence + 10;
            }
            catch
            {
                throw;
            }
        }
        public string CreateDefaultFormula(string childName, string sequence)
        {
            try
            {
                // With child "X" and sequence "3" this gives
                // "=U_Quantity()*U_Factor()*X.U_Factor(3)*X.U_Quantity(3)*100/(100)". For "Items"
                // the divisor becomes 100 minus scrap, so a scrap of 20 yields 100/(80) and raises
                // the quantity by 25%.
                if (childName != "Items")
                    return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100)";
                else
                    return "=U_Quantity()*U_Factor()*" + childName + ".U_Factor(" + sequence + ")*" + childName + ".U_Quantity(" + sequence + ")*100/(100-" + childName + ".U_ScrapPercentage(" + sequence + "))";
            }
            catch
            {
                throw;
            }
        }

        public void RemoveNotUsedLines()
        {
            try
            {
                // Only filled routing rows contribute codes; SetCurrentLine moves the cursor so
                // U_RtgCode reads row i.
                List<string> BOMRoutsCodes = new List<string>();

                for (int i = 0; i < Routings.Count; i++)
                {
                    Routings.SetCurrentLine(i);
                    if ((Routings as ChildBeans).IsRowFilled())
                        BOMRoutsCodes.Add(Routings.U_RtgCode);
                }
                List<int> toBeremove = new List<int>();



                for (int i = 0; i < RoutingOperations.Count; i++)
                {
                    RoutingOperations.SetCurrentLine(i);
                    if ((RoutingOperations as ChildBeans).IsRowFilled() && !BOMRoutsCodes.Contains(RoutingOperations.U_RtgCode))
                    {
                        toBeremove.Add(i);
                    }
                }

                // Deleting from the highest index down keeps earlier positions valid; removing
                // rows 2 and 5 in ascending order would shift row 5 to 4 before its deletion.
                toBeremove.Sort();

                for (int i = toBeremove.Count - 1; i >= 0; i--)
                {
                    RoutingOperations.DelRowAtPos(toBeremove[i]);
                }


            }
            catch
            {
                throw;
            }
        }

        private bool IsBillOfMaterialsAddedAlready()
        {
            try
            {
                // Any exception from the lookup is swallowed and reported as not existing.
                return ItemUtils.Technology.BillOfMaterialExists(Token, U_ItemCode, U_Revision, false);
            }
            catch
            {
                return false;
            }

        }

        private bool IsBillOfMaterialsAddedAlready_Update()
        {

            try
            {
                // Same lookup and same exception handling as the add check above.
                return ItemUtils.Technology.BillOfMaterialExists(Token, U_ItemCode, U_Revision, false);
            }
            catch
            {
                return false;
            }

        }

        private bool ValidateComponentsAgainstLoop()
        {
            // Component codes are taken only from rows whose item code is not empty.
            var itemCodes = Items.Where(p => !String.IsNullOrEmpty(p.U_ItemCode)).Select(p => p.U_ItemCode);
            // With no component codes the query is skipped and false is returned.
            if (itemCodes.Count() == 0)
            {
                return false;
            }

            using (var rc = Query.TechnologyQueries.ValidateComponentsAgainstLoop(Token, U_ItemCode, itemCodes))
            {
                // True when the query returns at least one row for the header item and these
                // component codes.
                return rc.RecordCount > 0;
            }
        }
    }
}
