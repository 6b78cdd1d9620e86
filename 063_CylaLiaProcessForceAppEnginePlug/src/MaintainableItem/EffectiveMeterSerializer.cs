/*
 * Converts effective meter child rows to and from the EffectiveMeter model. ToModel copies all
 * listed fields, including readings, usage totals and dates, plus the line number and user-defined
 * fields. Update and FillNew write back only U_EMType, U_Inherited and U_AspectPointId, each when
 * not null, so reading and usage values flow only from row to model. There is no FillNewExtended
 * override in this serializer.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MaintainableItem
{
    public class EffectiveMeterSerializer : ProcessForceUdoChildBeanSerializer<EffectiveMeter, IEffectiveMeter>
    {
        public override EffectiveMeter ToModel(IEffectiveMeter udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new EffectiveMeter();
            model.U_EMType = udoChild.U_EMType;
            model.U_TypeName = udoChild.U_TypeName;
            model.U_MeterUnit = udoChild.U_MeterUnit;
            // Converts the API's YesNoType to the model's nullable YesNoType. A cast between two
            // enum types keeps the underlying number, not the name, so the two enums must share
            // numeric values member for member.
            model.U_Inherited = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Inherited);
            model.U_PhysicalMICode = udoChild.U_PhysicalMICode;
            // EntryType is cast to a non-nullable model enum, so every row yields some value here,
            // again matched by number.
            model.U_EntryType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.EntryType)(udoChild.U_EntryType);
            model.U_Reading = udoChild.U_Reading;
            model.U_DerivedReading = udoChild.U_DerivedReading;
            model.U_TotalUsage = udoChild.U_TotalUsage;
            model.U_UsageSinceInstall = udoChild.U_UsageSinceInstall;
            model.U_AspectPointId = udoChild.U_AspectPointId;
            model.U_AspectPointDescription = udoChild.U_AspectPointDescription;
            model.U_ReadingDocNo = udoChild.U_ReadingDocNo;
            model.U_MaintenanceOrder = udoChild.U_MaintenanceOrder;
            model.U_LastReadingDate = udoChild.U_LastReadingDate;
            model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Only three fields are writable. A model with just U_AspectPointId set changes that field
        /// alone.
        /// </summary>
        public override IEffectiveMeter Update(IEffectiveMeter udoChild, EffectiveMeter model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            if (model.U_EMType != null)
                udoChild.U_EMType = model.U_EMType;
            // .Value is read only after the null test, so a missing U_Inherited leaves the row's
            // setting unchanged rather than throwing.
            if (model.U_Inherited != null)
                udoChild.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inherited.Value);
            if (model.U_AspectPointId != null)
                udoChild.U_AspectPointId = model.U_AspectPointId;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Identical in effect to Update, applied to a newly created row.
        /// </summary>
        public override IEffectiveMeter FillNew(IEffectiveMeter udoChild, EffectiveMeter model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_EMType != null)
                udoChild.U_EMType = model.U_EMType;

            if (model.U_Inherited != null)
                udoChild.U_Inherited = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Inherited.Value);
            if (model.U_AspectPointId != null)
                udoChild.U_AspectPointId = model.U_AspectPointId;

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
