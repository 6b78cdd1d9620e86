/*
 * Maps a temp-table record between the API object ITempTables and the plugin model, in both
 * directions. ToModel copies the code, name, prefix, table name, create date and delete date, then
 * calls UDFsToModel. Update, FillNew and FillNewExtended have the same body: each copies only the
 * fields the model leaves non-null and then calls UDFsToUdo with true. A null model field
 * therefore keeps whatever value the object already holds.
 */
using CylaLia.ProcessForce.API.Documents.Other.TempTablesManager;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TempTablesManager;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TempTablesManager
{
    public class TempTablesSerializer : ProcessForceUdoBeanSerializer<Models.Models.TempTablesManager.TempTables, ITempTables>
    {

        public override Models.Models.TempTablesManager.TempTables ToModel(ITempTables udo)
        {
            var model = new Models.Models.TempTablesManager.TempTables();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Prefix = udo.U_Prefix;
            model.U_Name = udo.U_Name;
            model.U_CreateDate = udo.U_CreateDate;
            model.U_DeleteDate = udo.U_DeleteDate;
            UDFsToModel(udo, model);
            return model;
        }

        public override ITempTables Update(ITempTables udo, Models.Models.TempTablesManager.TempTables model)
        {
            // Code and the two dates are nullable on the model and unwrapped with .Value only
            // after the null check, so an omitted value never overwrites the object's current one.
            if (model.Code != null) udo.Code = model.Code.Value;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Prefix != null) udo.U_Prefix = model.U_Prefix;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_CreateDate != null) udo.U_CreateDate = model.U_CreateDate.Value;
            if (model.U_DeleteDate != null) udo.U_DeleteDate = model.U_DeleteDate.Value;
            UDFsToUdo(udo, model, true);
            return udo;
        }

        public override ITempTables FillNew(ITempTables udo, Models.Models.TempTablesManager.TempTables model)
        {
            if (model.Code != null) udo.Code = model.Code.Value;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Prefix != null) udo.U_Prefix = model.U_Prefix;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_CreateDate != null) udo.U_CreateDate = model.U_CreateDate.Value;
            if (model.U_DeleteDate != null) udo.U_DeleteDate = model.U_DeleteDate.Value;
            // FillNew matches Update line for line, so a new record gets no values beyond those
            // the model supplies.
            UDFsToUdo(udo, model, true);
            return udo;
        }
        protected override ITempTables FillNewExtended(ITempTables udo, Models.Models.TempTablesManager.TempTables model)
        {
            if (model.Code != null) udo.Code = model.Code.Value;
            if (model.Name != null) udo.Name = model.Name;
            if (model.U_Prefix != null) udo.U_Prefix = model.U_Prefix;
            if (model.U_Name != null) udo.U_Name = model.U_Name;
            if (model.U_CreateDate != null) udo.U_CreateDate = model.U_CreateDate.Value;
            if (model.U_DeleteDate != null) udo.U_DeleteDate = model.U_DeleteDate.Value;
            // Unlike the TestProperty and TestPropertyGroup serializers, this FillNewExtended
            // writes no system fields through the indexer; it repeats the FillNew body.
            UDFsToUdo(udo, model, true);
            return udo;
        }

    }
}
