/*
 * Converts manufacturing order routing operation relation rows between the document child bean and
 * the plugin model. ToModel reads U_POprLine and U_LineNum and then the user-defined fields.
 * Update and FillNew link the row to the parent order by setting U_BaseLine from its
 * RoutingOperations line number, and copy U_POprLine only when the model holds a value.
 * FillNewExtended also writes U_LineNum through the bean's string indexer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationRelationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderRoutingOperationRelations, IManufacturingOrderRoutingOperationRelations>
    {
        /// <summary>
        /// U_BaseLine is not read into the model, because the write methods always recompute it
        /// from the parent.
        /// </summary>
        public override ManufacturingOrderRoutingOperationRelations ToModel(IManufacturingOrderRoutingOperationRelations udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            var result = new ManufacturingOrderRoutingOperationRelations
            {
                U_POprLine = udoChild.U_POprLine,
                U_LineNum = udoChild.U_LineNum,
            };
            UDFsToModel(udoChild, result);
            return result;
        }

        /// <summary>
        /// U_BaseLine is overwritten from the parent on every call, while U_POprLine keeps its bean
        /// value whenever the model's is empty.
        /// </summary>
        public override IManufacturingOrderRoutingOperationRelations Update(IManufacturingOrderRoutingOperationRelations udoChild, ManufacturingOrderRoutingOperationRelations model)
        {
            // The parent must be an IManufacturingOrder; otherwise the as cast gives null and the
            // next line throws a NullReferenceException.
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            udoChild.U_BaseLine = ParentUdo.RoutingOperations.U_LineNum;
            if (model.U_POprLine.HasValue)
            {
                udoChild.U_POprLine = model.U_POprLine.Value;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }


        public override IManufacturingOrderRoutingOperationRelations FillNew(IManufacturingOrderRoutingOperationRelations udoChild, ManufacturingOrderRoutingOperationRelations model)
        {
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            udoChild.U_BaseLine = ParentUdo.RoutingOperations.U_LineNum;
            if (model.U_POprLine.HasValue)
            {
                udoChild.U_POprLine = model.U_POprLine.Value;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        /// <summary>
        /// U_LineNum is written without a null check, unlike U_POprLine.
        /// </summary>
        protected override IManufacturingOrderRoutingOperationRelations FillNewExtended(IManufacturingOrderRoutingOperationRelations udoChild, ManufacturingOrderRoutingOperationRelations model)
        {
            var ParentUdo = (udoChild as IAdvancedUDOChildBean).Parent as IManufacturingOrder;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_BaseLine = ParentUdo.RoutingOperations.U_LineNum;
            if (model.U_POprLine.HasValue)
            {
                udoChild.U_POprLine = model.U_POprLine.Value;
            }
            UDFsToUdo(udoChild, model);
            return udoChild;
        }
    }
}
