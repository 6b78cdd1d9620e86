/*
 * Partial Resource class members for post-delete cleanup, validation checks, lookup by resource
 * code, code generation, form item toggling and costing sync after bulk work. After a successful
 * delete, AfterDelete synchronizes and then removes the resource calendar matching U_RscCode,
 * turning any failure into a UDOException. GetByRscCode maps a resource code to a record key and
 * loads it through GetByKey.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Bulk;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data.Common;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal partial class Resource : UDOBean, IResource
    {
        [Log]
        public override void AfterDelete(bool success)
        {
            // A failed delete skips all cleanup, so the calendar is left untouched.
            if (success)
            {
                Synchronize();
                if (!String.IsNullOrEmpty(U_RscCode))
                {
                    IResourceCalendar calendar = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCalendar);
                    if (calendar.GetByResourceCode(U_RscCode))
                    {
                        try
                        {
                            // A non-zero result throws here, but the catch below wraps it again,
                            // so the caller gets the exception message instead.
                            if (calendar.Delete() != 0)
                            {
                                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarCouldNotBeDeletedError"),"CT_PF_Resource");
                            }
                        }
                        catch (Exception exc)
                        {

                            throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarCouldNotBeDeletedException", exc.Message), "CT_PF_Resource");
                        }
                    }
                }
            }
        }

        private void ValidateWarehouses()
        {
            // Throws only when all three hold: a receipt warehouse is set, it is bin-enabled, and
            // no bin is chosen (U_RBinAbs is 0).
            if (!string.IsNullOrEmpty(U_RWhsCode) && CylaLia.Core.DI.Tools.ItemUtils.CkeckBinEbabledWarehouse(Token, U_RWhsCode) && U_RBinAbs == 0)
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceReceiptBinNotFilled"));
        }

        private void ValidateCyclesHasPositiveNumber()
        {
            if (U_HasCycles == YesNoType.Yes)
            {
                // For example, a U_CycleCap of 0 gives sign 0 and -3 gives -1, so both throw,
                // while 2.5 gives 1 and passes.
                int sign = Math.Sign(U_CycleCap);

                if (sign == -1 || sign == 0)
                    throw new OperationResourceInvalidCycleValueException(Translation.GetTranslatedMessage("CT_PF_CYCLE_HAS_NEGATIVE_NUMBER_OR_IS_ZERO_HEADER"));
            }
        }


        /// <summary>
        ///  Returns
        ///  0 - Success
        ///  sth else
        /// </summary>
        [Log]
        public int GetByRscCode(string RscCode)
        {
            try
            {
                QueryManager qm = new QueryManager
                {
                    SimpleTableName = "@CT_PF_ORSC"
                };
                qm.SetSimpleResultFields(new[] { "Code" });
                qm.SetSimpleWhereFields(new[] { "U_RscCode" });
                // The resource code is passed as a query parameter, not joined into the SQL text.
                using (var rc = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    // Returns -1 both when no row matches and when any exception occurs, so the
                    // caller cannot tell them apart.
                    if (rc.RecordCount == 0) return -1;
                    // The first result field is the Code column; it is trimmed before being used
                    // as the key.
                    return GetByKey(rc.Fields.Item(0).Value.Trim());
                }
            }
            catch
            {
                return -1;
            }
        }


        private string GenerateCode()
        {
            return codeGenerator.GenerateCode(Token, TableName);
        }

        [Log]
        public void TurnItemOnOff(string itemUID, ref Form oForm, bool enable, bool visible)
        {
            var item = oForm.Items.Item(itemUID);
            item.Enabled = enable;
            item.Visible = visible;
        }

        private void SynchronizeCostingAfterBulk(CylaLia.ProcessForce.API.Core.IUDOBean bean, IEnumerable<BulkEntity> beans, DbConnection dbconnecton, bool sucess)
        {
            // Costing is synchronized only when the bulk operation succeeded.
            if (sucess)
            {
                CostingSynchronize();
            }
            
        }
    }
}
