/*
 * Converts manufacturing order wizard relation rows between the UDO child bean and its model.
 * ToModel copies every field, including U_LineNum. Update and FillNew write only the fields the
 * model supplies. FillNewExtended also writes U_LineNum. The relation type is converted between
 * two separate enum types in each direction.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrderWizard;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrderWizard
{
    /// <summary>
    /// Child serializer for one relation row. The base serializer chooses which of the overrides to
    /// call.
    /// </summary>
    public class ManufacturingOrderWizardOrdersRelationsSerializer : ProcessForceUdoChildBeanSerializer<ManufacturingOrderWizardOrdersRelations, IManufacturingOrderWizardOrdersRelations>
    {
        /// <summary>
        /// Builds a new model from the UDO child. Every field is copied as it stands, without
        /// checking for values.
        /// </summary>
        public override ManufacturingOrderWizardOrdersRelations ToModel(IManufacturingOrderWizardOrdersRelations udoChild)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;
            var rtn = new ManufacturingOrderWizardOrdersRelations();

            #region Properties

            rtn.U_FromLineNum = udoChild.U_FromLineNum;
            rtn.U_ToLineNum = udoChild.U_ToLineNum;
            rtn.U_ToMORLineNum = udoChild.U_ToMORLineNum;
            rtn.U_ToLineType = udoChild.U_ToLineType;
            rtn.U_ItemCode = udoChild.U_ItemCode;
            rtn.U_Revision = udoChild.U_Revision;
            rtn.U_Quantity = udoChild.U_Quantity;
            // An explicit conversion between two distinct enum types goes through the underlying
            // number. Both enums must therefore use the same numeric values for matching members.
            rtn.U_RelationType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MORWizardRelationType?)(udoChild.U_RelationType);
            rtn.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied from the child into the model after the standard
            // fields.
            this.UDFsToModel(udoChild, rtn);

            #endregion Properties

            return rtn;
        }

        /// <summary>
        /// A partial update: a null model field leaves the UDO value unchanged. U_LineNum is never
        /// written, so an existing row keeps its line number.
        /// </summary>
        public override IManufacturingOrderWizardOrdersRelations Update(IManufacturingOrderWizardOrdersRelations udoChild, ManufacturingOrderWizardOrdersRelations model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;

            #region Properties

            if (model.U_FromLineNum.HasValue) { udoChild.U_FromLineNum = model.U_FromLineNum.Value; }
            if (model.U_ToLineNum.HasValue) { udoChild.U_ToLineNum = model.U_ToLineNum.Value; }
            if (model.U_ToMORLineNum.HasValue) { udoChild.U_ToMORLineNum = model.U_ToMORLineNum.Value; }
            if (model.U_ToLineType != null) { udoChild.U_ToLineType = model.U_ToLineType; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
            // Converts the model enum back to the API enum by numeric value, which mirrors the
            // cast in ToModel.
            if (model.U_RelationType.HasValue) { udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardRelationType)(model.U_RelationType.Value); }
            this.UDFsToUdo(udoChild, model, true);

            #endregion Properties

            return udoChild;
        }

        /// <summary>
        /// Fills a new child with the same field rules as Update, leaving U_LineNum to whatever the
        /// child already holds.
        /// </summary>
        public override IManufacturingOrderWizardOrdersRelations FillNew(IManufacturingOrderWizardOrdersRelations udoChild, ManufacturingOrderWizardOrdersRelations model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;

            #region Properties

            if (model.U_FromLineNum.HasValue) { udoChild.U_FromLineNum = model.U_FromLineNum.Value; }
            if (model.U_ToLineNum.HasValue) { udoChild.U_ToLineNum = model.U_ToLineNum.Value; }
            if (model.U_ToMORLineNum.HasValue) { udoChild.U_ToMORLineNum = model.U_ToMORLineNum.Value; }
            if (model.U_ToLineType != null) { udoChild.U_ToLineType = model.U_ToLineType; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
            if (model.U_RelationType.HasValue) { udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardRelationType)(model.U_RelationType.Value); }
            this.UDFsToUdo(udoChild, model, true);

            #endregion Properties

            return udoChild;
        }

        /// <summary>
        /// Same as FillNew, except that U_LineNum is set through the indexer first.
        /// </summary>
        protected override IManufacturingOrderWizardOrdersRelations FillNewExtended(IManufacturingOrderWizardOrdersRelations udoChild, ManufacturingOrderWizardOrdersRelations model)
        {
            var udo = (udoChild as IAdvancedUDOChildBean).Parent;

            #region Properties

            // U_LineNum is written unconditionally, so a null model value is passed through to the
            // child as it is.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_FromLineNum.HasValue) { udoChild.U_FromLineNum = model.U_FromLineNum.Value; }
            if (model.U_ToLineNum.HasValue) { udoChild.U_ToLineNum = model.U_ToLineNum.Value; }
            if (model.U_ToMORLineNum.HasValue) { udoChild.U_ToMORLineNum = model.U_ToMORLineNum.Value; }
            if (model.U_ToLineType != null) { udoChild.U_ToLineType = model.U_ToLineType; }
            if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
            if (model.U_Revision != null) { udoChild.U_Revision = model.U_Revision; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
            if (model.U_RelationType.HasValue) { udoChild.U_RelationType = (global::CylaLia.ProcessForce.API.Enumerators.MORWizardRelationType)(model.U_RelationType.Value); }
            // User-defined fields are applied after the standard fields.
            this.UDFsToUdo(udoChild, model, true);

            #endregion Properties

            return udoChild;
        }
    }
}
