/*
 * Converts time-temperature material lines between the ProcessForce UDO child object and the
 * plugin's TimeTempMaterials model, in both directions. ToModel reads the child into a new model.
 * Update, FillNew and FillNewExtended write a model back onto a child, skipping any field the
 * model leaves empty. User-defined fields go through the base class's UDF helpers after the fixed
 * fields.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.API.Documents.TimeTempRegEntry;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TimeTempRegEntry
{
   public class TimeTempMaterialsSerializer:ProcessForceUdoChildBeanSerializer<TimeTempMaterials, ITimeTempMaterials>
    {
        /// <summary>
        /// Copies every fixed field unconditionally, including the line number, then the
        /// user-defined fields.
        /// </summary>
        public override TimeTempMaterials ToModel(ITimeTempMaterials udoChild)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            var model = new TimeTempMaterials();
            {
                model.U_DocType = udoChild.U_DocType;
                model.U_TargetEntry = udoChild.U_TargetEntry;
                model.U_TargetNumber = udoChild.U_TargetNumber;

                model.U_LineNum = udoChild.U_LineNum;
                UDFsToModel(udoChild, model);
            };
            return model;
        }
        public override ITimeTempMaterials Update(ITimeTempMaterials udoChild, TimeTempMaterials model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            {
                // A null or valueless model field leaves the child's current value as it is, so a
                // model carrying only U_TargetNumber = 5 changes just that one field.
                if (model.U_DocType != null)
                    udoChild.U_DocType = model.U_DocType;
                if (model.U_TargetEntry.HasValue)
                    udoChild.U_TargetEntry = model.U_TargetEntry.Value;
                if (model.U_TargetNumber.HasValue)
                    udoChild.U_TargetNumber = model.U_TargetNumber.Value;

                // User-defined fields go with patch set to true, matching the skip-empty rule used
                // for the fixed fields.
                UDFsToUdo(udoChild, model, patch: true);
            };
            return udoChild;
        }

        /// <summary>
        /// Writes the same fields as Update, and likewise leaves the line number alone.
        /// </summary>
        public override ITimeTempMaterials FillNew(ITimeTempMaterials udoChild, TimeTempMaterials model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            {
                if (model.U_DocType != null)
                    udoChild.U_DocType = model.U_DocType;
                if (model.U_TargetEntry.HasValue)
                    udoChild.U_TargetEntry = model.U_TargetEntry.Value;
                if (model.U_TargetNumber.HasValue)
                    udoChild.U_TargetNumber = model.U_TargetNumber.Value;

                UDFsToUdo(udoChild, model, patch: true);
            };
            return udoChild;
        }

        protected override ITimeTempMaterials FillNewExtended(ITimeTempMaterials udoChild, TimeTempMaterials model)
        {
            var parent = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent;
            {
                // Only this method sets the line number, through the string indexer; the other
                // write methods never touch it.
                udoChild["U_LineNum"] = model.U_LineNum;
                if (model.U_DocType != null)
                    udoChild.U_DocType = model.U_DocType;
                if (model.U_TargetEntry.HasValue)
                    udoChild.U_TargetEntry = model.U_TargetEntry.Value;
                if (model.U_TargetNumber.HasValue)
                    udoChild.U_TargetNumber = model.U_TargetNumber.Value;

                UDFsToUdo(udoChild, model, patch: true);
            };
            return udoChild;
        }

    }
}
