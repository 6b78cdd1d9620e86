/*
 * Maps an inspection-point record between the ProcessForce API object and the plugin's model, in
 * both directions. ToModel builds a new model from every standard field and then adds the
 * user-defined fields. Update, FillNew and FillNewExtended write a model back onto an existing API
 * object using the same field set. On that write path, a null string or an empty nullable enum in
 * the model means "keep the API value", so a partial model changes only the fields it carries.
 * Enum values move between the API and model enum types by numeric cast, not by name.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.MESInspectionPoint
{
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint;
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
    using CylaLia.ProcessForce.AppEngine.Plugin.Serializers;

    /// <summary>
    /// This class performs serializing operations between API object IMESInspectionPoint use CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint namespace and Model MESInspectionPoint from Models.Models.MESInspectionPoint namespace
    /// </summary>
    public class MESInspectionPointSerializer : ProcessForceUdoBeanSerializer<Models.MESInspectionPoint.MESInspectionPoint, IMESInspectionPoint>
    {
        /// <summary>
        /// This funtion converts a API MESInspectionPoint IMESInspectionPoint object from `CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint`namespace Model MESInspectionPoint `<see cref="Models.Models.MESInspectionPoint.MESInspectionPoint"/>` from `CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint` namespace.
        /// </summary>
        /// <param name="udo">Interface IMESInspectionPoint from `CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint`</param>
        /// <returns>Model MESInspectionPoint `<see cref="Models.Models.MESInspectionPoint.MESInspectionPoint"/>` from `CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint`</returns>
        public override Models.MESInspectionPoint.MESInspectionPoint ToModel(IMESInspectionPoint udo)
        {
            Models.MESInspectionPoint.MESInspectionPoint model = new Models.MESInspectionPoint.MESInspectionPoint();

            model.Code = udo.Code;
            model.Name = udo.Name;
            model.U_Description = udo.U_Description;
            model.U_Class = udo.U_Class;
            model.U_Category = udo.U_Category;
            // Both enum conversions go by underlying integer: an API value numbered 3 becomes
            // model value 3. A number with no matching member in the model enum still converts
            // without error and gives an unnamed value.
            model.U_DataType = (Enums.SQLDatatype?)udo.U_DataType;
            model.U_DirectionType = (Enums.Directiontype?)udo.U_DirectionType;
            model.U_Server = udo.U_Server;
            model.U_Database = udo.U_Database;
            model.U_Table = udo.U_Table;


            // User-defined fields are copied after the standard ones, into the same model instance
            // that is returned.
            UDFsToModel(udo, model);
            return model;
        }

        /// <summary>
        /// Writes only the fields the model actually carries. For example, a model with only Name
        /// set renames the record and leaves Code, Description, Class, Category, both enums,
        /// Server, Database and Table untouched.
        /// </summary>
        public override IMESInspectionPoint Update(IMESInspectionPoint udo, Models.MESInspectionPoint.MESInspectionPoint model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_Class != null)
                udo.U_Class = model.U_Class;
            if (model.U_Category != null)
                udo.U_Category = model.U_Category;
            // The check is HasValue rather than null because the model enums are nullable value
            // types. The cast back to the API enum is again by number.
            if (model.U_DataType.HasValue)
                udo.U_DataType = (global::CylaLia.ProcessForce.API.Enumerators.SQLDatatype)(model.U_DataType.Value);
            if (model.U_DirectionType.HasValue)
                udo.U_DirectionType = (global::CylaLia.ProcessForce.API.Enumerators.Directiontype)(model.U_DirectionType.Value);
            if (model.U_Server != null)
                udo.U_Server = model.U_Server;
            if (model.U_Database != null)
                udo.U_Database = model.U_Database;
            if (model.U_Table != null)
                udo.U_Table = model.U_Table;


            // Standard fields are written before the user-defined fields, and all three write
            // methods pass the same third argument.
            UDFsToUdo(udo, model, true);
            return udo;
        }
        /// <summary>
        /// Follows the same field rules as Update: null or empty model values are skipped, so the
        /// target object keeps whatever values it already had for them.
        /// </summary>
        public override IMESInspectionPoint FillNew(IMESInspectionPoint udo, Models.MESInspectionPoint.MESInspectionPoint model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_Class != null)
                udo.U_Class = model.U_Class;
            if (model.U_Category != null)
                udo.U_Category = model.U_Category;
            if (model.U_DataType.HasValue)
                udo.U_DataType = (global::CylaLia.ProcessForce.API.Enumerators.SQLDatatype)(model.U_DataType.Value);
            if (model.U_DirectionType.HasValue)
                udo.U_DirectionType = (global::CylaLia.ProcessForce.API.Enumerators.Directiontype)(model.U_DirectionType.Value);
            if (model.U_Server != null)
                udo.U_Server = model.U_Server;
            if (model.U_Database != null)
                udo.U_Database = model.U_Database;
            if (model.U_Table != null)
                udo.U_Table = model.U_Table;


            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Uses the same field set and skip rules as Update and FillNew. Code is written here like
        /// any other field, only when the model supplies it.
        /// </summary>
        protected override IMESInspectionPoint FillNewExtended(IMESInspectionPoint udo, Models.MESInspectionPoint.MESInspectionPoint model)
        {
            if (model.Code != null)
                udo.Code = model.Code;
            if (model.Name != null)
                udo.Name = model.Name;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_Class != null)
                udo.U_Class = model.U_Class;
            if (model.U_Category != null)
                udo.U_Category = model.U_Category;
            if (model.U_DataType.HasValue)
                udo.U_DataType = (global::CylaLia.ProcessForce.API.Enumerators.SQLDatatype)(model.U_DataType.Value);
            if (model.U_DirectionType.HasValue)
                udo.U_DirectionType = (global::CylaLia.ProcessForce.API.Enumerators.Directiontype)(model.U_DirectionType.Value);
            if (model.U_Server != null)
                udo.U_Server = model.U_Server;
            if (model.U_Database != null)
                udo.U_Database = model.U_Database;
            if (model.U_Table != null)
                udo.U_Table = model.U_Table;


            UDFsToUdo(udo, model, true);

            return udo;
        }
    }
}
