/*
 * Maps form matrix identifiers to bill-of-material child collection names, adds or removes rows in
 * those collections at a given matrix row, decides whether the bill may be deleted, and loads it
 * into a form with a combo-box flag raised. GetChildNAME turns a matrix UID into the name that
 * AddRowInChild and DeleteRowInChild switch on, so callers pass its result to them.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, IUIBillOfMaterial, IManufacturingOrderTask
    {
        /// <summary>
        /// Unknown UIDs return null, while "Items" maps to itself.
        /// </summary>
        public string GetChildNAME(string matrixUID)
        {
            var DBName = "";
            switch (matrixUID)
            {
                case "Items":
                    DBName = "Items";

                    break;
                case "mtx_0":
                    DBName = "Attachment";
                    break;
                case "mtx_1":
                    DBName = "CoProducts";
                    break;
                case "mtx_2":
                    DBName = "Phantoms";
                    break;
                case "mtx_5":
                    DBName = "Routings";
                    break;
                case "mtx_6":
                    DBName = "Scraps";
                    break;
                default:
                    DBName = null;
                    break;
            }
            return DBName;
        }

        /// <summary>
        /// Each known name forwards to its collection with the row shifted down by one, so row 3
        /// inserts at position 2. Any other name, including null, reaches default and changes
        /// nothing.
        /// </summary>
        public void AddRowInChild(string matrixUID, int row)
        {   // matrixUID == children DBName
            switch (matrixUID)
            {
                case "Items":
                    Items.AddRowAtPos(row - 1);
                    break;
                case "Attachment":
                    Attachments.AddRowAtPos(row - 1);
                    break;
                case "CoProducts":
                    CoProducts.AddRowAtPos(row - 1);
                    break;
                case "Phantoms":
                    Phantoms.AddRowAtPos(row - 1);
                    break;
                case "Scraps":
                    Scraps.AddRowAtPos(row - 1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Mirrors AddRowInChild: row 3 deletes position 2, and an unmatched name leaves every
        /// collection untouched.
        /// </summary>
        public void DeleteRowInChild(string matrixUID, int row)
        {   // matrixUID == children DBName
            switch (matrixUID)
            {
                case "Items":
                    Items.DelRowAtPos(row - 1);
                    break;
                case "Attachment":
                    Attachments.DelRowAtPos(row - 1);
                    break;
                case "CoProducts":
                    CoProducts.DelRowAtPos(row - 1);
                    break;
                case "Phantoms":
                    Phantoms.DelRowAtPos(row - 1);
                    break;
                case "Scraps":
                    Scraps.DelRowAtPos(row - 1);
                    break;

                default:
                    break;
            }
        }

        public override bool CanDelete()
        {
            // Counts manufacturing-order records with the same item code and revision whose status
            // is not 'CL'. The values go in as parameters rather than being spliced into the SQL
            // text.
            var query = new QueryManager
            {
                CommandText = "SELECT COUNT(\"DocEntry\") cnt FROM \"@CT_PF_OMOR\" WHERE \"U_ItemCode\"=@ItemCode AND \"U_Revision\"=@Revision AND \"U_Status\"<>N'CL'"
            };
            query.AddParameter("ItemCode", U_ItemCode);
            query.AddParameter("Revision", U_Revision);
            using (var rs = query.Execute(Token))
            {
                // Deletion is blocked only when a row comes back with a count above zero, so an
                // empty result set allows it. On refusal, _Error holds the translated message for
                // the caller.
                bool isDeleteAllowed = !(rs.RecordCount > 0 && rs.Fields.Item("cnt").Value > 0);
                if (!isDeleteAllowed) _Error = Translation.GetTranslatedMessage("CT_PF_BOM_DELMsg");
                return isDeleteAllowed;
            }
        }

        public void LoadToFormWithourRefreshingComboBoxes(SAPbouiCOM.Form form)
        {
            // The flag is raised only for the duration of LoadToForm and lowered again right after
            // it returns.
            WithoutComBoBox = true;
            LoadToForm(form);
            WithoutComBoBox = false;
        }
    }
}
