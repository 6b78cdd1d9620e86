/*
 * Decides whether the recordset's current row falls outside its validity window, judged against
 * the company date.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Documents.Operation;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.Core.Exceptions;
using CylaLia.ProcessForce.API.Exceptions;

using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.UI;
using CylaLia.Core;
using CylaLia.Core.Connection;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder: ExtendedUDO,IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, CylaLia.ProcessForce.API.Tools.MRP.Obj.IDoc
    {
        /// <summary>
        /// Returns true when either field is not a DateTime, or when the company date lies before
        /// U_ValidFrom or after U_ValidTo. Both ends are inclusive, so a company date equal to a
        /// bound is still valid.
        /// </summary>
        private bool InvalidDate(CylaLia.Core.DI.Database.CTRecordset rs)
        {
            dynamic validFrom = rs.Fields.Item("U_ValidFrom").Value;
            if (validFrom.GetType() != typeof(DateTime))
                return true;
            dynamic validTo = rs.Fields.Item("U_ValidTo").Value;
            if (validTo.GetType() != typeof(DateTime))
                return true;
            // The company date is compared as returned, with no time zone conversion.
            DateTime companyDate = ConnectionHolder.GetCompanyDate(Token);
            // A bound whose OLE Automation value is 0 counts as unset and never makes the row
            // invalid.
            if (validFrom.ToOADate() != 0 && validFrom.CompareTo(companyDate) > 0)
                return true;
            if (validTo.ToOADate() != 0 && companyDate.CompareTo(validTo) > 0)
                return true;
            return false;
        }
    }
}
