/*
 * Fills the display-only data of a bill of material and its lines: item names, units of measure,
 * item types, revision names, substitute flags and joined OcrCode values. FillAllUDSForBOM
 * collects the item codes of the header and its four line collections and loads their details in
 * one query. It stores each row as a six-string tuple of code, name, UoM, type, revision and
 * revision name, then copies the matching values onto each line. GetRevisions reads a list in that
 * same tuple layout to fill a combo box. The DS_ properties run their lookup on every read and
 * keep no cached value.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        /// <summary>
        /// Adds one combo entry for each tuple whose first element equals ItemCode, using the fifth
        /// element (revision) as the value and the sixth (revision name) as the description; if no
        /// tuple matches, nothing is added.
        /// </summary>
        protected void GetRevisions(string ItemCode, SAPbouiCOM.ValidValues comboBox, List<Tuple<string, string, string, string, string, string>> data)
        {
            var dp = data.Where(p => p.Item1 == ItemCode).Select(p => new { Code = p.Item5, Name = p.Item6 });
            foreach (var item in dp)
            {
                comboBox.Add(item.Code, item.Name);
            }
        }

        private List<Tuple<string, string, string, string, string, string>> FillAllUDSForBOM(BillOfMaterial bom)
        {
            List<Tuple<string, string, string, string, string, string>> olist = new List<Tuple<string, string, string, string, string, string>>();

            // Union drops repeated codes, so each code is sent to the query only once even when it
            // appears in several collections or on the header; the lookups below still match on
            // both code and revision.
            using (var rs = CylaLia.Core.DI.Queries.Query.Queries.GetItemsInformations(Token, bom.Items.Select(p => p.U_ItemCode).Union(bom.CoProducts.Select(p => p.U_ItemCode)).Union(bom.Scraps.Select(p => p.U_ItemCode)).Union(bom.Phantoms.Select(p => p.U_ItemCode)).Union(new string[] { bom.U_ItemCode })))
            {
                // The field objects are taken once by position and read again after every
                // MoveNext, so the query's columns must come in the order the tuple expects.
                var fields = rs.Fields;
                var itemCode = fields.Item(0);
                var itemName = fields.Item(1);
                var itemUOM = fields.Item(2);
                var itemType = fields.Item(3);
                var itemRevision = fields.Item(4);
                var itemRevisionName = fields.Item(5);

                for (int i = 0; i < rs.RecordCount; i++)
                {

                    Tuple<string, string, string, string, string, string> tuple = new Tuple<string, string, string, string, string, string>
                        ((string)itemCode.Value,
                        (string)itemName.Value,
                        (string)itemUOM.Value,
                        (string)itemType.Value,
                        (string)itemRevision.Value,
                        (string)itemRevisionName.Value);

                    olist.Add(tuple);
                    rs.MoveNext();
                }
            }
            // This uses this object's own U_ItemCode and U_Revision, not those of the bom
            // argument.
            IsMrpDefault = GetMrpDefaultState(Token, U_ItemCode, U_Revision);

            // The header unit is set only when both code and revision match; otherwise bom.ItemUOM
            // keeps its previous value.
            Tuple<string, string, string, string, string, string> mainItem = olist.FirstOrDefault(p => p.Item1 == bom.U_ItemCode && p.Item5 == bom.U_Revision);

            if (mainItem != null)
            {
                bom.ItemUOM = mainItem.Item3;
            }
            List<Tuple<string, string>> substitutes = new List<Tuple<string, string>>();
            QueryManager qm = new QueryManager();
            // Doubles any single quotes in the code so it stays inside the string literal; a null
            // Code is queried as an empty string.
            qm.CommandText = string.Format("SELECT \"U_ItemCodeIT\", \"U_RevisionIT\" FROM \"CT_PF_BomSubstituteIndicator\" WHERE \"BomCode\" = '{0}'", (bom.Code ?? string.Empty).Replace("'", "''"));
            using (CTRecordset recordset = qm.Execute(Token))
            {
                for (int i = 0; i < recordset.RecordCount; i++)
                {
                    substitutes.Add(new Tuple<string, string>(recordset.Fields.Item("U_ItemCodeIT").Value, recordset.Fields.Item("U_RevisionIT").Value));
                    recordset.MoveNext();
                }
            }
            foreach (var item in bom.Items)
            {
                BillOfMaterialItems cItem = (BillOfMaterialItems)item;
                Tuple<string, string, string, string, string, string> tuple = olist.FirstOrDefault(p => p.Item1 == cItem.U_ItemCode && p.Item5 == cItem.U_Revision);
                if (tuple != null)
                {
                    cItem.ItemName = tuple.Item2;
                    cItem.ItemUOM = tuple.Item3;
                    cItem.ItemType = tuple.Item4;
                    cItem.RevisionName = tuple.Item6;

                    // Substitutes match case-insensitively, while the tuple lookup above uses
                    // exact equality; this check is reached only for lines whose details were
                    // found, so an unmatched line keeps its current HasSubstitute.
                    if (substitutes.Any(p => p.Item1.Equals(cItem.U_ItemCode, StringComparison.InvariantCultureIgnoreCase) & p.Item2.Equals(cItem.U_Revision, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        cItem.HasSubstitute = "Y";
                    }

                }

                // Runs for every item line, whether or not a tuple matched.
                cItem.OcrCodes = cItem.GetOcrCodes();
            }

            foreach (var item in bom.Scraps)
            {
                BillOfMaterialScraps cItem = (BillOfMaterialScraps)item;
                Tuple<string, string, string, string, string, string> tuple = olist.FirstOrDefault(p => p.Item1 == cItem.U_ItemCode && p.Item5 == cItem.U_Revision);
                if (tuple != null)
                {
                    cItem.ItemName = tuple.Item2;
                    cItem.ItemUOM = tuple.Item3;
                    cItem.RevisionName = tuple.Item6;
                }
                cItem.OcrCodes = cItem.GetOcrCodes();
            }

            foreach (var item in bom.CoProducts)
            {
                BillOfMaterialCoProducts cItem = (BillOfMaterialCoProducts)item;
                Tuple<string, string, string, string, string, string> tuple = olist.FirstOrDefault(p => p.Item1 == cItem.U_ItemCode && p.Item5 == cItem.U_Revision);
                if (tuple != null)
                {
                    cItem.ItemName = tuple.Item2;
                    cItem.ItemUOM = tuple.Item3;
                    cItem.RevisionName = tuple.Item6;
                }
                cItem.OcrCodes = cItem.GetOcrCodes();
            }

            foreach (var item in bom.Phantoms)
            {
                BillOfMaterialPhantoms cItem = (BillOfMaterialPhantoms)item;
                // Phantoms match on item code alone and take the first row for that code, whatever
                // its revision; phantom lines get no OcrCodes.
                Tuple<string, string, string, string, string, string> tuple = olist.FirstOrDefault(p => p.Item1 == cItem.U_ItemCode);
                if (tuple != null)
                {
                    cItem.ItemName = tuple.Item2;
                    cItem.ItemUOM = tuple.Item3;
                    cItem.RevisionName = tuple.Item6;
                }
            }
            // The list holds one tuple for each row the item query returned.
            return olist;
        }

        public string DS_UoM
        {
            get
            {
                // Queried again on every read.
                return CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, U_ItemCode);
            }
        }
        public string OcrCodes
        {
            get
            {
                return FieldDictionary["OcrCodes"].Value;
            }
            set
            {
                FieldDictionary["OcrCodes"].Value = value;
            }
        }

        /// <summary>
        /// Joins the non-empty values of U_OcrCode through U_OcrCode5 with "; " and skips empty
        /// ones without leaving extra separators. For example, "A", "", "C", "", "" gives "A; C",
        /// and all empty gives an empty string.
        /// </summary>
        internal string GetOcrCodes()
        {

            string ret;
            if (!string.IsNullOrEmpty(U_OcrCode))
            {
                ret = U_OcrCode;
            }
            else
            {
                ret = string.Empty;
            }
            if (!string.IsNullOrEmpty(U_OcrCode2))
            {
                if (!string.IsNullOrEmpty(ret))
                {
                    ret += ("; " + U_OcrCode2);
                }
                else
                {
                    ret = U_OcrCode2;
                }
            }
            if (!string.IsNullOrEmpty(U_OcrCode3))
            {
                if (!string.IsNullOrEmpty(ret))
                {
                    ret += ("; " + U_OcrCode3);
                }
                else
                {
                    ret = U_OcrCode3;
                }
            }
            if (!string.IsNullOrEmpty(U_OcrCode4))
            {
                if (!string.IsNullOrEmpty(ret))
                {
                    ret += ("; " + U_OcrCode4);
                }
                else
                {
                    ret = U_OcrCode4;
                }
            }
            if (!string.IsNullOrEmpty(U_OcrCode5))
            {
                if (!string.IsNullOrEmpty(ret))
                {
                    ret += ("; " + U_OcrCode5);
                }
                else
                {
                    ret = U_OcrCode5;
                }
            }
            return ret;
        }



        public string DS_ItemName
        {
            get
            {
                // Goes through the static GetItemName, which returns an empty string without
                // querying when the code is empty.
                return GetItemName(Token, U_ItemCode);
            }
        }
        public string DS_RevisionName
        {
            get
            {
                // Looked up on every read, by both item code and revision.
                return ItemUtils.ItemDetails.GetRevisionName(Token, U_ItemCode, U_Revision);
            }
        }

        public static string GetItemName(string Token, string itemCode)
        {
            // Null and empty codes both return an empty string here, so the lookup below only ever
            // receives a non-empty code.
            if (string.IsNullOrEmpty(itemCode)) return "";

            return CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, itemCode);
        }
    }
}
