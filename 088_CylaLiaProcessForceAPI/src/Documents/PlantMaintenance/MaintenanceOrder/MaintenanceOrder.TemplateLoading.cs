/*
 * Copies a maintenance order template, chosen by U_TemplateMO, into this order: its header values
 * and every kind of child row, replacing whatever child rows the order already had. LoadTemplateMO
 * loads the template through UdoFactoryClass and stops early if there is no key or the load fails.
 * Otherwise it clears the ten child tables, writes the header and then rebuilds the rows table by
 * table. Dictionaries map template line numbers to the line numbers given to the copies, so
 * checklists, route tasks, route checklists, route materials and route tools point at the new
 * parent rows. DeleteChecklistFromUdo removes the checklist rows tied to one task line.
 */
using System;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    internal partial class MaintenanceOrder : UDOBean, IMaintenanceOrder
    {
        /// <summary>
        /// Rebuilds this order from its template; if U_TemplateMO is empty or the template cannot
        /// be read, the order is left as it was. Tables are filled in a fixed order because each
        /// dependent table needs a line-number map built by the loop before it.
        /// </summary>
        private void LoadTemplateMO()
        {
            // An empty template key means there is nothing to copy, so the existing header and
            // rows are kept untouched.
            if (string.IsNullOrEmpty(U_TemplateMO))
            {
                return;
            }

            // The template is a separate document object created with the same Token, so loading
            // it does not disturb the state of this order.
            MaintenanceOrderTemplate.IMaintenanceOrderTemplate templateMO = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrderTemplate);
            // Any non-zero result from GetByKey, or a loaded record with an empty Code, ends the
            // method before the child tables are cleared, so a bad key never wipes the current
            // rows.
            if (templateMO.GetByKey(U_TemplateMO) != 0 ||
                string.IsNullOrEmpty(templateMO.Code))
            {
                return;
            }

            //czyszczenie tabel dzieci przed przepisaniem
            for (int i = Tasks.Count - 1; i >= 0; i--)
                Tasks.DelRowAtPos(i);

            // Each table is emptied from the last index down to 0. Deleting by position from the
            // front would shift later rows down and skip every second one; going backwards keeps
            // every index still to be visited valid.
            for (int i = Checklists.Count - 1; i >= 0; i--)
                Checklists.DelRowAtPos(i);

            for (int i = Materials.Count - 1; i >= 0; i--)
                Materials.DelRowAtPos(i);

            for (int i = Tools.Count - 1; i >= 0; i--)
                Tools.DelRowAtPos(i);

            for (int i = Attachments.Count - 1; i >= 0; i--)
                Attachments.DelRowAtPos(i);

            // The route tables are cleared as well, because the route rows below are rebuilt from
            // the template and their line-number links would not match old rows.
            for (int i = RouteMaintenanceOrders.Count - 1; i >= 0; i--)
                RouteMaintenanceOrders.DelRowAtPos(i);

            for (int i = RouteTasks.Count - 1; i >= 0; i--)
                RouteTasks.DelRowAtPos(i);

            for (int i = RouteChecklists.Count - 1; i >= 0; i--)
                RouteChecklists.DelRowAtPos(i);

            for (int i = RouteMaterials.Count - 1; i >= 0; i--)
                RouteMaterials.DelRowAtPos(i);

            for (int i = RouteTools.Count - 1; i >= 0; i--)
                RouteTools.DelRowAtPos(i);


            //wpisywanie tabeli naglowkowej
            FieldDictionary[nameof(U_MICode)].SetValueWithoutValidation(templateMO.U_MICode);
            // Header values are written through the field dictionary with
            // SetValueWithoutValidation, so no per-field validation runs while the copy is in a
            // half-built state.
            FieldDictionary[nameof(U_MIName)].SetValueWithoutValidation(templateMO.U_MIName);
            FieldDictionary[nameof(U_ProblemCode)].SetValueWithoutValidation(templateMO.U_ProblemCode);
            FieldDictionary[nameof(U_MIClassCode)].SetValueWithoutValidation(templateMO.U_MIClassCode);
            FieldDictionary[nameof(U_MICategoryCode)].SetValueWithoutValidation(templateMO.U_MICategoryCode);
            FieldDictionary[nameof(U_MIExclude)].SetValueWithoutValidation(templateMO.U_MIExclude);
            FieldDictionary[nameof(U_MODependent)].SetValueWithoutValidation(templateMO.U_MODependent);
            FieldDictionary[nameof(U_JobScope)].SetValueWithoutValidation(templateMO.U_JobScope);
            FieldDictionary[nameof(U_MOClassCode)].SetValueWithoutValidation(templateMO.U_MOClassCode);
            FieldDictionary[nameof(U_MOCategoryCode)].SetValueWithoutValidation(templateMO.U_MOCategoryCode);
            FieldDictionary[nameof(U_MOType)].SetValueWithoutValidation(templateMO.U_MOType);
            // Duration and hours per day are set through their properties, not through the field
            // dictionary like the fields around them.
            U_Duration = templateMO.U_Duration;
            U_HoursPerDay = templateMO.U_HoursPerDay;

            // An empty template priority falls back to "L", so the order never gets a blank
            // U_MOPriority from this path. An empty U_MOStatus is copied as is.
            FieldDictionary[nameof(U_MOPriority)].SetValueWithoutValidation(string.IsNullOrEmpty(templateMO.U_MOPriority) ? "L" : templateMO.U_MOPriority);
            FieldDictionary[nameof(U_MOStatus)].SetValueWithoutValidation(templateMO.U_MOStatus);

            //wpisywanie tabeli Tasks

            var originalTaskLineNo = new System.Collections.Generic.Dictionary<int, int>();

            // Template tasks with a blank task code are skipped. OrderBy is stable, so tasks with
            // equal U_Sequence keep their template order.
            var tasksOrdered = templateMO.Tasks.Where(x => !string.IsNullOrWhiteSpace(x.U_TaskCode)).OrderBy(x => x.U_Sequence);
            // Each task loop pass positions on the last row (index Count - 1), writes into it and
            // then calls Add. The next pass then writes into the row Add leaves at the end, so
            // rows come out in sequence order.
            foreach (var task in tasksOrdered)
            {
                // The current line has to be set before the field dictionary is used, because the
                // dictionary writes into whichever row is current.
                Tasks.SetCurrentLine(Tasks.Count - 1);
                // The cast depends on Tasks being a ChildBeans. With as, any other type gives null
                // and the indexer call throws.
                var tasksFieldDictionary = (Tasks as ChildBeans).FieldDictionary;
                tasksFieldDictionary[nameof(task.U_TaskCode)].SetValueWithoutValidation(task.U_TaskCode);
                tasksFieldDictionary[nameof(task.U_Sequence)].SetValueWithoutValidation(task.U_Sequence);
                tasksFieldDictionary[nameof(task.U_TaskName)].SetValueWithoutValidation(task.U_TaskName);
                tasksFieldDictionary[nameof(task.U_Trade)].SetValueWithoutValidation(task.U_Trade);
                tasksFieldDictionary[nameof(task.U_EstimatedDuration)].SetValueWithoutValidation(task.U_EstimatedDuration);
                // The nameof keys resolve only to member names, such as "U_PeopleRequired", so the
                // template property and the order field must share that name.
                tasksFieldDictionary[nameof(task.U_PeopleRequired)].SetValueWithoutValidation(task.U_PeopleRequired);

                //przepisanie numerow liniowych. w trakcie przepisania moga sie nadac nowe numery
                //jezeli n linia to zadanie A a n+1 linia to zadanie B to przepisujac A oraz B nie moga utworzyc ponownie zadania A
                originalTaskLineNo.Add(task.U_LineNum, Tasks.U_LineNum);

                // Tasks.U_LineNum is read before Add because it is the line number of the row just
                // filled.
                Tasks.Add();
            }

            //wpisywanie tabeli Checklist
            var checklistsOrdered = templateMO.Checklists.Where(x => !string.IsNullOrWhiteSpace(x.U_CheckCode) && originalTaskLineNo.Keys.Contains(x.U_TaskLineNum)).OrderBy(x => x.U_Sequence);
            foreach (var checklist in checklistsOrdered)
            {
                CreateChecklistFromCheckpointTemplate(U_TemplateMO, checklist.U_LineNum, originalTaskLineNo[checklist.U_TaskLineNum]);
            }

            //wpisywanie tabeli RouteMO
            var originalRouteMOTemplateLineNo = new System.Collections.Generic.Dictionary<int, int>();
            // Route templates with a blank template code are dropped, and so are the route tasks,
            // materials and tools that hang off them, because those filters check this map's keys.
            var routeTemplatesOrdered = templateMO.RouteTemplates.Where(x => !string.IsNullOrWhiteSpace(x.U_TemplateCode)).OrderBy(x => x.U_Sequence);
            foreach (var routeTemplate in routeTemplatesOrdered)
            {
                // The route row is filled the same way as tasks: position on the last row, fill
                // it, then Add.
                RouteMaintenanceOrders.SetCurrentLine(RouteMaintenanceOrders.Count - 1);
                var routMOFieldDictionary = (RouteMaintenanceOrders as ChildBeans).FieldDictionary;

                routMOFieldDictionary[nameof(routeTemplate.U_Sequence)].SetValueWithoutValidation(routeTemplate.U_Sequence);
                // The target column is named by a literal "U_Code" because the source property is
                // U_TemplateCode, so nameof cannot supply the key.
                routMOFieldDictionary["U_Code"].SetValueWithoutValidation(routeTemplate.U_TemplateCode);
                routMOFieldDictionary[nameof(routeTemplate.U_MICode)].SetValueWithoutValidation(routeTemplate.U_MICode);
                routMOFieldDictionary[nameof(routeTemplate.U_MIName)].SetValueWithoutValidation(routeTemplate.U_MIName);
                routMOFieldDictionary[nameof(routeTemplate.U_ProblemCode)].SetValueWithoutValidation(routeTemplate.U_ProblemCode);
                routMOFieldDictionary[nameof(routeTemplate.U_MIClassCode)].SetValueWithoutValidation(routeTemplate.U_MIClassCode);
                routMOFieldDictionary[nameof(routeTemplate.U_MICategoryCode)].SetValueWithoutValidation(routeTemplate.U_MICategoryCode);
                routMOFieldDictionary[nameof(routeTemplate.U_MIExclude)].SetValueWithoutValidation(routeTemplate.U_MIExclude);
                routMOFieldDictionary[nameof(routeTemplate.U_MOClassCode)].SetValueWithoutValidation(routeTemplate.U_MOClassCode);
                routMOFieldDictionary[nameof(routeTemplate.U_MOCategoryCode)].SetValueWithoutValidation(routeTemplate.U_MOCategoryCode);
                routMOFieldDictionary[nameof(routeTemplate.U_MOType)].SetValueWithoutValidation(routeTemplate.U_MOType);
                routMOFieldDictionary[nameof(routeTemplate.U_JobScope)].SetValueWithoutValidation(routeTemplate.U_JobScope);
                routMOFieldDictionary[nameof(routeTemplate.U_HasAdvRelation)].SetValueWithoutValidation(routeTemplate.U_HasAdvRelation);
                routMOFieldDictionary[nameof(routeTemplate.U_AdvRelationType)].SetValueWithoutValidation(routeTemplate.U_AdvRelationType);
                routMOFieldDictionary[nameof(routeTemplate.U_MOPriority)].SetValueWithoutValidation(routeTemplate.U_MOPriority);
                // Like the header, duration and hours per day go through properties on the current
                // route row, not through its field dictionary.
                RouteMaintenanceOrders.U_Duration = routeTemplate.U_Duration;
                RouteMaintenanceOrders.U_HoursPerDay = routeTemplate.U_HoursPerDay;
                routMOFieldDictionary[nameof(routeTemplate.U_Dependent)].SetValueWithoutValidation(routeTemplate.U_Dependent);

                // Dictionary.Add throws if two route templates share a U_LineNum; this also
                // applies to the task and route task maps.
                originalRouteMOTemplateLineNo.Add(routeTemplate.U_LineNum, RouteMaintenanceOrders.U_LineNum);
                RouteMaintenanceOrders.Add();
            }

            // Maps template route task line numbers to new route task line numbers, which route
            // checklists need further down.
            var originalRouteTaskLineNo = new System.Collections.Generic.Dictionary<int, int>();
            // A route task is kept only if it has a task code and its parent route template was
            // copied, so the index lookup inside the loop always finds a key.
            var routeTasksOrdered = templateMO.RouteTasks.Where(x => !string.IsNullOrWhiteSpace(x.U_TaskCode) && originalRouteMOTemplateLineNo.Keys.Contains(x.U_TemplateLineNo))
                .OrderBy(x => x.U_Sequence);
            foreach (var routeTask in routeTasksOrdered)
            {
                RouteTasks.SetCurrentLine(RouteTasks.Count - 1);

                RouteTasks.U_MainOrderLineNo = originalRouteMOTemplateLineNo[routeTask.U_TemplateLineNo];
                var routeTaskFieldDictionary = (RouteTasks as ChildBeans).FieldDictionary;

                routeTaskFieldDictionary[nameof(routeTask.U_Sequence)].SetValueWithoutValidation(routeTask.U_Sequence);
                routeTaskFieldDictionary[nameof(routeTask.U_TaskCode)].SetValueWithoutValidation(routeTask.U_TaskCode);
                routeTaskFieldDictionary[nameof(routeTask.U_TaskName)].SetValueWithoutValidation(routeTask.U_TaskName);
                routeTaskFieldDictionary[nameof(routeTask.U_Trade)].SetValueWithoutValidation(routeTask.U_Trade);
                routeTaskFieldDictionary[nameof(routeTask.U_EstimatedDuration)].SetValueWithoutValidation(routeTask.U_EstimatedDuration);
                routeTaskFieldDictionary[nameof(routeTask.U_PeopleRequired)].SetValueWithoutValidation(routeTask.U_PeopleRequired);

                // Recorded before Add, while the current row is still the one just written.
                originalRouteTaskLineNo.Add(routeTask.U_LineNum, RouteTasks.U_LineNum);

                RouteTasks.Add();
            }


            // Route checklists are filtered against the route task map, not the route order map. A
            // checklist under a skipped route task is dropped even if its route order was copied.
            var routeChecklistsOrdered = templateMO.RouteChecklists.Where(x => !string.IsNullOrWhiteSpace(x.U_CheckCode) && originalRouteTaskLineNo.Keys.Contains(x.U_RouteTaskLineNum))
                .OrderBy(x => x.U_Sequence);
            foreach (var routeChecklist in routeChecklistsOrdered)
            {
                RouteChecklists.SetCurrentLine(RouteChecklists.Count - 1);

                // The parent link is rewritten to the new route task line number; the remaining
                // fields are copied as they are.
                RouteChecklists.U_RouteTaskLineNum = originalRouteTaskLineNo[routeChecklist.U_RouteTaskLineNum];
                var routeChecklistFieldDictionary = (RouteChecklists as ChildBeans).FieldDictionary;
                routeChecklistFieldDictionary[nameof(routeChecklist.U_Sequence)].SetValueWithoutValidation(routeChecklist.U_Sequence);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_CheckCode)].SetValueWithoutValidation(routeChecklist.U_CheckCode);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_CheckScope)].SetValueWithoutValidation(routeChecklist.U_CheckScope);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_Type)].SetValueWithoutValidation(routeChecklist.U_Type);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_RequiredEntry)].SetValueWithoutValidation(routeChecklist.U_RequiredEntry);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_MeterType)].SetValueWithoutValidation(routeChecklist.U_MeterType);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_MICode)].SetValueWithoutValidation(routeChecklist.U_MICode);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_Aspect)].SetValueWithoutValidation(routeChecklist.U_Aspect);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_AspectDescription)].SetValueWithoutValidation(routeChecklist.U_AspectDescription);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_PointType)].SetValueWithoutValidation(routeChecklist.U_PointType);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_PointTypeDescription)].SetValueWithoutValidation(routeChecklist.U_PointTypeDescription);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_FollowUp)].SetValueWithoutValidation(routeChecklist.U_FollowUp);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_SourceFollowUp)].SetValueWithoutValidation(routeChecklist.U_SourceFollowUp);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_MemoFollowUp)].SetValueWithoutValidation(routeChecklist.U_MemoFollowUp);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_Remarks)].SetValueWithoutValidation(routeChecklist.U_Remarks);
                // The template key, order status and priority stored on each route checklist row
                // are copied from the template row, not taken from this order's header.
                routeChecklistFieldDictionary[nameof(routeChecklist.U_TemplateMO)].SetValueWithoutValidation(routeChecklist.U_TemplateMO);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_MainOrderStatus)].SetValueWithoutValidation(routeChecklist.U_MainOrderStatus);
                routeChecklistFieldDictionary[nameof(routeChecklist.U_MainOrderPriority)].SetValueWithoutValidation(routeChecklist.U_MainOrderPriority);
                RouteChecklists.Add();
            }

            // Route materials are not sorted, so they keep the template's row order. They are kept
            // only if they have an item code and a copied route template.
            var routeMaterialsOrdered = templateMO.RouteMaterials.Where(x => !string.IsNullOrWhiteSpace(x.U_ItemCode) && originalRouteMOTemplateLineNo.Keys.Contains(x.U_TemplateLineNo));
            foreach (var routeMaterial in routeMaterialsOrdered)
            {
                RouteMaterials.SetCurrentLine(RouteMaterials.Count - 1);

                // Links the material to the new route order line through the same map used for
                // route tasks.
                RouteMaterials.U_MainOrderLineNo = originalRouteMOTemplateLineNo[routeMaterial.U_TemplateLineNo];

                var routeMaterialFieldDictionary = (RouteMaterials as ChildBeans).FieldDictionary;
                // nameof(U_MaterialListCode) here names this class's member, but it yields the
                // same key string "U_MaterialListCode" as the route material's property.
                routeMaterialFieldDictionary[nameof(U_MaterialListCode)].SetValueWithoutValidation(routeMaterial.U_MaterialListCode);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_MaterialListDesc)].SetValueWithoutValidation(routeMaterial.U_MaterialListDesc);
                routeMaterialFieldDictionary[nameof(U_MaterialListClass)].SetValueWithoutValidation(routeMaterial.U_MaterialListClass);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_ItemCode)].SetValueWithoutValidation(routeMaterial.U_ItemCode);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_RevisionCode)].SetValueWithoutValidation(routeMaterial.U_RevisionCode);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_ItemName)].SetValueWithoutValidation(routeMaterial.U_ItemName);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_MICode)].SetValueWithoutValidation(routeMaterial.U_MICode);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_MIName)].SetValueWithoutValidation(routeMaterial.U_MIName);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_SerialNo)].SetValueWithoutValidation(routeMaterial.U_SerialNo);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_EquipmentCard)].SetValueWithoutValidation(routeMaterial.U_EquipmentCard);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_Quantity)].SetValueWithoutValidation(routeMaterial.U_Quantity);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_UoM)].SetValueWithoutValidation(routeMaterial.U_UoM);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_WhsCode)].SetValueWithoutValidation(routeMaterial.U_WhsCode);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_IssueType)].SetValueWithoutValidation(routeMaterial.U_IssueType);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_Hours)].SetValueWithoutValidation(routeMaterial.U_Hours);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_TotalHours)].SetValueWithoutValidation(routeMaterial.U_TotalHours);
                routeMaterialFieldDictionary[nameof(routeMaterial.U_Safety)].SetValueWithoutValidation(routeMaterial.U_Safety);
                RouteMaterials.Add();
            }

            // Route tools use the same filter as route materials and also keep template row order.
            var routeToolsOrdered = templateMO.RouteTools.Where(x => !string.IsNullOrWhiteSpace(x.U_ItemCode) && originalRouteMOTemplateLineNo.Keys.Contains(x.U_TemplateLineNo));
            foreach (var routeTool in routeToolsOrdered)
            {
                RouteTools.SetCurrentLine(RouteTools.Count - 1);

                // Route tools link to their new route order line the same way route materials do.
                RouteTools.U_MainOrderLineNo = originalRouteMOTemplateLineNo[routeTool.U_TemplateLineNo];

                var routeToolFieldDictionary = (RouteTools as ChildBeans).FieldDictionary;
                routeToolFieldDictionary[nameof(routeTool.U_ItemCode)].SetValueWithoutValidation(routeTool.U_ItemCode);
                routeToolFieldDictionary[nameof(routeTool.U_RevisionCode)].SetValueWithoutValidation(routeTool.U_RevisionCode);
                routeToolFieldDictionary[nameof(routeTool.U_ItemName)].SetValueWithoutValidation(routeTool.U_ItemName);
                routeToolFieldDictionary[nameof(routeTool.U_MICode)].SetValueWithoutValidation(routeTool.U_MICode);
                routeToolFieldDictionary[nameof(routeTool.U_MIName)].SetValueWithoutValidation(routeTool.U_MIName);
                routeToolFieldDictionary[nameof(routeTool.U_SerialNo)].SetValueWithoutValidation(routeTool.U_SerialNo);
                routeToolFieldDictionary[nameof(routeTool.U_EquipmentCard)].SetValueWithoutValidation(routeTool.U_EquipmentCard);
                routeToolFieldDictionary[nameof(routeTool.U_Description)].SetValueWithoutValidation(routeTool.U_Description);
                routeToolFieldDictionary[nameof(routeTool.U_Quantity)].SetValueWithoutValidation(routeTool.U_Quantity);
                routeToolFieldDictionary[nameof(routeTool.U_UoM)].SetValueWithoutValidation(routeTool.U_UoM);
                routeToolFieldDictionary[nameof(routeTool.U_WhsCode)].SetValueWithoutValidation(routeTool.U_WhsCode);
                routeToolFieldDictionary[nameof(routeTool.U_IssueType)].SetValueWithoutValidation(routeTool.U_IssueType);
                routeToolFieldDictionary[nameof(routeTool.U_Hours)].SetValueWithoutValidation(routeTool.U_Hours);
                routeToolFieldDictionary[nameof(routeTool.U_TotalHours)].SetValueWithoutValidation(routeTool.U_TotalHours);
                // U_MO and U_Duration are copied on route tools but have no counterpart in the
                // route material loop above.
                routeToolFieldDictionary[nameof(routeTool.U_MO)].SetValueWithoutValidation(routeTool.U_MO);
                routeToolFieldDictionary[nameof(routeTool.U_Duration)].SetValueWithoutValidation(routeTool.U_Duration);
                routeToolFieldDictionary[nameof(routeTool.U_Safety)].SetValueWithoutValidation(routeTool.U_Safety);
                RouteTools.Add();
            }

            //wpisywanie danych pomiedzy tabelami child
            FieldDictionary[nameof(U_MaterialListCode)].SetValueWithoutValidation(templateMO.U_MaterialListCode);
            // Name and class come from the template header, not from any material row.
            FieldDictionary[nameof(U_MaterialListName)].SetValueWithoutValidation(templateMO.U_MaterialListName);
            FieldDictionary[nameof(U_MaterialListClass)].SetValueWithoutValidation(templateMO.U_MaterialListClass);

            //wpisywanie tabeli Materials
            var materialOrdered = templateMO.Materials.Where(x => !string.IsNullOrWhiteSpace(x.U_ItemCode));
            // Materials are filtered only on a non-blank item code. They have no parent table, so
            // no line-number map is involved, and they keep template order.
            foreach (var material in materialOrdered)
            {
                // Materials rows are filled with the same last-row-then-Add pattern as the other
                // tables.
                Materials.SetCurrentLine(Materials.Count - 1);
                var materialFieldDictionary = (Materials as ChildBeans).FieldDictionary;
                materialFieldDictionary[nameof(material.U_ItemCode)].SetValueWithoutValidation(material.U_ItemCode);
                materialFieldDictionary[nameof(material.U_RevisionCode)].SetValueWithoutValidation(material.U_RevisionCode);
                materialFieldDictionary[nameof(material.U_ItemName)].SetValueWithoutValidation(material.U_ItemName);
                materialFieldDictionary[nameof(material.U_MICode)].SetValueWithoutValidation(material.U_MICode);
                materialFieldDictionary[nameof(material.U_MIName)].SetValueWithoutValidation(material.U_MIName);
                materialFieldDictionary[nameof(material.U_SerialNo)].SetValueWithoutValidation(material.U_SerialNo);
                materialFieldDictionary[nameof(material.U_EquipmentCard)].SetValueWithoutValidation(material.U_EquipmentCard);
                materialFieldDictionary[nameof(material.U_Quantity)].SetValueWithoutValidation(material.U_Quantity);
                materialFieldDictionary[nameof(material.U_UoM)].SetValueWithoutValidation(material.U_UoM);
                materialFieldDictionary[nameof(material.U_WhsCode)].SetValueWithoutValidation(material.U_WhsCode);
                materialFieldDictionary[nameof(material.U_IssueType)].SetValueWithoutValidation(material.U_IssueType);
                materialFieldDictionary[nameof(material.U_Hours)].SetValueWithoutValidation(material.U_Hours);
                materialFieldDictionary[nameof(material.U_TotalHours)].SetValueWithoutValidation(material.U_TotalHours);
                materialFieldDictionary[nameof(material.U_Safety)].SetValueWithoutValidation(material.U_Safety);
                Materials.Add();
            }

            //wpisywanie tabeli Tools

            var toolsOrdered = templateMO.Tools.Where(x => !string.IsNullOrWhiteSpace(x.U_ItemCode));
            // Tools use the same item-code filter as materials and no ordering.
            foreach (var tool in toolsOrdered)
            {
                // Each tool is written into the last row and committed with Add.
                Tools.SetCurrentLine(Tools.Count - 1);
                var toolsFieldDictionary = (Tools as ChildBeans).FieldDictionary;
                toolsFieldDictionary[nameof(tool.U_ItemCode)].SetValueWithoutValidation(tool.U_ItemCode);
                toolsFieldDictionary[nameof(tool.U_RevisionCode)].SetValueWithoutValidation(tool.U_RevisionCode);
                toolsFieldDictionary[nameof(tool.U_ItemName)].SetValueWithoutValidation(tool.U_ItemName);
                toolsFieldDictionary[nameof(tool.U_MICode)].SetValueWithoutValidation(tool.U_MICode);
                toolsFieldDictionary[nameof(tool.U_MIName)].SetValueWithoutValidation(tool.U_MIName);
                toolsFieldDictionary[nameof(tool.U_SerialNo)].SetValueWithoutValidation(tool.U_SerialNo);
                toolsFieldDictionary[nameof(tool.U_EquipmentCard)].SetValueWithoutValidation(tool.U_EquipmentCard);
                toolsFieldDictionary[nameof(tool.U_Description)].SetValueWithoutValidation(tool.U_Description);
                toolsFieldDictionary[nameof(tool.U_Quantity)].SetValueWithoutValidation(tool.U_Quantity);
                toolsFieldDictionary[nameof(tool.U_UoM)].SetValueWithoutValidation(tool.U_UoM);
                toolsFieldDictionary[nameof(tool.U_WhsCode)].SetValueWithoutValidation(tool.U_WhsCode);
                toolsFieldDictionary[nameof(tool.U_IssueType)].SetValueWithoutValidation(tool.U_IssueType);
                toolsFieldDictionary[nameof(tool.U_Hours)].SetValueWithoutValidation(tool.U_Hours);
                toolsFieldDictionary[nameof(tool.U_TotalHours)].SetValueWithoutValidation(tool.U_TotalHours);
                toolsFieldDictionary[nameof(tool.U_MO)].SetValueWithoutValidation(tool.U_MO);
                toolsFieldDictionary[nameof(tool.U_Duration)].SetValueWithoutValidation(tool.U_Duration);
                toolsFieldDictionary[nameof(tool.U_Safety)].SetValueWithoutValidation(tool.U_Safety);
                Tools.Add();
            }

            //wpisywanie tabeli MO
            U_Remarks = templateMO.U_Remarks;

            //wpisywanie tabeli Attachments
            var attachmentsOrdered = templateMO.Attachments.Where(x => !string.IsNullOrWhiteSpace(x.U_Path));
            // Only attachments with a non-blank path are copied. File name and date are written
            // through properties on the current row, not through a field dictionary.
            foreach (var attachment in attachmentsOrdered)
            {
                // Attachments use the same positioning as the other tables: last row, fill, Add.
                Attachments.SetCurrentLine(Attachments.Count - 1);
                Attachments.U_Path = attachment.U_Path;
                Attachments.U_FileName = attachment.U_FileName;
                Attachments.U_AttDate = attachment.U_AttDate;
                Attachments.Add();
            }
        }

        /// <summary>
        /// Removes every checklist row whose U_TaskLineNum equals taskLineNum and leaves the rest
        /// in place. If no row matches, nothing changes.
        /// </summary>
        private void DeleteChecklistFromUdo(int taskLineNum)
        {
            // Walks from the end so that deleting row i never moves a row not yet checked.
            // Example: task lines [1, 2, 1] with taskLineNum 1: i = 2 is deleted, i = 1 is kept, i
            // = 0 is deleted, leaving one row.
            for (int i = Checklists.Count - 1; i >= 0; i--)
            {
                // The row must be made current before U_TaskLineNum is read, because the property
                // reads the current line.
                Checklists.SetCurrentLine(i);
                if (Checklists.U_TaskLineNum == taskLineNum)
                {
                    Checklists.DelRowAtPos(i);
                }
            }
        }
    }
}
