/*
 * Maps a meter-type record between the API bean and the plugin model. ToModel copies the code,
 * name, type name, meter unit and unit name into the model. It converts the entry type to the
 * plugin enum, then adds the user-defined fields. Update, FillNew and FillNewExtended share the
 * same body. Each writes only the model's non-null strings and the entry type when it has a value,
 * then calls UDFsToUdo with true.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.EffectiveMeterType {
    public class EffectiveMeterTypeSerializer : ProcessForceUdoBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType, CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType.IEffectiveMeterType> {
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType ToModel(IEffectiveMeterType udo) {
            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType effectiveMeterType = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType();
            effectiveMeterType.Code = udo.Code;
            effectiveMeterType.Name = udo.Name;
            effectiveMeterType.U_TypeName = udo.U_TypeName;
            // The cast maps by underlying numeric value, so each API entry-type member must share
            // its number with a plugin member. A value of 2, for example, becomes whichever plugin
            // member is numbered 2. Wrapping the result in Nullable means ToModel always sets
            // HasValue.
            effectiveMeterType.U_EntryType = new System.Nullable<Enums.EntryType>((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.EntryType)(udo.U_EntryType));
            effectiveMeterType.U_MeterUnit = udo.U_MeterUnit;
            effectiveMeterType.U_MeterUnitName = udo.U_MeterUnitName;
            // User-defined fields are copied last, onto the model that has just been filled.
            this.UDFsToModel(udo, effectiveMeterType);
            return effectiveMeterType;
        }

        public override IEffectiveMeterType Update(
          IEffectiveMeterType udo,
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType model) {
            // Update copies Code like any other field, so a non-null Code in the model replaces
            // the record's code.
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_TypeName != null)
                udo.U_TypeName = model.U_TypeName;
            // This reverse cast targets the MeterReading EntryType, again by numeric value, and
            // only when the model carries one; a null leaves the bean's entry type unchanged.
            if (model.U_EntryType.HasValue)
                udo.U_EntryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType)(model.U_EntryType.Value);
            if (model.U_MeterUnit != null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_MeterUnitName != null)
                udo.U_MeterUnitName = model.U_MeterUnitName;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        public override IEffectiveMeterType FillNew(
          IEffectiveMeterType udo,
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType model) {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_TypeName != null)
                udo.U_TypeName = model.U_TypeName;
            if (model.U_EntryType.HasValue)
                udo.U_EntryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType)(model.U_EntryType.Value);
            if (model.U_MeterUnit != null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_MeterUnitName != null)
                udo.U_MeterUnitName = model.U_MeterUnitName;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Unlike the child-line serializers, this version writes no line number through the
        /// indexer, so it behaves exactly like FillNew.
        /// </summary>
        protected override IEffectiveMeterType FillNewExtended(
          IEffectiveMeterType udo,
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.EffectiveMeterType.EffectiveMeterType model) {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_TypeName != null)
                udo.U_TypeName = model.U_TypeName;
            if (model.U_EntryType.HasValue)
                udo.U_EntryType = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading.EntryType)(model.U_EntryType.Value);
            if (model.U_MeterUnit != null)
                udo.U_MeterUnit = model.U_MeterUnit;
            if (model.U_MeterUnitName != null)
                udo.U_MeterUnitName = model.U_MeterUnitName;
            this.UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
