/*
 * Converts one test protocol item line, covering item, warehouse, quantity, validity dates and
 * remarks, between the ProcessForce UDO child and the plugin model. ToModel copies the child into
 * a new model. The three write methods copy a model onto the child and return the child, skipping
 * any model field that is null. Object, LogInst and U_LineNum are read in ToModel but written only
 * by FillNewExtended.
 */
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TestProtocol;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TestProtocol
{
    public class TestProtocolItemsSerializer : ProcessForceUdoChildBeanSerializer<TestProtocolItems, ITestProtocolItems>
    {
        public TestProtocolItemsSerializer() : base()
        {
        }

        /// <summary>
        /// Copies each typed field into a new model, casting quantity and dates to nullable types,
        /// then adds the user-defined fields. Requires udoChild to implement IAdvancedUDOChildBean,
        /// or reading Parent throws.
        /// </summary>
        public override TestProtocolItems ToModel(ITestProtocolItems udoChild)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            var Result = new TestProtocolItems
            {
                Object = udoChild.Object,
                LogInst = udoChild.LogInst,
                U_ItemCode = udoChild.U_ItemCode,
                U_WhsCode = udoChild.U_WhsCode,
                U_Quantity = (double?)udoChild.U_Quantity,
                U_ValidFrom = (System.DateTime?)udoChild.U_ValidFrom,
                U_ValidTo = (System.DateTime?)udoChild.U_ValidTo,
                U_Remarks = udoChild.U_Remarks
                , U_LineNum = udoChild.U_LineNum
            };
            UDFsToModel(udoChild, Result);
            return Result;
        }

        /// <summary>
        /// Writes only the fields the model holds. With U_Quantity 5 and U_ValidTo null, the
        /// quantity becomes 5 and the stored end date stays. Object, LogInst and U_LineNum are left
        /// untouched.
        /// </summary>
        public override ITestProtocolItems Update(ITestProtocolItems udoChild, TestProtocolItems model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Same writes and null checks as Update.
        /// </summary>
        public override ITestProtocolItems FillNew(ITestProtocolItems udoChild, TestProtocolItems model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        /// <summary>
        /// Sets Object, LogInst and U_LineNum through the string-keyed indexer with no null check,
        /// then applies the FillNew steps.
        /// </summary>
        protected override ITestProtocolItems FillNewExtended(ITestProtocolItems udoChild, TestProtocolItems model)
        {
            var xParent = udoChild as IAdvancedUDOChildBean;
            var xTestProtocol = xParent.Parent;
            udoChild["Object"] = model.Object;
            udoChild["LogInst"] = model.LogInst;
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_WhsCode != null) udoChild.U_WhsCode = model.U_WhsCode;
            if (model.U_Quantity != null) udoChild.U_Quantity = model.U_Quantity.Value;
            if (model.U_ValidFrom != null) udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            if (model.U_ValidTo != null) udoChild.U_ValidTo = model.U_ValidTo.Value;
            if (model.U_Remarks != null) udoChild.U_Remarks = model.U_Remarks;
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
