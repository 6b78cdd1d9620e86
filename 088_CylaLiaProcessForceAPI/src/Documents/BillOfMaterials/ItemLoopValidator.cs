/*
 * Checks that a bill of materials' header item does not appear among its component lines, or among
 * the lines of any existing child bill of materials at any depth. Validate walks the lines through
 * the Items cursor. For each line it asks GetBillOfMaterials whether a bill exists for that item
 * and revision, and if so loads it through the factory and recurses with the same header item. A
 * false result means the header item was found somewhere below itself. Missing codes, failed loads
 * and failed queries throw instead.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    [Log]
    internal class ItemLoopValidator
    {
        /// <summary>
        /// Moves the current line of udo.Items as it goes, so the caller's document is left on the
        /// last line visited. Example: header A has a line for B rev 01, and the bill for B rev 01
        /// lists A, so the nested call returns false and this call returns false too.
        /// </summary>
        public static bool Validate(string Token, IBillOfMaterial udo, string headerItem)
        {
            if(string.IsNullOrEmpty(headerItem))
            {
                throw new Exception("Header item code must be defined.");
            }

            for (var i = 0; i < udo.Items.Count; i++)
            {
                udo.Items.SetCurrentLine(i);
                // Lines without an item code are skipped, so an empty or code-less document
                // passes.
                if (!string.IsNullOrEmpty(udo.Items.U_ItemCode))
                {
                    // This is an ordinal, case-sensitive match against the original header, which
                    // is passed unchanged to every level.
                    if (headerItem == udo.Items.U_ItemCode)
                    {
                        //Infinite loop was detected.
                        return false;
                    }

                    // A line that has an item code but an empty revision throws here rather than
                    // being skipped.
                    if (GetBillOfMaterials(Token, udo.Items.U_ItemCode, udo.Items.U_Revision))
                    {
                        IBillOfMaterial subudo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.BillOfMaterial);
                        // A zero return is read as success; any other value throws below.
                        if (subudo.GetByItemCodeAndRevision(udo.Items.U_ItemCode, udo.Items.U_Revision) == 0)
                        {
                            if (!Validate(Token, subudo, headerItem))
                            {
                                //If Bill of Materials for child already exists
                                //Infinite loop was detected.
                                return false;
                            }
                        }
                        else
                        {
                            throw new Exception(string.Format("Bill of Materials data for {0} item and {1} revision could not be retrieved.",
                                udo.Items.U_ItemCode, udo.Items.U_Revision));
                        }
                    }
                }
            }

            return true;
        }

        private static bool GetBillOfMaterials(string Token, string itemCode, string revision)
        {
            if (string.IsNullOrEmpty(itemCode))
            {
                throw new Exception("Item code is not defined.");
            }
            if (string.IsNullOrEmpty(revision))
            {
                throw new Exception("Revision code is not defined.");
            }

            try
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OBOM";
                qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });

                // Parameters bind in the order of the where fields: item code, then revision. The
                // recordset is disposed once it has been counted.
                using (var recordset = qm.ExecuteSimpleParameters(Token, new object[] { itemCode, revision }))
                {
                    if (recordset.RecordCount == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Query failures are wrapped with the item, the revision and the inner exception.
                // The empty-argument checks above sit outside the try, so they throw unwrapped.
                throw new Exception(string.Format("Bill of Materials existence checking for {0} item and {1} revision has failed: {2}", itemCode,
                    revision, ex.Message), ex);
            }
        }
    }
}
