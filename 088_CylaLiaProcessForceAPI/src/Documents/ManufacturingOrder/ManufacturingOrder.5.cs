using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database.Factory;  
using CylaLia.Core.DI.Database;
using CylaLia.Core.Locking;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Documents.Operation;
using CylaLia.ProcessForce.API.Items;
using CylaLia.Core.SQLQueryTools;
using CylaLia.Core.Models;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Data;
using static CylaLia.ProcessForce.API.Data.CommonData;
using static CylaLia.ProcessForce.API.Data.SAPTables;
using CylaLia.Core.Extensions;
using CylaLia.ProcessForce.API.Utils;
using CylaLia.Core.Helpers;
using CylaLia.ProcessForce.API.BigData;
using IDino = CylaLia.ProcessForce.API.DINO;
using CylaLia.Core.Collections;
using CylaLia.ProcessForce.API.Import.Starter;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Warehouse;
using CylaLia.Core.Locking.Utils;
using CylaLia.Core.DI.Database.Utils;
using CylaLia.Core.DI.Database.TransactionManagement;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Transactions;
using CylaLia.ProcessForce.API.Exceptions;
using PF = CylaLia.ProcessForce.API.Config.Fields;
using CylaLia.Core.OrderGenerator;
using CylaLia.Core.DI.Database.Utils.OrderGenerator;
using CylaLia.ProcessForce.API.Tools.MassOperations;
using CylaLia.ProcessForce.API.Users;
using CylaLia.Core.DI.Database.Queries;
using CylaLia.ProcessForce.API.Payroll;

using SWFP = CylaLia.ProcessForce.API.SQLWrapper.ForPostgreSQL;
using SWFH = CylaLia.ProcessForce.API.SQLWrapper.ForHANA;
using SWFS = CylaLia.ProcessForce.API.SQLWrapper.ForMSSQL;
using CylaLia.ProcessForce.Scheduling.Tools;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Exceptions.Warehouse;
using CylaLia.ProcessForce.API.System;
using IPT = CylaLia.ProcessForce.API.Categories.PlanningTasks;
using CylaLia.ProcessForce.API.Categories.PlanningTasks;
using CylaLia.Core.UI;
using CylaLia.ProcessForce.API.Import.XML;
using CylaLia.ProcessForce.API.Import.XML.ManufacturingOrder;
using CylaLia.Core.DI.Database.Helpers;
using CylaLia.ProcessForce.API.Utils.XML;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Tools.CryptoHelpers;
using RawSQL = CylaLia.ProcessForce.API.SQL.RawSQL;
using static CylaLia.ProcessForce.API.Import.Starter.ImportManager;
using CylaLia.ProcessForce.API.System.Cache.Handlers;
using CylaLia.ProcessForce.API.Categories.Planning;
using CylaLia.ProcessForce.API.Documents.Operation.Inventory;
using CylaLia.ProcessForce.API.Documents.PickListHeader;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Items.BOMs;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Tools.MassOperations.SourceTables;
    using Attributes;
    using Config;
    using static SWFH.Common.ManufacturingOrder;

    internal partial class ManufacturingOrder: ExtendedUDO,IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, CylaLia.ProcessForce.API.Tools.MRP.Obj.IDoc
    {
        /// <summary>
        /// Returns true when the validity window cannot be used: a bound that is not a DateTime, a
        /// start after the company date, or an end before it.
        /// </summary>
        private bool InvalidDate(CylaLia.Core.DI.Database.CTRecordset rs)
        {
            dynamic validFrom = rs.Fields.Item("U_ValidFrom").Value;
            // Type checks come first because the later ToOADate and CompareTo calls are bound at
            // run time and need a DateTime.
            if (validFrom.GetType() != typeof(DateTime))
                return true;
            dynamic validTo = rs.Fields.Item("U_ValidTo").Value;
            if (validTo.GetType() != typeof(DateTime))
                return true;
            // ToLocalTime treats a value of Unspecified kind as UTC, so the company date is
            // shifted before it is compared.
            DateTime companyDate = ConnectionHolder.GetCompanyDate(Token).ToLocalTime();
            // An OLE Automation date of 0 marks an empty bound, so that bound is not checked.
            // Comparisons include the time of day, and a start equal to the company date passes.
            if (validFrom.ToOADate() != 0 && validFrom.CompareTo(companyDate) > 0)
                return true;
            // The end bound is inclusive: an end equal to the company date passes, and one earlier
            // by any amount fails.
            if (validTo.ToOADate() != 0 && companyDate.CompareTo(validTo) > 0)
                return true;
            return false;
        }
    }
}
