/*
 * Maps routing operation relation rows between the RoutingOperationRelations model and the
 * IRoutingOperationRelations child bean. ToModel copies the identifiers, the U_POprLine reference
 * and the line number. The three writers link the row to its operation by copying the parent
 * routing's Operations line number into U_BaseLine, then set U_POprLine only when the model has a
 * value. As in the properties serializer, the parent must be an IRouting, reached through
 * IAdvancedUDOChildBean.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.Routing;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Routing;
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Routing
{
    public class RoutingOperationRelationsSerializer : ProcessForceUdoChildBeanSerializer<RoutingOperationRelations, IRoutingOperationRelations>
    {
        public override RoutingOperationRelations ToModel(IRoutingOperationRelations udoChild)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new RoutingOperationRelations();
            model.Code = udoChild.Code;
            model.Object = udoChild.Object;
            model.LogInst = udoChild.LogInst;
            // U_BaseLine is not read back into the model. The writers derive it from the parent
            // routing each time the row is written.
            model.U_POprLine = udoChild.U_POprLine;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IRoutingOperationRelations Update(IRoutingOperationRelations udoChild, RoutingOperationRelations model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var Master = Parent as IRouting;
            // Master comes from an 'as' cast, so a parent that is not an IRouting makes this line
            // throw. The value taken is whatever line number the routing's Operations collection
            // currently exposes.
            udoChild.U_BaseLine = Master.Operations.U_LineNum;

            if (model.U_POprLine != null)
            {
                udoChild.U_POprLine = model.U_POprLine.Value;
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }

        public override IRoutingOperationRelations FillNew(IRoutingOperationRelations udoChild, RoutingOperationRelations model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var Master = Parent as IRouting;
            udoChild.U_BaseLine = Master.Operations.U_LineNum;

            if (model.U_POprLine != null)
            {
                udoChild.U_POprLine = model.U_POprLine.Value;
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }

        protected override IRoutingOperationRelations FillNewExtended(IRoutingOperationRelations udoChild, RoutingOperationRelations model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var Master = Parent as IRouting;
            // Only the identifiers and U_LineNum go through the indexer, each copied without a
            // null check. No routing code is written on this row.
            udoChild["Code"] = model.Code;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_BaseLine = Master.Operations.U_LineNum;

            if (model.U_POprLine != null)
            {
                udoChild.U_POprLine = model.U_POprLine.Value;
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }
    }
}
