/*
 * Wraps ProcessForce document lookups and a configuration read for the Gantt plugin. Manufacturing
 * orders are loaded by DocEntry from a session's company, and routing resource lines are picked
 * from a loaded order by line number. The configured Gantt title field is mapped from its stored
 * code to GanttTitleFieldNameEnum. A missing order, missing configuration or unmapped code raises
 * an exception rather than returning a default.
 */
using System;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Scheduling.Gantt;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.AppEngine.MO360.Plugin.Models.Models.Enums;
using MOR16 = CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrderRoutingOperationResources;

namespace CylaLia.AppEngine.MO360.Plugin.Api.Tools
{
    public class PFTools : IPFTools
    {
        public IManufacturingOrder GetManufacturingOrder(Session session, int DocEntry)
        {
            return GetManufacturingOrder(session.GetCompany<IProcessForceCompany>(), DocEntry);
        }

        public IManufacturingOrder GetManufacturingOrder(IProcessForceCompany pfCompany, int DocEntry)
        {
            IManufacturingOrder mo = pfCompany.CreatePFObject(ObjectTypes.ManufacturingOrder);

            // GetByKey takes the key as a string and returns zero when found; any other code
            // throws with the DocEntry in the message.
            if (mo.GetByKey(DocEntry.ToString()) != 0)
            {
                throw new Exception(string.Format("Manufacturing Order with DocEntry: {0} don't exists",DocEntry));
            }

            return mo;
        }

        public MOR16 GetManufacturingOrderRoutingOperationResourceLine(Session session, int DocEntry, int LineNum)
        {
            var mor = GetManufacturingOrder(session, DocEntry);
            return GetManufacturingOrderRoutingOperationResourceLine(mor, LineNum);
        }

        public MOR16 GetManufacturingOrderRoutingOperationResourceLine(IManufacturingOrder manufacturingOrder, int LineNum)
        {
            // Returns the first line with the matching U_LineNum, or null when none matches.
            return manufacturingOrder.RoutingOperationResources.Where(rl => rl.U_LineNum == LineNum).FirstOrDefault();
        }


        public GanttTitleFieldNameEnum GetDisplayOnGanttChartField(string token)
        {
            var cfg = Queries.Query.Queries.GetGanttTileField(token);

            // Only the first configuration row is read, and an empty result throws.
            if(cfg.EoF) throw new Exception("Configuration not found");

            string name = cfg.Fields.Item("U_GantResXFld").Value;
            // Matching is exact and case-sensitive: a stored "DocNum" yields
            // GanttTitleFieldNameEnum.DocNum, while "docnum" falls through to the exception below.
            switch (name)
            {
                case "Rel":
                    return GanttTitleFieldNameEnum.ReleasedMOCode;
                case "Remarks":
                    return GanttTitleFieldNameEnum.Remarks;
                case "DocNum":
                    return GanttTitleFieldNameEnum.DocNum;
                case "ItemCode":
                    return GanttTitleFieldNameEnum.ItemCode;
                case "PlanedQty":
                    return GanttTitleFieldNameEnum.PlanedQty;
                case "ActualQty":
                    return GanttTitleFieldNameEnum.ActualQty;
                case "ReqDate":
                    return GanttTitleFieldNameEnum.ReqDate;
                case "Priority":
                    return GanttTitleFieldNameEnum.Priority;
            }

            throw new Exception($"Field {name} no implemented.");
        }
    }
}
