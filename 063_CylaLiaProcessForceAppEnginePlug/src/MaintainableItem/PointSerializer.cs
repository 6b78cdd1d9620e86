/*
 * Maps maintainable item point child rows between the UDO bean and the model in both directions.
 * ToModel copies fourteen fields plus the user-defined fields. Update and FillNew write back nine
 * of them, each only when the model value is not null. FillNewExtended also writes the three
 * description fields, U_MESIPCategory and U_LineNum through the bean's string indexer. Each method
 * first casts the row to IAdvancedUDOChildBean, so a row that does not implement that interface
 * throws a NullReferenceException.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem

{
    public class PointSerializer : ProcessForceUdoChildBeanSerializer<Point, IPoint>
    {
        /// <summary>
        /// All fields are read unconditionally, including the five that only FillNewExtended
        /// writes. A bean filled by Update or FillNew therefore returns whatever those five already
        /// held.
        /// </summary>
        public override Point ToModel(IPoint udoChild)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new Point();
            model.U_PointId = udoChild.U_PointId;
            model.U_PointDescription = udoChild.U_PointDescription;
            model.U_PointType = udoChild.U_PointType;
            model.U_PointTypeDescription = udoChild.U_PointTypeDescription;
            model.U_ClassCode = udoChild.U_ClassCode;
            model.U_ClassDescription = udoChild.U_ClassDescription;
            model.U_MESIPCode = udoChild.U_MESIPCode;
            model.U_MESIPDescription = udoChild.U_MESIPDescription;
            model.U_MESIPCategory = udoChild.U_MESIPCategory;
            model.U_TechnologicalSetUp = udoChild.U_TechnologicalSetUp;
            model.U_LinkedMICode = udoChild.U_LinkedMICode;
            model.U_LinkedMIClassCode = udoChild.U_LinkedMIClassCode;
            model.U_LinkedMICategory = udoChild.U_LinkedMICategory;
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;

        }

        public override IPoint Update(IPoint udoChild, Point model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // Each write is guarded, so null means "keep". For example, a model with only
            // U_PointDescription set changes that one column and leaves the other eight as stored,
            // and no field can be set to null through this path.
            if (model.U_PointId != null) udoChild.U_PointId = model.U_PointId;
            if (model.U_PointDescription != null) udoChild.U_PointDescription = model.U_PointDescription;
            if (model.U_PointType != null) udoChild.U_PointType = model.U_PointType;
            if (model.U_ClassCode != null) udoChild.U_ClassCode = model.U_ClassCode;
            if (model.U_MESIPCode != null) udoChild.U_MESIPCode = model.U_MESIPCode;
            if (model.U_TechnologicalSetUp != null) udoChild.U_TechnologicalSetUp = model.U_TechnologicalSetUp;
            if (model.U_LinkedMICode != null) udoChild.U_LinkedMICode = model.U_LinkedMICode;
            if (model.U_LinkedMIClassCode != null) udoChild.U_LinkedMIClassCode = model.U_LinkedMIClassCode;
            if (model.U_LinkedMICategory != null) udoChild.U_LinkedMICategory = model.U_LinkedMICategory;
            // U_PointTypeDescription, U_ClassDescription, U_MESIPDescription, U_MESIPCategory and
            // U_LineNum are not written here, even when the model carries new values for them.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Writes the same nine guarded fields as Update and leaves the five indexer-only fields to
        /// FillNewExtended.
        /// </summary>
        public override IPoint FillNew(IPoint udoChild, Point model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_PointId != null) udoChild.U_PointId = model.U_PointId;
            if (model.U_PointDescription != null) udoChild.U_PointDescription = model.U_PointDescription;
            if (model.U_PointType != null) udoChild.U_PointType = model.U_PointType;
            if (model.U_ClassCode != null) udoChild.U_ClassCode = model.U_ClassCode;
            if (model.U_MESIPCode != null) udoChild.U_MESIPCode = model.U_MESIPCode;
            if (model.U_TechnologicalSetUp != null) udoChild.U_TechnologicalSetUp = model.U_TechnologicalSetUp;
            if (model.U_LinkedMICode != null) udoChild.U_LinkedMICode = model.U_LinkedMICode;
            if (model.U_LinkedMIClassCode != null) udoChild.U_LinkedMIClassCode = model.U_LinkedMIClassCode;
            if (model.U_LinkedMICategory != null) udoChild.U_LinkedMICategory = model.U_LinkedMICategory;
            UDFsToUdo(udoChild, model, true);
            return udoChild;

        }

        protected override IPoint FillNewExtended(IPoint udoChild, Point model)
        {
            IUDOBean Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // These five writes have no null check, so a null description, category or line number
            // from the model is passed to the bean as it is.
            udoChild["U_PointTypeDescription"] = model.U_PointTypeDescription;
            udoChild["U_ClassDescription"] = model.U_ClassDescription;
            udoChild["U_MESIPDescription"] = model.U_MESIPDescription;
            udoChild["U_MESIPCategory"] = model.U_MESIPCategory;
            udoChild["U_LineNum"] = model.U_LineNum;

            // The nine guarded writes below repeat Update and FillNew. A change to this mapping
            // must therefore be made in all three writing methods to keep them consistent.
            if (model.U_PointId != null) udoChild.U_PointId = model.U_PointId;
            if (model.U_PointDescription != null) udoChild.U_PointDescription = model.U_PointDescription;
            if (model.U_PointType != null) udoChild.U_PointType = model.U_PointType;
            if (model.U_ClassCode != null) udoChild.U_ClassCode = model.U_ClassCode;
            if (model.U_MESIPCode != null) udoChild.U_MESIPCode = model.U_MESIPCode;
            if (model.U_TechnologicalSetUp != null) udoChild.U_TechnologicalSetUp = model.U_TechnologicalSetUp;
            if (model.U_LinkedMICode != null) udoChild.U_LinkedMICode = model.U_LinkedMICode;
            if (model.U_LinkedMIClassCode != null) udoChild.U_LinkedMIClassCode = model.U_LinkedMIClassCode;
            if (model.U_LinkedMICategory != null) udoChild.U_LinkedMICategory = model.U_LinkedMICategory;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
