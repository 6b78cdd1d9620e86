/*
 * Fills a bill of materials' header fields when its item code changes, and pushes the bill to SAP
 * through a synchronizer. The item handler reads the item row from OITM, copies its name, unit and
 * warehouse, and resets factor, quantity, yield and yield formulas. It then picks the item's
 * default code from @CT_PF_IDT1. That code becomes the revision only if no @CT_PF_OBOM row already
 * uses it for the same item. SynchronizeSAPBOM reports errors through the status bar in UIDI mode,
 * and rethrows as UDOException in DI mode.
 */
using System;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials.Synchronization;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using SAPbouiCOM;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        private void OnU_ItemCodeChanged(object sender, Core.Structures.PropertyChangedEventArgs e)
        {

            var qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("ItemName", "InvntryUom", "DfltWH");
            qm.SetSimpleWhereFields("ItemCode");
            using (var dt = qm.ExecuteSimpleParameters(this.Token, this.U_ItemCode))
            {
                // Only an exact single match updates the fields; an unknown item code (zero rows)
                // or several rows leave the document as it was.
                if (dt.RecordCount == 1)
                {
                    dt.MoveFirst();
                    this.U_Description = dt.Fields.Item("ItemName").Value.ToString();
                    this.ItemUOM = dt.Fields.Item("InvntryUom").Value.ToString();
                    this.IsMrpDefault = "N";
                    this.U_WhsCode = dt.Fields.Item("DfltWH").Value.ToString();
                    this.U_Factor = 1;
                    this.U_Quantity = 1;
                    // Yield and the four formula fields are taken from item-level defaults, so any
                    // values entered earlier are overwritten.
                    this.U_Yield = Tools.ItemUtils.ItemDetails.GetItemDefauldYield(this.Token, this.U_ItemCode);
                    Technology.YieldFormulasClass result = Technology.GetYieldFormulas(this.Token, this.U_ItemCode);
                    this.U_YieldFormula = result.YieldFormula;
                    this.U_CoproductFormula = result.CoProductYieldFormula;
                    this.U_ItemFormula = result.ByProductYieldFormula;
                    this.U_ScrapFormula = result.ScrapYieldFormula;
                    // isOk turns false when a bill already exists for this item and default code;
                    // onlyMaster holds the default code found.
                    bool isOk = true;
                    string onlyMaster = "";
                    try
                    {
                        string masterRev = null;
                        var qmBOMItem = new QueryManager();
                        qmBOMItem.SimpleTableName = "@CT_PF_IDT1";
                        qmBOMItem.SetSimpleWhereFields("U_ParentItemCode");
                        qmBOMItem.SetSimpleResultFields("U_Default", "U_Code", "U_Description");
                        using (var dtBOMItem = qmBOMItem.ExecuteSimpleParameters(this.Token, this.U_ItemCode))
                        {
                            while (!dtBOMItem.EoF)
                            {
                                // Field indexes follow SetSimpleResultFields, so 0 is U_Default
                                // and 1 is U_Code; if several rows are flagged "Y", the last one
                                // read wins.
                                if (dtBOMItem.Fields.Item(0).Value.ToString() == "Y")
                                {
                                    masterRev = dtBOMItem.Fields.Item(1).Value.ToString();
                                    onlyMaster = dtBOMItem.Fields.Item(1).Value.ToString();
                                }
                                dtBOMItem.MoveNext();
                            }
                        }
                        // Without a flagged default row, the existence check is skipped and the
                        // revision stays unchanged.
                        if (!string.IsNullOrEmpty(masterRev))
                        {
                            var qmBOM = new QueryManager();
                            qmBOM.SimpleTableName = "@CT_PF_OBOM";
                            qmBOM.SetSimpleWhereFields("U_ItemCode", "U_Revision");
                            qmBOM.SetSimpleResultFields("U_Revision");
                            using (var dt2 = qmBOM.ExecuteSimpleParameters(this.Token, this.U_ItemCode, masterRev))
                            {
                                while (!dt2.EoF)
                                {
                                    // One row with a non-empty U_Revision is enough to stop the
                                    // code from being assigned.
                                    if (!string.IsNullOrEmpty(dt2.Fields.Item("U_Revision").Value.ToString())) isOk = false;
                                    dt2.MoveNext();
                                }
                            }
                        }
                    }
                    catch (Exception) { }

                    // The revision is set only when a default exists and no bill with that item
                    // and revision was found.
                    if (isOk && !string.IsNullOrEmpty(onlyMaster))
                    {
                        this.U_Revision = onlyMaster;
                    }

                }
            }
        }
        #region Synchronization

        public void SynchronizeSAPBOM(string token, bool ignoreSettingInGS = false)
        {
            try
            {
                // An unsaved document has no Code, so the last code from GetLastCode is used in
                // its place.
                string bomCode = string.IsNullOrEmpty(this.Code) ? this.GetLastCode() : this.Code;

                // An empty code is registered as an error, and in UI mode also shown in the status
                // bar, before the synchronizer call below.
                if (string.IsNullOrEmpty(bomCode))
                {
                    ExceptionHandler.RegisterError("Bill of Materials synchronization error: invalid code value.", true);
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        StatusBarTools.DisplayErrorMessage("CT_PF_BillOfMaterialsSynchronization_InvalidBomCodeError");
                    }
                }

                var synchroResult = BillOfMaterialsSynchronizer.SynchronizeBillOfMaterials(token, bomCode, ignoreSettingInGS);

                // In UIDI mode each result error is shown in the status bar as a warning or an
                // error; only non-warnings are registered with ExceptionHandler.
                foreach (var err in synchroResult.Errors)
                {
                    if (ConnectionHolder.ConType == ConnectionType.UIDI)
                    {
                        ConnectionHolder.Application.StatusBar.SetText(err.Message, SAPbouiCOM.BoMessageTime.bmt_Short, (err.IsWarning ? BoStatusBarMessageType.smt_Warning : BoStatusBarMessageType.smt_Error));
                    }

                    if (!err.IsWarning)
                    {
                        ExceptionHandler.RegisterError(err.Message, true, new Exception());
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown failure is always registered; UIDI then shows it, DI rethrows it, and
                // other connection types only register it.
                ExceptionHandler.RegisterError("Bill of Materials synchronization failure.", true, ex);
                if (ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    StatusBarTools.DisplayErrorMessage("CT_PF_BillOfMaterialsSynchronization_Exception", ex.Message);
                }
                else if (ConnectionHolder.ConType == ConnectionType.DI)
                {
                    // The translated message includes the original exception text and the UDO
                    // code, so DI callers get an exception they can handle.
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_BillOfMaterialsSynchronization_Exception", ex.Message), this.UDOCode);
                }
            }
        }
        #endregion
    }
}
