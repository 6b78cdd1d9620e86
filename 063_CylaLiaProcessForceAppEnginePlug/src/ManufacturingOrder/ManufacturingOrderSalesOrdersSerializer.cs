/*
 * Converts the sales order link rows of a manufacturing order between the API child row and the
 * plugin model. ToModel reads every column, while Update, FillNew and FillNewExtended write back
 * only the columns the model actually supplies. The three write paths copy the same fields, and
 * FillNewExtended also sets the row's line number first. User-defined fields are copied after the
 * fixed columns in every direction.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ManufacturingOrderSalesOrdersSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderSalesOrders, IManufacturingOrderSalesOrders>
    {
        public ManufacturingOrderSalesOrdersSerializer()
        {
        }

        /// <summary>
        /// Model fields take the row values directly; U_IsViaMRP goes from the API enum to the
        /// plugin enum by its underlying numeric value, so both enums must keep matching values.
        /// </summary>
        public override ManufacturingOrderSalesOrders ToModel(IManufacturingOrderSalesOrders udoChild)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            var model = new ManufacturingOrderSalesOrders
            {
                U_DocEntry = udoChild.U_DocEntry,
                U_DocNo = udoChild.U_DocNo,
                U_LineNo = udoChild.U_LineNo,
                U_ItemCode = udoChild.U_ItemCode,
                U_ItemName = udoChild.U_ItemName,
                U_Quantity = udoChild.U_Quantity,
                U_WhsCode = udoChild.U_WhsCode,
                U_IsViaMRP = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsViaMRP),
                U_LineNum = udoChild.U_LineNum
            };
            // User-defined fields are read into the same model after the fixed columns.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// A partial update: a null string or a nullable without a value leaves the row's current
        /// column untouched, so a model with only U_Quantity set changes only the quantity.
        /// U_LineNum is not written here.
        /// </summary>
        public override IManufacturingOrderSalesOrders Update(IManufacturingOrderSalesOrders udoChild, ManufacturingOrderSalesOrders model)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            if (model.U_DocEntry.HasValue) udoChild.U_DocEntry = model.U_DocEntry.Value;
            if (model.U_DocNo != null) udoChild.U_DocNo = model.U_DocNo;
            if (model.U_LineNo.HasValue) udoChild.U_LineNo = model.U_LineNo.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udoChild.U_ItemName = model.U_ItemName;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            // The reverse enum cast, again by numeric value rather than by name.
            if (model.U_IsViaMRP.HasValue) udoChild.U_IsViaMRP = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsViaMRP.Value);

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same field-by-field rule as Update, applied to a newly added row; unset model fields
        /// leave the new row's initial values.
        /// </summary>
        public override IManufacturingOrderSalesOrders FillNew(IManufacturingOrderSalesOrders udoChild, ManufacturingOrderSalesOrders model)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            if (model.U_DocEntry.HasValue) udoChild.U_DocEntry = model.U_DocEntry.Value;
            if (model.U_DocNo != null) udoChild.U_DocNo = model.U_DocNo;
            if (model.U_LineNo.HasValue) udoChild.U_LineNo = model.U_LineNo.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udoChild.U_ItemName = model.U_ItemName;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IsViaMRP.HasValue) udoChild.U_IsViaMRP = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsViaMRP.Value);

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Unlike FillNew, this writes U_LineNum through the string indexer before the other
        /// columns, with no HasValue check.
        /// </summary>
        protected override IManufacturingOrderSalesOrders FillNewExtended(IManufacturingOrderSalesOrders udoChild, ManufacturingOrderSalesOrders model)
        {
            var parentUDO = (udoChild as API.Core.IAdvancedUDOChildBean).Parent;

            udoChild["U_LineNum"] = model.U_LineNum;

            if (model.U_DocEntry.HasValue) udoChild.U_DocEntry = model.U_DocEntry.Value;
            if (model.U_DocNo != null) udoChild.U_DocNo = model.U_DocNo;
            if (model.U_LineNo.HasValue) udoChild.U_LineNo = model.U_LineNo.Value;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_ItemName != null) udoChild.U_ItemName = model.U_ItemName;
            if (model.U_Quantity.HasValue) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_IsViaMRP.HasValue) udoChild.U_IsViaMRP = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsViaMRP.Value);

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
