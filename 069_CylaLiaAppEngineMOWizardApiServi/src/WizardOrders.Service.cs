/*
 * Exposes manufacturing order wizard jobs as WizardOrders models. It loads a saved job by code, or
 * fills a fresh wizard object from a client model and generates or reschedules its order tree.
 * Each path converts the wizard back to a model with Serializer and then enriches its orders
 * through AddExtendedInformationToModel. That method runs lookup queries with the session Token
 * and copies names, stock figures, groups and routing names onto matching orders.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.AppEngine.Base.Infrastructure.Services;
using CylaLia.AppEngine.Base.Infrastructure.Utils.Extensions;
using CylaLia.AppEngine.MOWizard.Api.Queries;
using CylaLia.AppEngine.MOWizard.Models.WizardOrders;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.AppEngine.MOWizard.Api.Services
{
    /// <summary>
    /// Service over IProcessForceCompany wizard objects; session and container handling come from
    /// BaseSecureService.
    /// </summary>
    public class WizardOrdersService : BaseSecureService, IWizardOrdersService
    {
        /// <summary>
        /// Resolved from the Session on every access rather than cached.
        /// </summary>
        protected IProcessForceCompany Company => Session.GetCompany<IProcessForceCompany>();
        /// <summary>
        /// Each access builds a new Serializer instance.
        /// </summary>
        protected Serializer Serializer => new Serializer();

        public WizardOrdersService(Session session, IContainer container) : base(session, container)
        {
        }

        /// <summary>
        /// Read-only path: the stored job is loaded, converted and enriched, with no tree
        /// generation.
        /// </summary>
        public WizardOrders GetManufacturingOrders(string WizardJobCode)
        {
            IManufacturingOrderWizard wizardJob = GetManufacturingOrderWizard(WizardJobCode);
            WizardOrders wizardOrders = Serializer.ToModel(wizardJob);
            AddExtendedInformationToModel(wizardOrders);
            return wizardOrders;
        }
        /// <summary>
        /// Works on a newly created wizard object filled from the incoming model, so generation
        /// runs on the client's current state.
        /// </summary>
        public WizardOrders GetManufacturingOrders(WizardOrders wizardOrders)
        {
            IManufacturingOrderWizard newWizardOrders = Company.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);
            newWizardOrders = Serializer.FillNew(newWizardOrders, wizardOrders);

            newWizardOrders.GenerateManufacturingOrdersTree(Token);

            WizardOrders wizardOrdersModel = Serializer.ToModel(newWizardOrders);
            var newLines = wizardOrdersModel.Orders.Select(o => o.U_LineNum).Except(wizardOrders.Orders.Select(o => o.U_LineNum));
            wizardOrdersModel
                .Orders
                .Where(o => newLines.Contains(o.U_LineNum))
                .ToList()
                .ForEach(no => no.IsNewLine = true);

            // Relations are compared the same way, by U_LineNum against the input relations.
            var newRelations = wizardOrdersModel.Relations.Select(o => o.U_LineNum).Except(wizardOrders.Relations.Select(o => o.U_LineNum));
            wizardOrdersModel
                .Relations
                .Where(o => newRelations.Contains(o.U_LineNum))
                .ToList()
                .ForEach(no => no.IsNewLine = true);


            AddExtendedInformationToModel(wizardOrdersModel);
            return wizardOrdersModel;
        }
        /// <summary>
        /// Same fill-from-model pattern as generation, but calls RescheduleManufacturingOrders
        /// before converting back.
        /// </summary>
        public WizardOrders RescheduleOrders(WizardOrders wizardOrders)
        {
            IManufacturingOrderWizard wizardJob = Company.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);
            wizardJob = Serializer.FillNew(wizardJob, wizardOrders);
            wizardJob.RescheduleManufacturingOrders(Token);
            WizardOrders wizardOrdersModel = Serializer.ToModel(wizardJob);
            AddExtendedInformationToModel(wizardOrdersModel);
            return wizardOrdersModel;
        }
        /// <summary>
        /// The steps run in order because the group lookup reads ItmsGrpCode, which only the
        /// item-info step fills in.
        /// </summary>
        private void AddExtendedInformationToModel(WizardOrders wizardOrders)
        {
            // With no orders there is nothing to match, so every query is skipped.
            if (wizardOrders.Orders.Count == 0)
                return;

            List<string> ItemsCodes = wizardOrders.Orders.Select(o => o.U_ItemCode).ToList();
            using (var iiRS = Query.Queries.GetItemsInfo(Token, ItemsCodes))
            {
                while (!iiRS.EoF)
                {
                    dynamic ItemCode = iiRS.Fields.Item("ItemCode").Value;
                    dynamic Revision = iiRS.Fields.Item("U_Revision").Value;

                    // Item info applies only where both item code and revision match the row;
                    // orders with other revisions are left unchanged.
                    wizardOrders.Orders.Where(o => o.U_ItemCode == ItemCode && o.U_Revision == Revision)
                        .ForEach(o =>
                        {
                            o.ItemName = iiRS.Fields.Item("ItemName").Value;
                            o.RevisionDescription = iiRS.Fields.Item("RevisionDescription").Value;
                            // Sets the group code used further down to fetch group names.
                            o.ItmsGrpCode = iiRS.Fields.Item("ItmsGrpCod").Value;
                        });
                    iiRS.MoveNext();
                }
            }

            List<string> WhsCodes = wizardOrders.Orders.Select(o => o.U_Warehouse).ToList();


            using (var whsRS = Query.Queries.GetWhsInfo(Token, WhsCodes))
                while (!whsRS.EoF)
                {
                    string WhsCode = whsRS.Fields.Item("WhsCode").Value;
                    // Every order stored in that warehouse gets the row's name.
                    wizardOrders.Orders.Where(o => o.U_Warehouse == WhsCode).ForEach(o => o.WhsName = whsRS.Fields.Item("WhsName").Value);
                    whsRS.MoveNext();
                }

            using (var avlRS = Query.Queries.GetAvailabilityInfo(Token, wizardOrders.Orders.Select(o => o.U_ItemCode).ToList()))
                while (!avlRS.EoF)
                {
                    string WhsCode = avlRS.Fields.Item("WhsCode").Value;
                    string ItemCode = avlRS.Fields.Item("ItemCode").Value;

                    // Stock figures are per item and warehouse, so both keys must match the row.
                    wizardOrders.Orders.Where(o => o.U_ItemCode == ItemCode && o.U_Warehouse == WhsCode)
                        .ForEach(o =>
                        {
                            o.AvailableQty = avlRS.Fields.Item("AvailableQty").Value;
                            o.InStock = avlRS.Fields.Item("OnHand").Value;
                            o.Commited = avlRS.Fields.Item("IsCommited").Value;
                            o.Ordered = avlRS.Fields.Item("OnOrder").Value;
                        });
                    avlRS.MoveNext();
                }

            // Takes its codes from ItmsGrpCode, so orders whose item row was not matched above
            // pass whatever value they already held.
            using (var ch = Query.Queries.GetGroupsInfo(Token, wizardOrders.Orders.Select(o => o.ItmsGrpCode).ToList()))
                while (!ch.EoF)
                {
                    int GroupCode = ch.Fields.Item("ItmsGrpCod").Value;
                    string GroupName = ch.Fields.Item("ItmsGrpNam").Value;

                    // Each returned group row appends one Group to the model, and orders in that
                    // group get its code as a string GroupId.
                    wizardOrders.Groups.Add(new Group() { Code = GroupCode.ToString(), Name = GroupName });
                    wizardOrders.Orders.Where(o => o.ItmsGrpCode == GroupCode).ForEach(o => o.GroupId = GroupCode.ToString());

                    ch.MoveNext();
                }
            // Routing names are copied to every order with a matching U_RtgCode.
            using (var rtgRS = Query.Queries.GetRoutingInfo(Token, wizardOrders.Orders.Select(o => o.U_RtgCode).ToList()))
                while (!rtgRS.EoF)
                {
                    string rtgCode = rtgRS.Fields.Item("U_RtgCode").Value;
                    wizardOrders.Orders.Where(o => o.U_RtgCode == rtgCode).ForEach(o => o.U_RtgName = rtgRS.Fields.Item("U_RtgName").Value);
                    rtgRS.MoveNext();
                }
        }
        /// <summary>
        /// Loads a stored wizard job; a nonzero result from GetByKey is treated as not found and
        /// raises AppEngineException.
        /// </summary>
        private IManufacturingOrderWizard GetManufacturingOrderWizard(string Code)
        {
            IManufacturingOrderWizard manufacturingOrderWizard = Company.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);
            if (manufacturingOrderWizard.GetByKey(Code) != 0)
                throw new AppEngineException("Wizard Job with code: $" + Code + " don't exists");
            return manufacturingOrderWizard;
        }

    }
}
