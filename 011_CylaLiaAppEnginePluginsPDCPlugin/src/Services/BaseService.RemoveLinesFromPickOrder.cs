using System;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Setup;
using CylaLia.Core.DI.Setup.UDO;
using CylaLia.Core.DI.Setup.UDO.Model;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Actions.CreatePickOrderForProductionIssue;
using CylaLia.ProcessForce.API.Actions.CreatePickReceiptForProductionReceipt;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Documents.PickReceipt;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;
using SAPbobsCOM;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Utils;
using System.Data.SqlClient;
using CylaLia.Core.DI;


namespace CylaLia.AppEngine.Plugins.PDCPlugin.Services
{
    public partial class BaseService : IBaseService
    {
        /// <summary>
        /// Remove lines from pick order line
        /// </summary>
        /// <param name="tuple">Pick order key, picked line number and required line number</param>
        /// <param name="company">Company used to load the pick order</param>
        /// <returns></returns>
        public Tuple<int, int, int> RemoveLinesFromPickOrder(Tuple<int, int, int> tuple, IProcessForceCompany company)
        {
            var pickOrderId = tuple.Item1;
            var pickOrderLine = tuple.Item2;
            var reqLineNum = tuple.Item3;

            double pickQty = 0;

            IPickOrder ps_po = company.CreatePFObject(ObjectTypes. PickOrder );
            ps_po.GetByKey(pickOrderId.ToString());

            // Index of the picked line found, or -1 when no picked line has that number; pickQty
            // then stays 0.
            int index = -1;
            // Only the first picked line whose U_LineNum matches is taken, because the loop breaks
            // there.
            for (int i = 0; i < ps_po.PickedItems.Count; i++)
            {
                ps_po.PickedItems.SetCurrentLine(i);
                if (ps_po.PickedItems.U_LineNum == pickOrderLine)
                {
                    pickQty = ps_po.PickedItems.U_Quantity;
                    index = i;
                    break;
                }
            }

            // Unlike the picked-item loop this one never breaks, so every matching bin allocation
            // is deleted; it runs backwards so a deletion never shifts a row still to be checked.
            for (int i = ps_po.BinAllocations.Count - 1; i >= 0; i--)
            {
                ps_po.BinAllocations.SetCurrentLine(i);
                if (ps_po.BinAllocations.U_SnAndBnLine == pickOrderLine)
                {
                    ps_po.BinAllocations.DelRowAtPos(i);
                }
            }


            // The picked line is found before any row is deleted, so a deletion never shifts the
            // position of a row that is still to be found.
            if (index >= 0)
            {
                ps_po.PickedItems.DelRowAtPos(index);
            }

            // The required line is matched by the separate required line number, not by the picked
            // line number.
            var udoRequiredItem = ps_po.RequiredItems.FirstOrDefault(p => p.U_LineNum == reqLineNum);
            if (udoRequiredItem != null)
            {
                // The picked quantity is clamped at zero. For example, 5 picked minus 3 removed
                // leaves 2, but 2 picked minus 3 removed leaves 0.
                if (udoRequiredItem.U_PickedQty > pickQty)
                {
                    udoRequiredItem.U_PickedQty -= pickQty;
                }
                else
                {
                    udoRequiredItem.U_PickedQty = 0;
                }
            }

            // Nothing is saved until Update succeeds, and a failure surfaces as one exception that
            // keeps the original as its inner exception.
            try
            {
                var result = ps_po.Update();
                if (result != 0)
                {
                    // A non-zero result means the update failed; the null check keeps the message
                    // from being null.
                    throw new Exception(ps_po.ErrorDescription ?? "");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Cannot Update Pick Order: \n" + ex.Message, ex);
            }

            // The input tuple is returned unchanged, whether or not any line was found.
            return tuple;
        }
    }
}
