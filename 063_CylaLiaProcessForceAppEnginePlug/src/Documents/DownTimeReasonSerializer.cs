/*
 * Maps downtime reasons between IDownTimeReason and the DownTimeReason model. ToModel copies Code,
 * Name, U_ReasonGroup and U_Remarks into a new model and calls UDFsToModel. Update, FillNew and
 * FillNewExtended share one body that writes the model back onto the given udo. In that body Code,
 * Name and U_Remarks are copied only when non-null, but U_ReasonGroup is assigned every time.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Documents;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Documents
{
    public class DownTimeReasonSerializer : ProcessForceUdoBeanSerializer<DownTimeReason, IDownTimeReason>
    {
        public override DownTimeReason ToModel(IDownTimeReason udo)
        {
            var downTimeReason = new DownTimeReason();

            downTimeReason.Code = udo.Code;
            downTimeReason.Name = udo.Name;
            downTimeReason.U_ReasonGroup = udo.U_ReasonGroup;
            downTimeReason.U_Remarks = udo.U_Remarks;

            UDFsToModel(udo, downTimeReason);

            return downTimeReason;
        }

        /// <summary>
        /// Returns the same udo it received after applying the model's non-null fields and the
        /// reason group.
        /// </summary>
        public override IDownTimeReason Update(IDownTimeReason udo, DownTimeReason model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            // This line has no null check, so the udo's reason group always takes the model's
            // value. A model that leaves it unset replaces the stored group instead of keeping it.
            udo.U_ReasonGroup = model.U_ReasonGroup;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);

            return udo;
        }

        public override IDownTimeReason FillNew(IDownTimeReason udo, DownTimeReason model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            udo.U_ReasonGroup = model.U_ReasonGroup;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Sets Code and Name through properties, as FillNew does, rather than through the string
        /// indexer used by the defect serializers.
        /// </summary>
        protected override IDownTimeReason FillNewExtended(IDownTimeReason udo, DownTimeReason model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            udo.U_ReasonGroup = model.U_ReasonGroup;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
