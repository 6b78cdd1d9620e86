using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard
{
    /// <summary>
    /// Maps the ManufacturingOrderWizard object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class ManufacturingOrderWizardSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizard, IManufacturingOrderWizard>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizard ToModel(IManufacturingOrderWizard udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizard();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Status = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MORWizardStatus?)(udo.U_Status);
            model.U_UserSign2 = udo.U_UserSign2;
            model.U_IntGenReady = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_IntGenReady);
            model.U_LastErrorMsg = udo.U_LastErrorMsg;
            model.U_LinkSOToAllMORs = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_LinkSOToAllMORs);
            model.U_Version = udo.U_Version;
            model.U_CurrentGuid = udo.U_CurrentGuid;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var sourcesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardSourcesSerializer();
            model.Sources = udo.Sources.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => sourcesSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var ordersSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersSerializer();
            model.Orders = udo.Orders.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => ordersSerializer.ToModel(row)).ToList();
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var relationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersRelationsSerializer();
            model.Relations = udo.Relations.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => relationsSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override IManufacturingOrderWizard Update(IManufacturingOrderWizard udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizard model)
        {
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardStatus)(model.U_Status.Value);
            if (model.U_UserSign2 != null) udo.U_UserSign2 = model.U_UserSign2.Value;
            if (model.U_IntGenReady != null) udo.U_IntGenReady = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IntGenReady.Value);
            if (model.U_LastErrorMsg != null) udo.U_LastErrorMsg = model.U_LastErrorMsg;
            if (model.U_LinkSOToAllMORs != null) udo.U_LinkSOToAllMORs = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_LinkSOToAllMORs.Value);
            if (model.U_Version != null) udo.U_Version = model.U_Version;
            if (model.U_CurrentGuid != null) udo.U_CurrentGuid = model.U_CurrentGuid;
            UDFsToUdo(udo, model, true);

            if (model.Sources == null) model.Sources = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizardSources>();
            var sourcesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardSourcesSerializer();
            var sourcesMasterBean = (udo.Sources as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in sourcesMasterBean.Where(row => !model.Sources.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Sources.DelRowAtPos(position);
            model.Sources.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = sourcesMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard.IManufacturingOrderWizardSources).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Sources.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    sourcesSerializer.Update(udo.Sources, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Sources.SetCurrentLine(udo.Sources.Count - 1);
                if ((udo.Sources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Sources.Add();
                    udo.Sources.SetCurrentLine(udo.Sources.Count - 1);
                }
                sourcesSerializer.FillNew(udo.Sources, line);
            });

            if (model.Orders == null) model.Orders = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizardOrders>();
            var ordersSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersSerializer();
            var ordersMasterBean = (udo.Orders as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in ordersMasterBean.Where(row => !model.Orders.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Orders.DelRowAtPos(position);
            model.Orders.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = ordersMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard.IManufacturingOrderWizardOrders).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Orders.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    ordersSerializer.Update(udo.Orders, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Orders.SetCurrentLine(udo.Orders.Count - 1);
                if ((udo.Orders as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Orders.Add();
                    udo.Orders.SetCurrentLine(udo.Orders.Count - 1);
                }
                ordersSerializer.FillNew(udo.Orders, line);
            });

            if (model.Relations == null) model.Relations = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersRelations>();
            var relationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersRelationsSerializer();
            var relationsMasterBean = (udo.Relations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in relationsMasterBean.Where(row => !model.Relations.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Relations.DelRowAtPos(position);
            model.Relations.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = relationsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard.IManufacturingOrderWizardOrdersRelations).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Relations.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    relationsSerializer.Update(udo.Relations, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                if ((udo.Relations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Relations.Add();
                    udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                }
                relationsSerializer.FillNew(udo.Relations, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override IManufacturingOrderWizard FillNew(IManufacturingOrderWizard udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizard model)
        {
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Status != null) udo.U_Status = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardStatus)(model.U_Status.Value);
            if (model.U_UserSign2 != null) udo.U_UserSign2 = model.U_UserSign2.Value;
            if (model.U_IntGenReady != null) udo.U_IntGenReady = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IntGenReady.Value);
            if (model.U_LastErrorMsg != null) udo.U_LastErrorMsg = model.U_LastErrorMsg;
            if (model.U_LinkSOToAllMORs != null) udo.U_LinkSOToAllMORs = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_LinkSOToAllMORs.Value);
            if (model.U_Version != null) udo.U_Version = model.U_Version;
            if (model.U_CurrentGuid != null) udo.U_CurrentGuid = model.U_CurrentGuid;
            UDFsToUdo(udo, model, true);

            if (model.Sources == null) model.Sources = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizardSources>();
            var sourcesSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardSourcesSerializer();
            var sourcesMasterBean = (udo.Sources as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Sources.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Sources.SetCurrentLine(udo.Sources.Count - 1);
                if ((udo.Sources as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Sources.Add();
                    udo.Sources.SetCurrentLine(udo.Sources.Count - 1);
                }
                sourcesSerializer.FillNew(udo.Sources, line);
            });

            if (model.Orders == null) model.Orders = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizardOrders>();
            var ordersSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersSerializer();
            var ordersMasterBean = (udo.Orders as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Orders.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Orders.SetCurrentLine(udo.Orders.Count - 1);
                if ((udo.Orders as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Orders.Add();
                    udo.Orders.SetCurrentLine(udo.Orders.Count - 1);
                }
                ordersSerializer.FillNew(udo.Orders, line);
            });

            if (model.Relations == null) model.Relations = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersRelations>();
            var relationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard.ManufacturingOrderWizardOrdersRelationsSerializer();
            var relationsMasterBean = (udo.Relations as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Relations.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                if ((udo.Relations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Relations.Add();
                    udo.Relations.SetCurrentLine(udo.Relations.Count - 1);
                }
                relationsSerializer.FillNew(udo.Relations, line);
            });
            return udo;
        }
    }
}
