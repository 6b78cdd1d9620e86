/*
 * Fills and enables controls on the test protocol form. The operation combo is filled from the
 * operations of a bill of materials found by item and revision. The refers-to combo is filled from
 * the item's manage type. Three groups of controls are made editable or not from the protocol's
 * flags. Both combo setters act only on forms whose TypeEx is "CT_PF_TestPrcl" and only when an
 * item code is given, and they register errors raised while filling instead of throwing them.
 */
using CylaLia.Core.Exceptions;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.API.Queries.TechnologyQueries;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.QualityControl
{
    internal partial class QualityControlTools
    {
        /// <summary>
        /// Rebuilds the operation combo by clearing it to a single "None" entry and then filling it
        /// only when a bill of materials exists for the item and revision; if filling fails, the
        /// error is registered and the combo may keep just "None".
        /// </summary>
        internal static void SetOperationComboBox(Form form, string comboUid, string itemCode, string revCode)
        {
            try
            {
                if (form == null || form.TypeEx != "CT_PF_TestPrcl")
                    return;
                if (string.IsNullOrEmpty(itemCode))
                    return;
                // Clearing runs before the lookup so operations from a previous item never remain,
                // even when no bill of materials is found.
                ClearOperationComboBox(form, comboUid);
                IBillOfMaterial billOfMaterial = UdoFactoryClass.CreateDocument("", ObjectTypes.BillOfMaterial);
                // A result of 0 is treated as found; any other result leaves only the "None"
                // entry.
                if (billOfMaterial.GetByItemCodeAndRevision(itemCode, revCode) == 0)
                {
                    try
                    {
                        ComboBox cb = form.Items.Item(comboUid).Specific as ComboBox;
                        // Operations are queried with the bill of materials' token; each entry
                        // takes the operation code as its value and the name as its description.
                        foreach (var op in GetOperations(billOfMaterial.Token, itemCode, revCode))
                            cb.ValidValues.Add(op.Code, op.Name);
                    }
                    catch (Exception ex) { ExceptionHandler.RegisterError(ex.Message, true, ex); }
                } 
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Removes values from the highest index down so each removal does not shift the indexes
        /// still to be removed; with 3 values it removes 2, then 1, then 0.
        /// </summary>
        private static void ClearOperationComboBox(Form form, string comboUid)
        {
            ComboBox cb = form.Items.Item(comboUid).Specific as ComboBox;
            for (int i = cb.ValidValues.Count - 1; i >= 0; i--)
            {
                cb.ValidValues.Remove(i, BoSearchKey.psk_Index);
            }
            // Because this empty-valued entry is added after the loop, a cleared combo holds
            // exactly one value.
            cb.ValidValues.Add("", "None");
        }
        /// <summary>
        /// Reads each row of the bill-of-materials operations query into an Operation; a failure is
        /// registered and then rethrown wrapped with a message, so callers still receive it.
        /// </summary>
        private static List<Operation> GetOperations(string token, string itemCode, string revCode)
        {
            try
            {
                // The using block disposes the recordset whether the rows are read or an exception
                // is thrown.
                using (CTRecordset rst = new BaseTechnologyQueries().GetBillOfMaterialsOperations(token, itemCode, revCode))
                {
                    List<Operation> operations = new List<Operation>();
                    int recordCount = rst.RecordCount;
                    if (recordCount == 0)
                        return operations;
                    // Loops by RecordCount and moves to the next row after each read, so pass i
                    // reads the i-th row.
                    for (int i = 0; i < recordCount; i++)
                    {
                        operations.Add(new Operation(rst.Fields.Item("U_OprCode").Value, rst.Fields.Item("U_OprName").Value));
                        rst.MoveNext();
                    }
                    return operations;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.Message, true, ex);
                throw new Exception(string.Format("The list of operations could not be retrieved: {0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Rebuilds the refers-to combo from the item's manage type; with forceSelect, the option
        /// tied to that type is selected. A manage type other than "B", "S" or "N" leaves the combo
        /// empty.
        /// </summary>
        internal static void SetRefersToComboBox(Form form, string comboUid, string itemCode, bool forceSelect = false)
        {
            try
            {
                if (form == null || form.TypeEx != "CT_PF_TestPrcl")
                    return;

                if (string.IsNullOrEmpty(itemCode))
                    return;

                ComboBox cb = form.Items.Item(comboUid).Specific as ComboBox;
                //Clear valid values
                for (int i = cb.ValidValues.Count - 1; i >= 0; i--)
                {
                    cb.ValidValues.Remove(i, BoSearchKey.psk_Index);
                }

                try
                {
                    // For example, manage type "S" gives Serial Number and Doc Line and, with
                    // forceSelect, selects "S"; "N" gives only Doc Line.
                    switch(ItemUtils.GetItemManageType("", itemCode))
                    {
                        case "B":
                            cb.ValidValues.Add("B", "Batch");
                            cb.ValidValues.Add("L", "Lot");
                            cb.ValidValues.Add("D", "Doc Line");
                            if (forceSelect)
                                cb.Select("B", BoSearchKey.psk_ByValue);
                            break;
                        case "S":
                            cb.ValidValues.Add("S", "Serial Number");
                            cb.ValidValues.Add("D", "Doc Line");
                            if (forceSelect)
                                cb.Select("S", BoSearchKey.psk_ByValue);
                            break;
                        case "N":
                            cb.ValidValues.Add("D", "Doc Line");
                            if (forceSelect)
                                cb.Select("D", BoSearchKey.psk_ByValue);
                            break;
                      
                    }

                }
                catch (Exception ex) 
                {
                    ExceptionHandler.RegisterError(ex.Message, true, ex); 
                }
                
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Enables or disables three lists of form items, passed as item UIDs, from the frequency
        /// flags of the test protocol read from the form.
        /// </summary>
        public static void SetTestAndPoolParametersTabControlsEnabled(Form form, List<string> autoCreateParameterGroup, List<string> createPoolParameterGroup, List<string> poolParameterGroup)
        {
            try
            {

                // The protocol is loaded from the listed form controls, so its flags reflect the
                // values currently on the form.
                ITestProtocol testProtocol = UdoFactoryClass.CreateDocument("", ObjectTypes.TestProtocol);
                (testProtocol as UIUDOBean).LoadFromForm(form, new[] { "frqACCbx", "frqQCTPCbx", "ParFrQPCbx", "tprItCTbx" });
                // Freezing holds back redraws while several items change; the finally block
                // unfreezes the form.
                form.Freeze(true);
                Items items = form .Items;

                List<Item> autoCreateTestParametersControls = new List<Item>();
                List<Item> poolParametersControls = new List<Item>();
                List<Item> groupedTestParametersControls = new List<Item>();

                foreach (string group in autoCreateParameterGroup)
                {
                    autoCreateTestParametersControls.Add(items.Item(group));
                }
                foreach (string group in createPoolParameterGroup)
                {
                    poolParametersControls.Add(items.Item(group));
                }
                foreach (string group in poolParameterGroup)
                {
                    groupedTestParametersControls.Add(items.Item(group));
                }
                // Manage type of the protocol's item; the pool controls are enabled only when it
                // is "B".
                var manageType = ItemUtils.GetItemManageType("", testProtocol.U_ItemCode);
                try
                {
                    
                    // Each flag becomes 1 or 0 and is cast to BoModeVisualBehavior. For example,
                    // create-pool Yes, params-from-plan No and manage type "S" give poolEnabled 0
                    // and groupedEnabled 1.
                    BoModeVisualBehavior autoCreateEnabled = (BoModeVisualBehavior)(testProtocol.U_FrqAutoCreate == YesNoType.Yes ? 1 : 0);
                    BoModeVisualBehavior poolEnabled = (BoModeVisualBehavior)((testProtocol.U_FrqCreatePool == YesNoType.Yes && manageType == "B") ? 1 : 0);
                    BoModeVisualBehavior groupedEnabled = (BoModeVisualBehavior)((testProtocol.U_FrqCreatePool == YesNoType.Yes && testProtocol.U_FrqParamsFromQPlan == YesNoType.No) ? 1 : 0);

                    foreach (Item item in autoCreateTestParametersControls)
                    {
                        item.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, autoCreateEnabled);
                    }

                    foreach (Item item in poolParametersControls)
                    {
                        item.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, poolEnabled);
                    }

                    foreach (Item item in groupedTestParametersControls)
                    {
                        item.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, groupedEnabled);
                    }
                }
                catch (Exception) { }
                finally
                {
                    // Each collected Item and the Items collection are released as COM objects
                    // whether or not setting the attributes succeeded.
                    foreach (Item item in autoCreateTestParametersControls)
                    {
                        Memory.ReleaseComObject(item);
                    }
                    foreach (Item item in poolParametersControls)
                    {
                        Memory.ReleaseComObject(item);
                    }

                    foreach (Item item in groupedTestParametersControls)
                    {
                        Memory.ReleaseComObject(item);
                    }
                
                    Memory.ReleaseComObject(items);
                    form.Freeze(false);
                }


            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
