/*
 * Exposes quality dates, cost, remarks, origin and related values of an additional batch details
 * record, each stored in the shared FieldDictionary by key, plus two child collections reached
 * through Childs. The IDS_ properties are worked out on every read instead of being stored: the
 * item name comes from the item code, and the manufacturing and base document numbers come from
 * database lookups by their DocEntry values. BeforeLoadToForm adjusts the form after the base load
 * so that the QCACbx item is editable only when the QC status is Failed.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI;
using SAPbouiCOM;
using DI = CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails {
internal partial class AdditionalBatchDetails : UDOBean, IAdditionalBatchDetails {

        /// <summary>
        /// The getter casts the stored value directly, so the entry must already hold a DateTime;
        /// any other type throws InvalidCastException, and a null value throws on unboxing.
        /// </summary>
        public DateTime U_QCSDate { get { return (DateTime)FieldDictionary["U_QCSDate"].Value; } set { FieldDictionary["U_QCSDate"].Value = value; } }

        public DateTime U_QCADate { get { return (DateTime)FieldDictionary["U_QCADate"].Value; } set { FieldDictionary["U_QCADate"].Value = value; } }

        public double Cost { get { return (double)FieldDictionary["Cost"].Value; } set { FieldDictionary["Cost"].Value = value; } }

        /// <summary>
        /// Remarks.
        /// </summary>
        ///
        public string U_Remarks { get { return (string)FieldDictionary["U_Remarks"].Value; } set { FieldDictionary["U_Remarks"].Value = value; } }

        /// <summary>
        /// Best before date.
        /// </summary>
        ///
        public DateTime U_BestBefDate { get { return (DateTime)FieldDictionary["U_BestBefDate"].Value; } set { FieldDictionary["U_BestBefDate"].Value = value; } }

        public string U_Origin { get { return (string)FieldDictionary["U_Origin"].Value; } set { FieldDictionary["U_Origin"].Value = value; } }

        /// <summary>
        /// Reads and writes the current child of the "idtPrpMtx" collection; the as cast gives null
        /// when that child is not an IAdditionalBatchDetailsProperties.
        /// </summary>
        public IAdditionalBatchDetailsProperties Properties { get { return Childs["idtPrpMtx"].CurrentChild as IAdditionalBatchDetailsProperties; } set { Childs["idtPrpMtx"].CurrentChild = value; } }

        public IAdditionalBatchDetailsAttachments Attachments { get { return Childs["attMtx"].CurrentChild as IAdditionalBatchDetailsAttachments; } set { Childs["attMtx"].CurrentChild = value; } }

        public string DS_ItemName { get { return (string)FieldDictionary["DS_ItemName"].Value; } set { FieldDictionary["DS_ItemName"].Value = value; } }

        /// <summary>
        /// Derived on every read and never cached; an empty or null item code returns an empty
        /// string without calling ItemUtils.
        /// </summary>
        public string IDS_ItemName {
            get {
                if (string.IsNullOrEmpty(U_ItemCode)) return string.Empty;
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, U_ItemCode);
            }
        }

        public string DS_MnfDocNum { get { return (string)FieldDictionary["DS_MnfDocNum"].Value; } set { FieldDictionary["DS_MnfDocNum"].Value = value; } }

        public string DS_BaseDocNum { get { return (string)FieldDictionary["DS_BaseDocNum"].Value; } set { FieldDictionary["DS_BaseDocNum"].Value = value; } }

        public string IDS_MnfDocNum { get {
                if (U_MnfDocEntry == 0) return string.Empty;
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OMOR";
                queryManager.SetSimpleResultFields(new string[] { "DocNum" });
                queryManager.SetSimpleWhereFields(new string[] { "DocEntry" });
                // The using block disposes the recordset after DocNum has been read and turned
                // into a string.
                using (CylaLia.Core.DI.Database.CTRecordset output = queryManager.ExecuteSimpleParameters(this.Token, new object[] { U_MnfDocEntry })){
                    return output.Fields.Item("DocNum").Value.ToString();
                }
            } }

        public string IDS_BaseDocNum {
            get {
                if (U_BaseEntry == 0) return string.Empty;
                string docType = string.Empty;
                // The base type is trimmed before matching, so " 18" still selects table OPCH.
                switch (U_BaseType.Trim()) {
                    case "59":
                        docType = "OIGN";
                        break;
                    case "18":
                        docType = "OPCH";
                        break;
                    case "163":
                        docType = "OCPI";
                        break;
                    case "164":
                        docType = "OCPV";
                        break;
                    case "14":
                        docType = "ORIN";
                        break;
                    case "165":
                        docType = "OCSI";
                        break;
                    case "20":
                        docType = "OPDN";
                        break;
                    case "166":
                        docType = "OCSV";
                        break;
                    // An unlisted base type skips the lookup and returns the entry number itself;
                    // for example, type "7" with entry 42 gives "42".
                    default:
                        return U_BaseEntry.ToString();
                }
                CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
                queryManager.SimpleTableName = docType;
                queryManager.SetSimpleResultFields(new string[] { "DocNum" });
                queryManager.SetSimpleWhereFields(new string[] { "DocEntry" });
                using(CylaLia.Core.DI.Database.CTRecordset output = queryManager.ExecuteSimpleParameters(this.Token, new object[] { U_BaseEntry })) {
                    // Index 0 is the only result field set above, DocNum.
                    return output.Fields.Item(0).Value.ToString();
                }
            } }

        public override void BeforeLoadToForm(SAPbouiCOM.Form frm)
        {
            // The base load runs first, so the editability set below overrides whatever it leaves
            // on QCACbx.
            base.BeforeLoadToForm(frm);
            // In view mode the combo box is left exactly as the base load set it.
            if (frm.Mode != BoFormMode.fm_VIEW_MODE) {
                if (this.U_QCStatus == QCStatus.Failed) {
                    Item cbx = frm.Items.Item("QCACbx");
                    cbx.Enabled = true;
                    // Setting the auto-managed editable attribute as well as Enabled keeps the
                    // same state when the form switches modes later.
                    cbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_True);
                }
                else {
                    Item cbx = frm.Items.Item("QCACbx");
                    cbx.Enabled = false;
                    cbx.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_False);
                }
                
            }
        }


    }
}
