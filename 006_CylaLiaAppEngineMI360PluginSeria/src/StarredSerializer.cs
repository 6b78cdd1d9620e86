/*
 * Converts between the Starred model and the IStarred object in both directions. ToModel builds a
 * new model from every listed field of the IStarred, then hands both to UDFsToModel. Update,
 * FillNew and FillNewExtended share one body: they write onto the IStarred they are given only the
 * model fields that are set, call UDFsToUdo with true, and return that same instance.
 */
using CylaLia.AppEngine.MI360.Objects;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using M360 = CylaLia.AppEngine.MI360.Plugin.Models.Models.Objects;

namespace CylaLia.AppEngine.MI360.Plugin.Serializer.Serializers.Objects
{
    /// <summary>
    /// Adding a field means adding it to ToModel and to all three setter methods, because their
    /// bodies are kept identical by hand.
    /// </summary>
    public class StarredSerializer
        : UdoBeanSerializer<M360.Starred, IStarred>
    {
        public override M360.Starred ToModel(IStarred udo)
        {
            // Every field is copied without checks, so the nullable model fields always come back
            // with a value, even where the IStarred holds a default.
            var result = new M360.Starred
            {
                Code = udo.Code,
                Name = udo.Name,
                U_Name = udo.U_Name,
                U_Description = udo.U_Description,
                U_MainOrderCode = udo.U_MainOrderCode,
                U_TaskCode = udo.U_TaskCode,
                U_CheckpointCode = udo.U_CheckpointCode,
                U_Type = udo.U_Type,
                U_User = udo.U_User,
            };

            // UDFy przez helper potomków 
            UDFsToModel(udo, result);
            return result;
        }

        public override IStarred Update(IStarred udo, M360.Starred model)
        {
            // A null or empty model field means "leave as is". For example, a model with only Name
            // set changes udo.Name and nothing else, so this path cannot clear a field to null.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_MainOrderCode.HasValue) udo.U_MainOrderCode = model.U_MainOrderCode.Value;
            if (model.U_TaskCode.HasValue) udo.U_TaskCode = model.U_TaskCode.Value;
            if (model.U_CheckpointCode.HasValue) udo.U_CheckpointCode = model.U_CheckpointCode.Value;
            if (model.U_Type.HasValue) udo.U_Type = model.U_Type.Value;
            if (model.U_User != null) udo.U_User = model.U_User;

            // UDFy przez helper potomków 
            UDFsToUdo(udo, model, true);
            // The passed-in object is changed in place and returned, not copied.
            return udo;
        }

        public override IStarred FillNew(IStarred udo, M360.Starred model)
        {
            // The rules match Update, so any value the new udo already holds survives wherever the
            // model field is null.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_MainOrderCode.HasValue) udo.U_MainOrderCode = model.U_MainOrderCode.Value;
            if (model.U_TaskCode.HasValue) udo.U_TaskCode = model.U_TaskCode.Value;
            if (model.U_CheckpointCode.HasValue) udo.U_CheckpointCode = model.U_CheckpointCode.Value;
            if (model.U_Type.HasValue) udo.U_Type = model.U_Type.Value;
            if (model.U_User != null) udo.U_User = model.U_User;

            // UDFy przez helper potomków 
            UDFsToUdo(udo, model, true);
            return udo;
        }

        protected override IStarred FillNewExtended(IStarred udo, M360.Starred model)
        {
            // The body matches FillNew, so both must change together.
            if (model.Code != null) udo.Code = model.Code;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_Description != null) udo.U_Description = model.U_Description;
            if (model.U_MainOrderCode.HasValue) udo.U_MainOrderCode = model.U_MainOrderCode.Value;
            if (model.U_TaskCode.HasValue) udo.U_TaskCode = model.U_TaskCode.Value;
            if (model.U_CheckpointCode.HasValue) udo.U_CheckpointCode = model.U_CheckpointCode.Value;
            if (model.U_Type.HasValue) udo.U_Type = model.U_Type.Value;
            if (model.U_User != null) udo.U_User = model.U_User;

            // UDFy przez helper potomków 
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
