/*
 * Maps an operation check list record between the API object (udo) and the plugin model in both
 * directions. ToModel copies every listed field across and then hands both objects to the
 * inherited UDFsToModel helper. Update, FillNew and FillNewExtended share one body: each writes a
 * field onto the given udo only when the model carries a value, then calls UDFsToUdo. A null
 * reference or an empty nullable is skipped rather than written, so a model can carry just the
 * fields to change and the rest of the udo keeps its values. The class declares no fields, so one
 * instance can serve any number of records.
 */
using CylaLia.ProcessForce.API.Documents.OperationCheckList;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.OperationCheckList
{
    using OperationCheckListModel = global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationCheckList.OperationCheckList;

    /// <summary>
    /// Bound to the check list model and the IOperationCheckList API interface; UDFsToModel and
    /// UDFsToUdo come from the base serializer.
    /// </summary>
    public class OperationCheckListSerializer : ProcessForceUdoBeanSerializer<OperationCheckListModel, IOperationCheckList>
    {
        /// <summary>
        /// Builds a fresh model from the udo with a one-to-one copy that skips no field and applies
        /// no default, so a null string on the udo comes through as null on the model.
        /// </summary>
        public override OperationCheckListModel ToModel(IOperationCheckList udo)
        {
            // U_Checked crosses from the API YesNoType to the model's nullable YesNoType by a
            // plain enum cast, which carries the underlying number over; each member maps to its
            // counterpart only while both enums keep the same numeric values.
            OperationCheckListModel operationCheckListModel = new OperationCheckListModel
            {
                Code = udo.Code,
                Name = udo.Name,
                U_OprCode = udo.U_OprCode,
                U_RtgCode = udo.U_RtgCode,
                U_PrpCode = udo.U_PrpCode,
                U_MorEntry = udo.U_MorEntry,
                U_RtgOprCode = udo.U_RtgOprCode,
                U_WordCode = udo.U_WordCode,
                U_Remarks = udo.U_Remarks,
                U_CurrentWordCode = udo.U_CurrentWordCode,
                U_CurrentRemarks = udo.U_CurrentRemarks,
                U_Value = udo.U_Value,
                U_Checked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Checked),
                U_EmplID = udo.U_EmplID,
            };
            // User-defined fields are copied after the typed ones, into the same model instance
            // that is returned.
            UDFsToModel(udo, operationCheckListModel);
            return operationCheckListModel;
        }

        /// <summary>
        /// Writes model values onto an existing udo and returns that same udo. Strings are written
        /// only when not null and value types only when HasValue, so a model holding just Name =
        /// "X" changes the name and leaves Code, U_Value and every other field untouched.
        /// </summary>
        public override IOperationCheckList Update(IOperationCheckList udo, OperationCheckListModel model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.U_OprCode != null)
            {
                udo.U_OprCode = model.U_OprCode;
            }

            if (model.U_RtgCode != null)
            {
                udo.U_RtgCode = model.U_RtgCode;
            }

            if (model.U_PrpCode != null)
            {
                udo.U_PrpCode = model.U_PrpCode;
            }

            if (model.U_MorEntry.HasValue)
            {
                udo.U_MorEntry = model.U_MorEntry.Value;
            }

            if (model.U_RtgOprCode.HasValue)
            {
                udo.U_RtgOprCode = model.U_RtgOprCode.Value;
            }

            if (model.U_WordCode != null)
            {
                udo.U_WordCode = model.U_WordCode;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            if (model.U_CurrentWordCode != null)
            {
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
            }

            if (model.U_CurrentRemarks != null)
            {
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
            }

            if (model.U_Value.HasValue)
            {
                // The udo side of U_Value is a double, so the model value is converted to double
                // on the way in.
                udo.U_Value = (double)model.U_Value.Value;
            }

            if (model.U_Checked.HasValue)
            {
                // Reverse of the enum cast in ToModel; the same need for matching numeric values
                // applies.
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
            }

            if (model.U_EmplID.HasValue)
            {
                udo.U_EmplID = model.U_EmplID.Value;
            }

            // UDFsToUdo runs after the typed fields have been written, so anything it sets is
            // applied last.
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Same guarded copy as Update, applied to a newly created udo: a field the model leaves
        /// empty keeps whatever value the new udo starts with.
        /// </summary>
        public override IOperationCheckList FillNew(IOperationCheckList udo, OperationCheckListModel model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.U_OprCode != null)
            {
                udo.U_OprCode = model.U_OprCode;
            }

            if (model.U_RtgCode != null)
            {
                udo.U_RtgCode = model.U_RtgCode;
            }

            if (model.U_PrpCode != null)
            {
                udo.U_PrpCode = model.U_PrpCode;
            }

            if (model.U_MorEntry.HasValue)
            {
                udo.U_MorEntry = model.U_MorEntry.Value;
            }

            if (model.U_RtgOprCode.HasValue)
            {
                udo.U_RtgOprCode = model.U_RtgOprCode.Value;
            }

            if (model.U_WordCode != null)
            {
                udo.U_WordCode = model.U_WordCode;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            if (model.U_CurrentWordCode != null)
            {
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
            }

            if (model.U_CurrentRemarks != null)
            {
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
            }

            if (model.U_Value.HasValue)
            {
                udo.U_Value = (double)model.U_Value.Value;
            }

            if (model.U_Checked.HasValue)
            {
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
            }

            if (model.U_EmplID.HasValue)
            {
                udo.U_EmplID = model.U_EmplID.Value;
            }

            UDFsToUdo(udo, model, true);
            return udo;
        }

        /// <summary>
        /// Field for field the same as FillNew, including Code and Name, which are written through
        /// their typed properties and only when not null.
        /// </summary>
        protected override IOperationCheckList FillNewExtended(IOperationCheckList udo, OperationCheckListModel model)
        {
            if (model.Code != null)
            {
                udo.Code = model.Code;
            }

            if (model.Name != null)
            {
                udo.Name = model.Name;
            }

            if (model.U_OprCode != null)
            {
                udo.U_OprCode = model.U_OprCode;
            }

            if (model.U_RtgCode != null)
            {
                udo.U_RtgCode = model.U_RtgCode;
            }

            if (model.U_PrpCode != null)
            {
                udo.U_PrpCode = model.U_PrpCode;
            }

            if (model.U_MorEntry.HasValue)
            {
                udo.U_MorEntry = model.U_MorEntry.Value;
            }

            if (model.U_RtgOprCode.HasValue)
            {
                udo.U_RtgOprCode = model.U_RtgOprCode.Value;
            }

            if (model.U_WordCode != null)
            {
                udo.U_WordCode = model.U_WordCode;
            }

            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }

            if (model.U_CurrentWordCode != null)
            {
                udo.U_CurrentWordCode = model.U_CurrentWordCode;
            }

            if (model.U_CurrentRemarks != null)
            {
                udo.U_CurrentRemarks = model.U_CurrentRemarks;
            }

            if (model.U_Value.HasValue)
            {
                udo.U_Value = (double)model.U_Value.Value;
            }

            if (model.U_Checked.HasValue)
            {
                udo.U_Checked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Checked.Value);
            }

            if (model.U_EmplID.HasValue)
            {
                udo.U_EmplID = model.U_EmplID.Value;
            }

            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
