/*
 * Maps routing operation relation rows of a bill of materials between the API child bean and the
 * plugin model. ToModel copies U_POprLine, the phantom operation and item codes and U_LineNum into
 * a new model, then calls UDFsToModel. Update, FillNew and FillNewExtended set U_BaseLine from the
 * parent's RoutingOperations.U_LineNum, copy each model field only when it is set, and call
 * UDFsToUdo. FillNewExtended also writes U_LineNum.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public class BillOfMaterialRoutingOperationRelationsSerializer : ProcessForceUdoChildBeanSerializer<BillOfMaterialRoutingOperationRelations, IBillOfMaterialRoutingOperationRelations>
    {

        public override BillOfMaterialRoutingOperationRelations ToModel(IBillOfMaterialRoutingOperationRelations udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;


            // U_POprLine is cast to int? on the way in, while the writers assign the model's
            // unwrapped int back directly.
            var result = new BillOfMaterialRoutingOperationRelations()
            {
                U_POprLine = (int?)udoChild.U_POprLine,
                U_PhantomOprCode = udoChild.U_PhantomOprCode,
                U_PhantomItemCode = udoChild.U_PhantomItemCode,
                U_LineNum = udoChild.U_LineNum,

            };
            UDFsToModel(udoChild, result);
            return result;
        }



        public override IBillOfMaterialRoutingOperationRelations Update(IBillOfMaterialRoutingOperationRelations udoChild, BillOfMaterialRoutingOperationRelations model)
        {
            // The parent must be an IBillOfMaterial, or the next line throws
            // NullReferenceException.
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            // U_BaseLine is taken from the parent's RoutingOperations.U_LineNum on every call; the
            // model has no field that can change it.
            udoChild.U_BaseLine = Parent.RoutingOperations.U_LineNum;
            // An unset U_POprLine, or a null phantom code, leaves the bean's existing value in
            // place, so these writers never clear those fields.
            if (model.U_POprLine.HasValue)
                udoChild.U_POprLine = model.U_POprLine.Value;
            if (model.U_PhantomOprCode != null)
                udoChild.U_PhantomOprCode = model.U_PhantomOprCode;
            if (model.U_PhantomItemCode != null)
                udoChild.U_PhantomItemCode = model.U_PhantomItemCode;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        public override IBillOfMaterialRoutingOperationRelations FillNew(IBillOfMaterialRoutingOperationRelations udoChild, BillOfMaterialRoutingOperationRelations model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            udoChild.U_BaseLine = Parent.RoutingOperations.U_LineNum;
            if (model.U_POprLine.HasValue)
                udoChild.U_POprLine = model.U_POprLine.Value;
            if (model.U_PhantomOprCode != null)
                udoChild.U_PhantomOprCode = model.U_PhantomOprCode;
            if (model.U_PhantomItemCode != null)
                udoChild.U_PhantomItemCode = model.U_PhantomItemCode;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Writes the model's U_LineNum through the indexer before the shared steps; Update and
        /// FillNew never touch it.
        /// </summary>
        protected override IBillOfMaterialRoutingOperationRelations FillNewExtended(IBillOfMaterialRoutingOperationRelations udoChild, BillOfMaterialRoutingOperationRelations model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent as IBillOfMaterial;
            ((IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            udoChild.U_BaseLine = Parent.RoutingOperations.U_LineNum;
            if (model.U_POprLine.HasValue)
                udoChild.U_POprLine = model.U_POprLine.Value;
            if (model.U_PhantomOprCode != null)
                udoChild.U_PhantomOprCode = model.U_PhantomOprCode;
            if (model.U_PhantomItemCode != null)
                udoChild.U_PhantomItemCode = model.U_PhantomItemCode;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

    }
}
