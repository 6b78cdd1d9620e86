/*
 * Converts between the IActionFact UDO and the ActionFact model. ToModel reads the UDO's four
 * fields into a new model. Update, FillNew and FillNewExtended all run the same guarded copy back
 * onto the UDO, followed by UDFsToUdo. In every direction, the user-defined fields go through the
 * base class helpers after the named fields.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ActionFacts;
using CylaLia.ProcessForce.API.Documents._Other_.ActionFacts;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ActionFacts
{
    public class ActionFactSerializer : ProcessForceUdoBeanSerializer<ActionFact, IActionFact>
    {
        /// <summary>
        /// Code, U_ActionID, U_Date and U_Time are copied without checks, then UDFsToModel runs on
        /// the same UDO and model pair.
        /// </summary>
        public override ActionFact ToModel(IActionFact udo)
        {
            ActionFact model = new ActionFact();
            model.Code = udo.Code;
            model.U_ActionID = udo.U_ActionID;
            model.U_Date = udo.U_Date;
            model.U_Time = udo.U_Time;
            UDFsToModel(udo, model);
            return model;
        }
        /// <summary>
        /// A field is written only when it holds a value. For example, a model with only U_Date set
        /// changes just that date, and Code, U_ActionID and U_Time keep their current UDO values.
        /// </summary>
        public override IActionFact Update(IActionFact udo, ActionFact model)
        {
            if(model.Code.HasValue)
                udo.Code = model.Code.Value;
            if(model.U_ActionID!= null)
                udo.U_ActionID = model.U_ActionID;
            if(model.U_Date.HasValue)
                udo.U_Date = model.U_Date.Value;
            if(model.U_Time.HasValue)
                udo.U_Time = model.U_Time.Value;
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// Applies the same guarded copy as Update, so unset model fields leave the new UDO's own
        /// values in place.
        /// </summary>
        public override IActionFact FillNew(IActionFact udo, ActionFact model)
        {
            if (model.Code.HasValue)
                udo.Code = model.Code.Value;
            if (model.U_ActionID != null)
                udo.U_ActionID = model.U_ActionID;
            if (model.U_Date.HasValue)
                udo.U_Date = model.U_Date.Value;
            if (model.U_Time.HasValue)
                udo.U_Time = model.U_Time.Value;
            UDFsToUdo(udo, model);
            return udo;
        }
        /// <summary>
        /// Writes nothing beyond what FillNew writes: the same four guarded fields, then UDFsToUdo.
        /// </summary>
        protected override IActionFact FillNewExtended(IActionFact udo, ActionFact model)
        {
            if (model.Code.HasValue)
                udo.Code = model.Code.Value;
            if (model.U_ActionID != null)
                udo.U_ActionID = model.U_ActionID;
            if (model.U_Date.HasValue)
                udo.U_Date = model.U_Date.Value;
            if (model.U_Time.HasValue)
                udo.U_Time = model.U_Time.Value;
            UDFsToUdo(udo, model);
            return udo;
        }
    }
}
