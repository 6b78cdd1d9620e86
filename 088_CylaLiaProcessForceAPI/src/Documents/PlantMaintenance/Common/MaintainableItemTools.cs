/*
 * Supports a maintainable item record and its form with database lookups and control-access rules.
 * The query helpers each build a QueryManager, run it with the caller's session token, and read
 * only the current row of the recordset. When no row matches they return false, an empty string or
 * empty strings, or leave the record unchanged. The two form helpers decide which controls may be
 * edited from the assigned-objects flag, the item code, the meter item type, the
 * parameters-freezed flag and one permission. Both release the COM objects they take from the
 * form, and SetAssignedObjectsControlsAccess also freezes the form while it works.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.UI.Tools;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.PlantMaintenance;
using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    /// <summary>
    /// Holds no state; every member is static and gets its database context from the token
    /// argument.
    /// </summary>
    internal class MaintainableItemTools
    {
        // *******************************************************************
        // Form Constants
        // *******************************************************************
        internal class Controls
        {
            public const string AssignedObjectsCheckBox = "AssgndOCbx";
            public const string MeterUnitComboBox = "MtrUntCmb";
            public const string MaximumValueEditText = "MaxValTbx";
            public const string ResourceCodeEditText = "RscCodeTbx";
            /// <summary>
            /// Choose-from-list id and alias for the resource code box, handed to ActivateCflFix
            /// together with that box.
            /// </summary>
            public const string ResourcesCFL = "CFLResources";
            public const string ResourcesAlias = "U_RscCode";
            public const string ItemCodeEditText = "ItmCodeTbx";
            public const string EquipmentCardNoEditText = "EquipNoTbx";
            public const string FixedAssetNoEditText = "FixANoTbx";
            public const string RevisionCodeComboBox = "RevCodeCmb";
            public const string ApparatusTypeComboBox = "ItmTypeCmb";
            public const string ParametersFreezedCheckBox = "ParFzdCbx";
        }

        /// <summary>
        /// Reports whether a maintainable item other than currentMiCode already uses rscCode.
        /// Excluding the current code means the record being edited never conflicts with itself.
        /// For example, if resource R1 is stored only on item A and A is being edited, no row comes
        /// back and the result is false.
        /// </summary>
        internal static bool IsResourceAlreadyAssigned(
            string token
            , string rscCode
            , string currentMiCode
            , out string miCode
        )
        {
            // An out parameter must be assigned on every path, so miCode stays empty whenever
            // false is returned.
            miCode = "";
            // The inequality on Code is written out as SQL with named parameters, bound by the two
            // AddParameter calls.
            QueryManager queryManager = new QueryManager
            {
                CommandText =
                    "SELECT \"Code\" "
                    + "FROM \"@CT_PF_OMIT\" "
                    + "WHERE \"U_ResourceCode\" = @ResourceCode "
                    + "AND \"Code\" <> @CurrentMiCode"
            };
            queryManager.AddParameter("ResourceCode", rscCode);
            queryManager.AddParameter("CurrentMiCode", currentMiCode);
            using (CTRecordset recordset = queryManager.Execute(token))
            {
                if (recordset.RecordCount == 0)
                {
                    return false;
                }
                else
                {
                    // If several items hold the resource, only the code on the recordset's current
                    // row is reported.
                    miCode = recordset.Fields.Item("Code").Value;
                    return true;
                }
            }
        }

        /// <summary>
        /// Copies the project and the five distribution codes of the record's resource onto the
        /// record. U_OcrCode goes to U_Dimension1, and U_OcrCode2 to U_OcrCode5 go to U_Dimension2
        /// to U_Dimension5.
        /// </summary>
        internal static void SetFinancialData(string token, IMaintainableItem udo)
        {
            // Without a resource code there is nothing to look up, so the existing financial
            // values are kept.
            if (string.IsNullOrEmpty(udo.U_ResourceCode))
            {
                return;
            }
            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "@CT_PF_ORSC"
            };
            queryManager.SetSimpleResultFields(
                new[]
                {
                    "U_Project", "U_OcrCode", "U_OcrCode2",
                    "U_OcrCode3", "U_OcrCode4", "U_OcrCode5"
                });
            queryManager.SetSimpleWhereFields(new[] { "U_RscCode" });
            // The parameter values follow the order of the where fields, so here the resource code
            // is matched against U_RscCode.
            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(token, udo.U_ResourceCode))
            {
                if (recordset.RecordCount == 0)
                {
                    // An unknown resource also leaves every financial field untouched rather than
                    // clearing it.
                    return;
                }
                udo.U_FinancialProject = recordset.Fields.Item("U_Project").Value;
                udo.U_Dimension1 = recordset.Fields.Item("U_OcrCode").Value;
                udo.U_Dimension2 = recordset.Fields.Item("U_OcrCode2").Value;
                udo.U_Dimension3 = recordset.Fields.Item("U_OcrCode3").Value;
                udo.U_Dimension4 = recordset.Fields.Item("U_OcrCode4").Value;
                udo.U_Dimension5 = recordset.Fields.Item("U_OcrCode5").Value;
            }
        }

        /// <summary>
        /// Finds the revision code flagged U_Default = "Y" for the parent item; itemCode and "Y"
        /// follow the where-field order. Returns "" when the item has no default revision.
        /// </summary>
        internal static string GetDefaultRevision(string token, string itemCode)
        {
            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "@CT_PF_IDT1"
            };
            queryManager.SetSimpleResultFields(new[] { "U_Code" });
            queryManager.SetSimpleWhereFields(new[] { "U_ParentItemCode", "U_Default" });
            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(token, itemCode, "Y"))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                return recordset.Fields.Item("U_Code").Value;
            }
        }

        /// <summary>
        /// Matches on both item code and equipment card id. Unlike IsResourceAlreadyAssigned, it
        /// does not exclude any item, so a saved record holding these values finds itself.
        /// </summary>
        internal static bool IsItemAlreadyAssigned(
            string token
            , string itemCode
            , string equipmentCardId
            , out string miCode
        )
        {
            miCode = "";
            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "@CT_PF_OMIT"
            };
            queryManager.SetSimpleResultFields(new[] { "Code" });
            queryManager.SetSimpleWhereFields(new[] { "U_ItemCode", "U_EquipmentCard" });
            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(token, itemCode, equipmentCardId))
            {
                if (recordset.RecordCount == 0)
                {
                    return false;
                }
                else
                {
                    miCode = recordset.Fields.Item("Code").Value;
                    return true;
                }
            }
        }

        /// <summary>
        /// The value passed as rscCode is compared with U_FixedAssetNo. No item is excluded, so the
        /// record itself counts once it is saved with that asset.
        /// </summary>
        internal static bool IsFixedAssetAlreadyAssigned(string token, string rscCode, out string miCode)
        {
            miCode = "";
            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "@CT_PF_OMIT"
            };
            queryManager.SetSimpleResultFields(new[] { "Code" });
            queryManager.SetSimpleWhereFields(new[] { "U_FixedAssetNo" });
            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(token, rscCode))
            {
                if (recordset.RecordCount == 0)
                {
                    return false;
                }
                else
                {
                    miCode = recordset.Fields.Item("Code").Value;
                    return true;
                }
            }
        }

        /// <summary>
        /// Runs only in add, OK and update modes. It builds three groups of control ids, each with
        /// a chosen subset, and hands every group to FormTools.SetControlsAutoManagedAttribute for
        /// all form modes. What a subset means for its controls is decided by FormTools.
        /// </summary>
        internal static void SetAssignedObjectsControlsAccess(Form form, IMaintainableItem udo)
        {
            Items items;
            bool enableAccordingAssignedObjects = false;
            bool itemCodeFilled = false;
            bool itemTypeMeter = false;
            bool enableAccordingParametersFreezed = false;
            List<string> controlsIds1;
            List<string> controlsIds2;
            List<string> disabledControls1;
            List<string> disabledControls2;

            // In find or view mode the method returns before freezing, so the form is left as it
            // is.
            if (((form.Mode != BoFormMode.fm_ADD_MODE)
                 && (form.Mode != BoFormMode.fm_OK_MODE)
                 && (form.Mode != BoFormMode.fm_UPDATE_MODE)))
            {
                return;
            }
            // Freezing batches the attribute changes. The finally block unfreezes the form and
            // releases items even if a FormTools call throws.
            form.Freeze(true);
            items = form.Items;

            try
            {
                bool isNewRecord = form.Mode == BoFormMode.fm_ADD_MODE;
                controlsIds1 = new List<string>
                {
                    Controls.AssignedObjectsCheckBox,
                    Controls.MeterUnitComboBox,
                    Controls.MaximumValueEditText
                };
                controlsIds2 = new List<string>
                {
                    Controls.ResourceCodeEditText,
                    Controls.ItemCodeEditText,
                    Controls.EquipmentCardNoEditText,
                    Controls.FixedAssetNoEditText
                };
                disabledControls1 = new List<string>();
                disabledControls2 = new List<string>();

                // Treated as new when the form is adding a record, or when
                // IsMaintainableItemAlreadyAssigned reports false for the stored code.
                bool isNewAssigned = isNewRecord
                                     || !IsMaintainableItemAlreadyAssigned(udo.Code);
                if (isNewAssigned)
                {
                    disabledControls1.Add(Controls.AssignedObjectsCheckBox);
                }
                // Without assigned objects, itemCodeFilled and both permission flags stay false.
                // Group 1 can then pick up at most the checkbox, and groups 2 and 3 stay empty.
                if ((udo != null) && (udo.U_AssignedObjects == YesNoType.Yes))
                {
                    itemCodeFilled = !string.IsNullOrEmpty(udo.U_ItemCode);
                    itemTypeMeter = udo.U_ItemType == ItemType.Meter;
                    // Requires a filled item code, the Meter item type and the
                    // CT_PF_PM_MI_ParFrezd permission all at once.
                    enableAccordingParametersFreezed = 
                        itemCodeFilled && itemTypeMeter 
                        && FormTools.IsEnabledAccordingPermission("CT_PF_PM_MI_ParFrezd");
                    // Example: a meter item with a code, the permission granted and
                    // U_ParametersFreezed = No gives true, so the meter unit and maximum value
                    // join subset 1. With parameters frozen the result is false and neither joins.
                    enableAccordingAssignedObjects = (
                        udo.U_ParametersFreezed == YesNoType.No 
                        && enableAccordingParametersFreezed);
                    if (isNewAssigned)
                    {
                        disabledControls2.Add(Controls.ResourceCodeEditText);
                        disabledControls2.Add(Controls.ItemCodeEditText);
                        disabledControls2.Add(Controls.FixedAssetNoEditText);
                        // The equipment card box joins subset 2 only when an item code is present;
                        // the other three boxes join whenever the record counts as new.
                        if (itemCodeFilled)
                        {
                            disabledControls2.Add(Controls.EquipmentCardNoEditText);
                        }
                    }
                }
                if (enableAccordingAssignedObjects)
                {
                    disabledControls1.Add(Controls.MeterUnitComboBox);
                    disabledControls1.Add(Controls.MaximumValueEditText);
                }

                List<string> controlsIds3 =  new List<string>
                {
                    Controls.RevisionCodeComboBox,
                    Controls.ApparatusTypeComboBox,
                    Controls.ParametersFreezedCheckBox
                };

                List<string> disabledControls3 = new List<string>();

                // The revision and apparatus type combos join their subset only for a new
                // assignment that already has an item code.
                if (itemCodeFilled && isNewAssigned)
                {
                    disabledControls3.Add(Controls.RevisionCodeComboBox);
                    disabledControls3.Add(Controls.ApparatusTypeComboBox);
                }
                if (enableAccordingParametersFreezed)
                {
                    disabledControls3.Add(Controls.ParametersFreezedCheckBox);
                }

                // Groups are applied in the order 3, 1, 2. Each call receives its own id list and
                // subset, so no call depends on an earlier one.
                FormTools.SetControlsAutoManagedAttribute(
                    items,
                    controlsIds3,
                    disabledControls3,
                    BoAutoFormMode.afm_All,
                    BoModeVisualBehavior.mvb_False
                );
                FormTools.SetControlsAutoManagedAttribute(
                    items,
                    controlsIds1,
                    disabledControls1,
                    BoAutoFormMode.afm_All,
                    BoModeVisualBehavior.mvb_False
                );
                FormTools.SetControlsAutoManagedAttribute(
                    items,
                    controlsIds2,
                    disabledControls2,
                    BoAutoFormMode.afm_All,
                    BoModeVisualBehavior.mvb_False
                );

                // Receives subset 2 so the resource code box and its choose-from-list are handled
                // in line with the assigned-object boxes.
                FormTools.ActivateCflFix(
                    items,
                    disabledControls2,
                    Controls.ResourceCodeEditText,
                    Controls.ResourcesCFL,
                    Controls.ResourcesAlias
                );
            }
            finally
            {
                form.Freeze(false);
                Memory.ReleaseComObject(items);
            }
        }

        /// <summary>
        /// Returns true only for a non-blank code whose deletion CanDeleteMaintainableItem refuses;
        /// canDelete holds that negated answer. Null, empty or whitespace codes give false without
        /// a query. An empty token is passed, and the returned message is discarded.
        /// </summary>
        internal static bool IsMaintainableItemAlreadyAssigned(string miCode)
        {
            bool canDelete = false;
            string message = "";

            if (!string.IsNullOrWhiteSpace(miCode))
            {
                canDelete = !(new PlantMaintenanceBaseQueries())
                    .CanDeleteMaintainableItem("", miCode, out message);
            }

            return canDelete;
        }

        /// <summary>
        /// Sets the Editable auto-managed attribute of three controls. The -1 mode argument is the
        /// afm_All value, so it covers every form mode. Unlike SetAssignedObjectsControlsAccess, it
        /// does not check the form mode or freeze the form.
        /// </summary>
        internal static void SetMeterCharacteristicControls(Form form, IMaintainableItem udo)
        {
            Items items = form.Items;
            Item meterUnitItem = items.Item(Controls.MeterUnitComboBox),
                maxValueItem = items.Item(Controls.MaximumValueEditText),
                paramsFreezedItem = items.Item(Controls.ParametersFreezedCheckBox);
            // Example: assigned objects Yes, item code filled and item type Meter gives true;
            // clearing the item code makes all three controls get mvb_False.
            bool isMeterApparatus = udo.U_AssignedObjects == YesNoType.Yes
                                    && !string.IsNullOrEmpty(udo.U_ItemCode)
                                    && udo.U_ItemType == ItemType.Meter;
            // For a meter apparatus, the unit and maximum value get mvb_True unless parameters are
            // frozen. A frozen or non-meter record gives mvb_False.
            bool disableAccordingParams = isMeterApparatus
                                              && udo.U_ParametersFreezed != YesNoType.Yes;
            // The freeze checkbox itself depends on the permission, not on its own current value.
            bool enableParamsFreezed = isMeterApparatus
                                           && FormTools.IsEnabledAccordingPermission("CT_PF_PM_MI_ParFrezd");
            
            try
            {
                paramsFreezedItem.SetAutoManagedAttribute(
                    BoAutoManagedAttr.ama_Editable, -1, 
                    enableParamsFreezed ? BoModeVisualBehavior.mvb_True : 
                        BoModeVisualBehavior.mvb_False
                );
                meterUnitItem.SetAutoManagedAttribute(
                    BoAutoManagedAttr.ama_Editable,  -1, 
                    disableAccordingParams ? BoModeVisualBehavior.mvb_True : 
                        BoModeVisualBehavior.mvb_False
                );             
                maxValueItem.SetAutoManagedAttribute(
                    BoAutoManagedAttr.ama_Editable, -1, 
                    disableAccordingParams ? BoModeVisualBehavior.mvb_True : 
                        BoModeVisualBehavior.mvb_False
                );   
            }
            finally
            {
                // Releases the three items before the collection they came from; this runs even if
                // setting an attribute throws.
                Memory.ReleaseComObject(paramsFreezedItem, maxValueItem, meterUnitItem, items);
            }
        }

        /// <summary>
        /// Returns a two-element list whose positions matter: index 0 is the default warehouse and
        /// index 1 the inventory unit. Both stay "" when the item code is not found.
        /// </summary>
        internal static List<string> GetItemDefaultWarehouseAndUoM(string token, string itemCode)
        {
            List<string> fieldList = new List<string> { "", "" };

            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "OITM"
            };
            queryManager.SetSimpleResultFields(new[] { "DfltWH", "InvntryUom" });
            queryManager.SetSimpleWhereFields(new[] { "ItemCode" });
            using (
                CTRecordset recordset = queryManager.ExecuteSimpleParameters(token, itemCode))
            {
                if (recordset.RecordCount > 0)
                {
                    fieldList[0] = recordset.Fields.Item("DfltWH").Value;
                    fieldList[1] = recordset.Fields.Item("InvntryUom").Value;
                }
                return fieldList;
            }
        }

        /// <summary>
        /// Reads SriUniqFld from the company row in OADM and maps it to an equipment card column:
        /// "2" gives manufSN and "3" gives internalSN. Any other value, or no row, gives "".
        /// </summary>
        internal static string GetEquipmentCardSerialNumberFieldName(string token)
        {
            string serialNumberFieldName;
            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "OADM"
            };
            queryManager.SetSimpleResultFields(new[] { "SriUniqFld" });
            using (
                var recordset = queryManager.ExecuteSimpleParameters(token)
            )
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                switch (recordset.Fields.Item("SriUniqFld").Value.ToString())
                {
                    case "2":
                        serialNumberFieldName = "manufSN";
                        break;
                    case "3":
                        serialNumberFieldName = "internalSN";
                        break;
                    default:
                        serialNumberFieldName = "";
                        break;
                }
            }
            return serialNumberFieldName;
        }

        internal static string GetEquipmentCardId(string token, string itemCode, string serialNo)
        {
            string equipmentCardId;
            string serialFieldName = GetEquipmentCardSerialNumberFieldName(token);

            // With no mapped column there is nothing to match the serial number against, so OINS
            // is not queried.
            if (string.IsNullOrEmpty(serialFieldName))
            {
                return "";
            }
            QueryManager queryManager = new QueryManager
            {
                SimpleTableName = "OINS"
            };
            queryManager.SetSimpleResultFields(new[] { "insID" });
            queryManager.SetSimpleWhereFields(new[] { "itemCode", serialFieldName });
            // itemCode goes to the itemCode column and serialNo to whichever serial column was
            // selected above.
            using (var recordset = queryManager.ExecuteSimpleParameters(token, itemCode, serialNo))
            {
                if (recordset.RecordCount == 0)
                {
                    return "";
                }
                // insID is converted with ToString so the id is returned as text, the same type as
                // the empty-string result.
                equipmentCardId = recordset.Fields.Item("insID").Value.ToString();
            }
            return equipmentCardId;
        }
    }
}
