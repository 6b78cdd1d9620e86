using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Routing;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing
{
    /// <summary>
    /// Maps the Routing object between the business object and its web API model, field by field
    /// as both name them; its child rows go through their own serializers and are matched by U_LineNum.
    /// </summary>
    public class RoutingSerializer : ProcessForceUdoBeanSerializer<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.Routing, IRouting>
    {
        public override global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.Routing ToModel(IRouting udo)
        {
            var model = new global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.Routing();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_RtgCode = udo.U_RtgCode;
            model.U_RtgName = udo.U_RtgName;
            model.U_Remarks = udo.U_Remarks;
            model.U_TechInstructions = udo.U_TechInstructions;
            UDFsToModel(udo, model);
            // Only filled rows are returned, so the empty row a new object carries never reaches the API.
            var operationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing.RoutingOperationsSerializer();
            model.Operations = udo.Operations.Where(row => (row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => operationsSerializer.ToModel(row)).ToList();
            return model;
        }

        /// <summary>
        /// Writes only the fields the model sets. A stored row whose U_LineNum no model row carries is
        /// removed; a model row with U_LineNum 0 is added, any other updates the row with that number.
        /// </summary>
        public override IRouting Update(IRouting udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.Routing model)
        {
            if (model.U_RtgCode != null) udo.U_RtgCode = model.U_RtgCode;
            if (model.U_RtgName != null) udo.U_RtgName = model.U_RtgName;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_TechInstructions != null) udo.U_TechInstructions = model.U_TechInstructions;
            UDFsToUdo(udo, model, true);

            if (model.Operations == null) model.Operations = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.RoutingOperations>();
            var operationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing.RoutingOperationsSerializer();
            var operationsMasterBean = (udo.Operations as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are removed highest first, so a removal never shifts a row still to be removed.
            foreach (var position in operationsMasterBean.Where(row => !model.Operations.Any(line => line.U_LineNum == row.U_LineNum) || !(row as IAdvancedUDOChildBean).IsRowFilled()).Select(row => (row as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(position => position).ToList())
                udo.Operations.DelRowAtPos(position);
            model.Operations.ForEach(line =>
            {
                if (line.U_LineNum != 0)
                {
                    var row = operationsMasterBean.FirstOrDefault(child => child.U_LineNum == line.U_LineNum);
                    if (row == null)
                        throw new NotFoundException($"{typeof(global::CylaLia.ProcessForce.API.Documents.Routing.IRoutingOperations).FullName}.{nameof(line.U_LineNum)}", $"{line.U_LineNum}");
                    udo.Operations.SetCurrentLine((row as IAdvancedUDOChildBean).CurrentPosition);
                    operationsSerializer.Update(udo.Operations, line);
                    return;
                }
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                if ((udo.Operations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Operations.Add();
                    udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                }
                operationsSerializer.FillNew(udo.Operations, line);
            });
            return udo;
        }

        /// <summary>
        /// Fills a new object; every model row is added as a new row.
        /// </summary>
        public override IRouting FillNew(IRouting udo, global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.Routing model)
        {
            if (model.U_RtgCode != null) udo.U_RtgCode = model.U_RtgCode;
            if (model.U_RtgName != null) udo.U_RtgName = model.U_RtgName;
            if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;
            if (model.U_TechInstructions != null) udo.U_TechInstructions = model.U_TechInstructions;
            UDFsToUdo(udo, model, true);

            if (model.Operations == null) model.Operations = new List<global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing.RoutingOperations>();
            var operationsSerializer = new global::CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing.RoutingOperationsSerializer();
            var operationsMasterBean = (udo.Operations as IAdvancedUDOChildBean).IMasterBean.Childs;
            model.Operations.ForEach(line =>
            {
                // The last row is filled if it is still empty (the blank row of a new object), else a row is added.
                udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                if ((udo.Operations as IAdvancedUDOChildBean).IsRowFilled())
                {
                    udo.Operations.Add();
                    udo.Operations.SetCurrentLine(udo.Operations.Count - 1);
                }
                operationsSerializer.FillNew(udo.Operations, line);
            });
            return udo;
        }
    }
}
