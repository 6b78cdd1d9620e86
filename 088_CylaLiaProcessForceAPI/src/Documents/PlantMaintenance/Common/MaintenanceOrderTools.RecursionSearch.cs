/*
 * Detects cycles among maintenance order templates, where a template or an order has route lines
 * that name further templates. Both FindRecursion overloads walk these links depth-first. Each
 * node is added as a TemplateInfo (name, id, parent id, level) to the moTemplates list the caller
 * passes by ref, so ids are positions in that list. A cycle is reported when ExistsTemplateInPath
 * matches an entry, and GetTemplatePath then fills pathInfo. FindNotClosedMaintenanceOrders loads
 * rows from a stored query into the same TemplateInfo shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.PlantMaintenance;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Returns true as soon as a cycle is found at or below this template, and only then sets
        /// pathInfo. The caller's moTemplates keeps every node visited, including nodes from
        /// earlier branches that ended without a cycle.
        /// </summary>
        internal static bool FindRecursion(String token, IMaintenanceOrderTemplate maintenanceOrderTemplate,
         ref List<TemplateInfo> moTemplates, out List<string> pathInfo, int parentId = 0, int level = 1)
        {
            bool findCycle = false;
            pathInfo = null;
            int ParentId= -1;
            // The node's id is the list count before it is added, and ParentId keeps that id for
            // the routes below. For example, a root added to an empty list gets id 0, so its
            // routes get parent 0 and level 2.
            TemplateInfo templateInfo = new TemplateInfo(maintenanceOrderTemplate.Code, ParentId = moTemplates.Count, parentId, level);
            // The check must come before the add, or the node would match itself.
            if (!ExistsTemplateInPath(templateInfo,moTemplates))
            {
                moTemplates.Add(templateInfo);
            }
            else
            {
                pathInfo = GetTemplatePath(templateInfo,moTemplates);
                return true;
            }

            // Raised once here, so every route of this template sits one level deeper.
            level++;
            foreach (IRouteTemplate rTemplate in maintenanceOrderTemplate.RouteTemplates)
            {
                templateInfo = new TemplateInfo(rTemplate.U_TemplateCode, moTemplates.Count, ParentId, level);
                // Route lines with a blank template code are skipped and add nothing.
                if (!string.IsNullOrWhiteSpace(templateInfo.TemplateName))
                {
                    IMaintenanceOrderTemplate subTemplate = UdoFactoryClass
                        .CreateDocument(token, ObjectTypes.MaintenanceOrderTemplate);
                    // When GetByKey returns 0, the search descends into the loaded template. The
                    // recursive call adds its own entry, so the templateInfo built above is not
                    // added in that case.
                    if (subTemplate.GetByKey(templateInfo.TemplateName) == 0)
                    {
                        // If the child finds no cycle, the loop moves on to the next route. A
                        // cycle stops the loop and passes true upward, with the pathInfo the child
                        // set.
                        if (!FindRecursion(token, subTemplate, ref moTemplates, out pathInfo, ParentId, level))
                        {
                            continue;
                        }

                        findCycle = true;
                        break;
                    }
                    else if (!ExistsTemplateInPath(templateInfo, moTemplates))
                    {
                        // The route code is still recorded under this template as a leaf, without
                        // loading it further.
                        moTemplates.Add(templateInfo);
                    }
                    else
                    {
                        pathInfo = GetTemplatePath(templateInfo, moTemplates);
                        findCycle = true;
                        break;
                    }
                }
            }

            return findCycle;
        }

        /// <summary>
        /// Same walk, but the root is the order's U_TemplateMO and the children come from its route
        /// lines' U_Code. Here parentId defaults to -1, while the template overload defaults to 0.
        /// </summary>
        internal static bool FindRecursion(String token, IMaintenanceOrder maintenanceOrder,
            ref List<TemplateInfo> moTemplates, out List<string> pathInfo, int parentId = -1, int level = 1)
        {
            bool findCycle = false;
            pathInfo = null;
            int ParentId = -1;
            TemplateInfo templateInfo = new TemplateInfo(maintenanceOrder.U_TemplateMO, ParentId = moTemplates.Count, parentId, level);
            if (!ExistsTemplateInPath(templateInfo, moTemplates))
            {
                moTemplates.Add(templateInfo);
            }
            else
            {
                pathInfo = GetTemplatePath(templateInfo, moTemplates);
                return true;
            }


            level++;
            foreach (IRouteMaintenanceOrder mRoute in maintenanceOrder.RouteMaintenanceOrders)
            {
                templateInfo = new TemplateInfo(mRoute.U_Code, moTemplates.Count, ParentId, level );
                if (!string.IsNullOrWhiteSpace(templateInfo.TemplateName))
                {
                    IMaintenanceOrderTemplate subTemplate =
                        UdoFactoryClass.CreateDocument(token, ObjectTypes.MaintenanceOrderTemplate);
                    if (subTemplate.GetByKey(templateInfo.TemplateName) == 0)
                    {
                        if (!FindRecursion(token, subTemplate, ref moTemplates, out pathInfo, ParentId,level))
                        {
                            continue;
                        }

                        findCycle = true;
                        break;
                    }
                    else if (!ExistsTemplateInPath(templateInfo, moTemplates))
                    {
                        moTemplates.Add(templateInfo);
                    }
                    else
                    {
                        pathInfo = GetTemplatePath(templateInfo, moTemplates);
                        findCycle = true;
                        break;
                    }
                }
            }

            return findCycle;
        }


        /// <summary>
        /// Runs the PlantMaintenanceGetNotClosedChildMOs query for docEntry and returns an empty
        /// list when it yields no rows.
        /// </summary>
        internal static List<TemplateInfo> FindNotClosedMaintenanceOrders(String token, int docEntry)
        {
            List<TemplateInfo> notClosedMOs = new List<TemplateInfo>();
            QueryManager queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("PlantMaintenanceGetNotClosedChildMOs")
            };
            queryManager.AddParameter("DocEntry", docEntry);
            using (CTRecordset recordset = queryManager.Execute(token))
            {
                int recordsCount = recordset.RecordCount;
                if (recordsCount == 0)
                {
                    return notClosedMOs;
                }
                for (int i = 0; i < recordsCount; i++)
                {
                    // DocNum becomes the name, DocEntry the id, the DocEntry-1 column the parent
                    // id, and Level the level.
                    notClosedMOs.Add(new TemplateInfo(recordset.Fields.Item("DocNum").Value.ToString(),
                        recordset.Fields.Item("DocEntry").Value, recordset.Fields.Item("DocEntry-1").Value,recordset.Fields.Item("Level").Value));
                    recordset.MoveNext();
                }
            }

            return notClosedMOs;
        }
    }
}
