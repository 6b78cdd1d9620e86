/*
 * Maps a vehicle inspection between the plugin's model class and the ProcessForce API document
 * interface, in both directions. ToModel reads the fields off the API object into a new model and
 * converts each yes/no flag between the two YesNoType enums, then calls the base class's
 * UDFsToModel. Update, FillNew and FillNewExtended go the other way: they write onto the API
 * object passed in, skip every model value that is null, then call UDFsToUdo and return that same
 * object. Only FillNewExtended also writes the system fields, and it does so through the string
 * indexer. The field list is repeated in all four methods, so adding or renaming a field means
 * editing each of them.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspection;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.VehicleInspection
{
    using VehicleInspection = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspection.VehicleInspection;

    /// <summary>
    /// Serializer for one document type. The base class is given the model type first and the API
    /// interface second, and these overrides supply only the field-by-field copying for that pair.
    /// It declares no fields, so an instance holds no state of its own between calls.
    /// </summary>
    public class VehicleInspectionSerializer : ProcessForceUdoBeanSerializer<VehicleInspection, CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection>
    {
        /// <summary>
        /// Builds a fresh model on every call and never changes the API object. Every value is read
        /// straight from the API object with no null checks. As a result, the model's nullable
        /// members are filled even when the API holds a default, for example 0 or an empty string.
        /// </summary>
        public override VehicleInspection ToModel(CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection udo)
        {
            var model = new VehicleInspection();

            // The system fields DocEntry through Status are copied here for reading only. Update
            // and FillNew never write them back, and only FillNewExtended sends them to the API
            // object.
            model.DocEntry = udo.DocEntry;
            model.DocNum = udo.DocNum;
            model.Period = udo.Period;
            model.Instance = udo.Instance;
            model.Series = udo.Series;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.Status = udo.Status;
            model.U_Created = udo.U_Created;
            model.U_GRCode = udo.U_GRCode;
            model.U_ObjType = udo.U_ObjType;
            model.U_TrackLicPlate = udo.U_TrackLicPlate;
            model.U_TrailerNumber = udo.U_TrailerNumber;
            model.U_ContainerNumber = udo.U_ContainerNumber;
            // This is an explicit cast from the API's YesNoType to the model's nullable YesNoType.
            // An enum-to-enum cast keeps the underlying number rather than matching member names.
            // The two enums must therefore keep the same numeric values for each member, or a Yes
            // could arrive as a different member. The write methods cast in the reverse direction.
            model.U_Covered = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Covered);
            model.U_Closed = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Closed);
            model.U_Clean = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Clean);
            model.U_Dry = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Dry);
            model.U_ChemSp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_ChemSp);
            model.U_Rubbish = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Rubbish);
            model.U_SpProd = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_SpProd);
            model.U_OdorInsp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_OdorInsp);
            model.U_PestInsp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PestInsp);
            model.U_PgInsp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_PgInsp);
            model.U_Temp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udo.U_Temp);
            // The reason-code fields and the remarks fields below are copied as they are, with no
            // conversion. Their types on both sides are taken as they stand, so no trimming or
            // defaulting happens here.
            model.U_RC_ChemSpills_1 = udo.U_RC_ChemSpills_1;
            model.U_RC_ChemSpills_2 = udo.U_RC_ChemSpills_2;
            model.U_RC_ChemSpills_3 = udo.U_RC_ChemSpills_3;
            model.U_RC_Rubbish_1 = udo.U_RC_Rubbish_1;
            model.U_RC_Rubbish_2 = udo.U_RC_Rubbish_2;
            model.U_RC_Rubbish_3 = udo.U_RC_Rubbish_3;
            model.U_RC_SpProd_1 = udo.U_RC_SpProd_1;
            model.U_RC_SpProd_2 = udo.U_RC_SpProd_2;
            model.U_RC_SpProd_3 = udo.U_RC_SpProd_3;
            model.U_RC_OdorInsp_1 = udo.U_RC_OdorInsp_1;
            model.U_RC_OdorInsp_2 = udo.U_RC_OdorInsp_2;
            model.U_RC_OdorInsp_3 = udo.U_RC_OdorInsp_3;
            model.U_RC_PestInsp_1 = udo.U_RC_PestInsp_1;
            model.U_RC_PestInsp_2 = udo.U_RC_PestInsp_2;
            model.U_RC_PestInsp_3 = udo.U_RC_PestInsp_3;
            model.U_RC_PgInsp_1 = udo.U_RC_PgInsp_1;
            model.U_RC_PgInsp_2 = udo.U_RC_PgInsp_2;
            model.U_RC_PgInsp_3 = udo.U_RC_PgInsp_3;
            model.U_RC_Temp = udo.U_RC_Temp;
            model.U_RC_Temp1 = udo.U_RC_Temp1;
            model.U_RC_Temp2 = udo.U_RC_Temp2;
            model.U_Covered_Remarks = udo.U_Covered_Remarks;
            model.U_Closed_Remarks = udo.U_Closed_Remarks;
            model.U_Dry_Remarks = udo.U_Dry_Remarks;
            model.U_ChemSpills_Remarks = udo.U_ChemSpills_Remarks;
            model.U_Rubbish_Remarks = udo.U_Rubbish_Remarks;
            model.U_SpProducts_Remarks = udo.U_SpProducts_Remarks;
            model.U_OdorInsp_Remarks = udo.U_OdorInsp_Remarks;
            model.U_PestInsp_Remarks = udo.U_PestInsp_Remarks;
            model.U_PgInsp_Remarks = udo.U_PgInsp_Remarks;
            model.U_Temp_Remarks = udo.U_Temp_Remarks;
            model.U_Remarks = udo.U_Remarks;

            // This runs after all the fixed fields are set, so anything the base method writes to
            // the model lands last. The model returned is the same instance the base method
            // received.
            UDFsToModel(udo, model);

            return model;
        }

        /// <summary>
        /// Copies model values onto an existing API object and returns that object. A null model
        /// member means "leave unchanged". For example, if model.U_TrailerNumber is null,
        /// udo.U_TrailerNumber keeps whatever it already held. This also means a caller cannot
        /// blank out a field by sending null. DocEntry, DocNum and the other system fields are not
        /// touched here.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection Update(CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection udo, VehicleInspection model)
        {
            // Series is nullable on the model, and the int cast unwraps it only after the null
            // check. If model.Series is 5, udo.Series becomes 5. If it is null, the existing
            // series number stays.
            if (model.Series != null)
                udo.Series = (int)model.Series;

            // The DateTime cast unwraps the nullable date in the same way. Without the null check,
            // a null U_Created would throw on the cast instead of being skipped.
            if (model.U_Created != null)
                udo.U_Created = (DateTime)model.U_Created;

            if (model.U_GRCode != null)
                udo.U_GRCode = model.U_GRCode;

            if (model.U_ObjType != null)
                udo.U_ObjType = model.U_ObjType;

            if (model.U_TrackLicPlate != null)
                udo.U_TrackLicPlate = model.U_TrackLicPlate;

            if (model.U_TrailerNumber != null)
                udo.U_TrailerNumber = model.U_TrailerNumber;

            if (model.U_ContainerNumber != null)
                udo.U_ContainerNumber = model.U_ContainerNumber;

            // This does the reverse of the ToModel conversion: the model's nullable YesNoType is
            // cast to the API's YesNoType by numeric value. The null check comes first because
            // casting a null nullable enum to a non-nullable one throws.
            if (model.U_Covered != null)
                udo.U_Covered = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Covered;

            if (model.U_Closed != null)
                udo.U_Closed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Closed;

            if (model.U_Clean != null)
                udo.U_Clean = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Clean;

            if (model.U_Dry != null)
                udo.U_Dry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Dry;

            if (model.U_ChemSp != null)
                udo.U_ChemSp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_ChemSp;

            if (model.U_Rubbish != null)
                udo.U_Rubbish = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Rubbish;

            if (model.U_SpProd != null)
                udo.U_SpProd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_SpProd;

            if (model.U_OdorInsp != null)
                udo.U_OdorInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OdorInsp;

            if (model.U_PestInsp != null)
                udo.U_PestInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PestInsp;

            if (model.U_PgInsp != null)
                udo.U_PgInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PgInsp;

            if (model.U_Temp != null)
                udo.U_Temp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Temp;

            // The reason-code fields are set one by one. Each is guarded on its own, so a model
            // with only some of the three reason codes filled changes only those slots on the API
            // object.
            if (model.U_RC_ChemSpills_1 != null)
                udo.U_RC_ChemSpills_1 = model.U_RC_ChemSpills_1;

            if (model.U_RC_ChemSpills_2 != null)
                udo.U_RC_ChemSpills_2 = model.U_RC_ChemSpills_2;

            if (model.U_RC_ChemSpills_3 != null)
                udo.U_RC_ChemSpills_3 = model.U_RC_ChemSpills_3;

            if (model.U_RC_Rubbish_1 != null)
                udo.U_RC_Rubbish_1 = model.U_RC_Rubbish_1;

            if (model.U_RC_Rubbish_2 != null)
                udo.U_RC_Rubbish_2 = model.U_RC_Rubbish_2;

            if (model.U_RC_Rubbish_3 != null)
                udo.U_RC_Rubbish_3 = model.U_RC_Rubbish_3;

            if (model.U_RC_SpProd_1 != null)
                udo.U_RC_SpProd_1 = model.U_RC_SpProd_1;

            if (model.U_RC_SpProd_2 != null)
                udo.U_RC_SpProd_2 = model.U_RC_SpProd_2;

            if (model.U_RC_SpProd_3 != null)
                udo.U_RC_SpProd_3 = model.U_RC_SpProd_3;

            if (model.U_RC_OdorInsp_1 != null)
                udo.U_RC_OdorInsp_1 = model.U_RC_OdorInsp_1;

            if (model.U_RC_OdorInsp_2 != null)
                udo.U_RC_OdorInsp_2 = model.U_RC_OdorInsp_2;

            if (model.U_RC_OdorInsp_3 != null)
                udo.U_RC_OdorInsp_3 = model.U_RC_OdorInsp_3;

            if (model.U_RC_PestInsp_1 != null)
                udo.U_RC_PestInsp_1 = model.U_RC_PestInsp_1;

            if (model.U_RC_PestInsp_2 != null)
                udo.U_RC_PestInsp_2 = model.U_RC_PestInsp_2;

            if (model.U_RC_PestInsp_3 != null)
                udo.U_RC_PestInsp_3 = model.U_RC_PestInsp_3;

            if (model.U_RC_PgInsp_1 != null)
                udo.U_RC_PgInsp_1 = model.U_RC_PgInsp_1;

            if (model.U_RC_PgInsp_2 != null)
                udo.U_RC_PgInsp_2 = model.U_RC_PgInsp_2;

            if (model.U_RC_PgInsp_3 != null)
                udo.U_RC_PgInsp_3 = model.U_RC_PgInsp_3;

            // U_RC_Temp, U_RC_Temp1 and U_RC_Temp2 follow a different naming pattern from the
            // numbered reason codes above. They are still mapped by their exact names on both
            // sides.
            if (model.U_RC_Temp != null)
                udo.U_RC_Temp = model.U_RC_Temp;

            if (model.U_RC_Temp1 != null)
                udo.U_RC_Temp1 = model.U_RC_Temp1;

            if (model.U_RC_Temp2 != null)
                udo.U_RC_Temp2 = model.U_RC_Temp2;

            // The remarks fields use the same skip-on-null rule. An empty string is not null, so
            // it is written and will overwrite existing text.
            if (model.U_Covered_Remarks != null)
                udo.U_Covered_Remarks = model.U_Covered_Remarks;

            if (model.U_Closed_Remarks != null)
                udo.U_Closed_Remarks = model.U_Closed_Remarks;

            if (model.U_Dry_Remarks != null)
                udo.U_Dry_Remarks = model.U_Dry_Remarks;

            if (model.U_ChemSpills_Remarks != null)
                udo.U_ChemSpills_Remarks = model.U_ChemSpills_Remarks;

            if (model.U_Rubbish_Remarks != null)
                udo.U_Rubbish_Remarks = model.U_Rubbish_Remarks;

            if (model.U_SpProducts_Remarks != null)
                udo.U_SpProducts_Remarks = model.U_SpProducts_Remarks;

            if (model.U_OdorInsp_Remarks != null)
                udo.U_OdorInsp_Remarks = model.U_OdorInsp_Remarks;

            if (model.U_PestInsp_Remarks != null)
                udo.U_PestInsp_Remarks = model.U_PestInsp_Remarks;

            if (model.U_PgInsp_Remarks != null)
                udo.U_PgInsp_Remarks = model.U_PgInsp_Remarks;

            if (model.U_Temp_Remarks != null)
                udo.U_Temp_Remarks = model.U_Temp_Remarks;

            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // This is called after the fixed fields are written, with true as the third argument.
            // FillNew and FillNewExtended make the same call with the same argument.
            UDFsToUdo(udo, model, true);

            // This returns the caller's own object, changed in place rather than copied. A caller
            // can therefore ignore the return value and keep using its reference.
            return udo;
        }
        /// <summary>
        /// This has the same steps in the same order as Update: the fixed fields with skip-on-null,
        /// then UDFsToUdo. Like Update, it does not set DocEntry, DocNum or the other system
        /// fields. Any change to a field mapping here usually has to be repeated in Update and
        /// FillNewExtended.
        /// </summary>
        public override CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection FillNew(CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection udo, VehicleInspection model)
        {
            // Series is written only when the model carries one. Otherwise udo.Series keeps
            // whatever value the object already had when it was passed in.
            if (model.Series != null)
                udo.Series = (int)model.Series;

            if (model.U_Created != null)
                udo.U_Created = (DateTime)model.U_Created;

            if (model.U_GRCode != null)
                udo.U_GRCode = model.U_GRCode;

            if (model.U_ObjType != null)
                udo.U_ObjType = model.U_ObjType;

            if (model.U_TrackLicPlate != null)
                udo.U_TrackLicPlate = model.U_TrackLicPlate;

            if (model.U_TrailerNumber != null)
                udo.U_TrailerNumber = model.U_TrailerNumber;

            if (model.U_ContainerNumber != null)
                udo.U_ContainerNumber = model.U_ContainerNumber;

            // Each yes/no flag is converted by numeric enum cast only when it is set. A null flag
            // leaves the API object's current value in place.
            if (model.U_Covered != null)
                udo.U_Covered = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Covered;

            if (model.U_Closed != null)
                udo.U_Closed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Closed;

            if (model.U_Clean != null)
                udo.U_Clean = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Clean;

            if (model.U_Dry != null)
                udo.U_Dry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Dry;

            if (model.U_ChemSp != null)
                udo.U_ChemSp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_ChemSp;

            if (model.U_Rubbish != null)
                udo.U_Rubbish = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Rubbish;

            if (model.U_SpProd != null)
                udo.U_SpProd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_SpProd;

            if (model.U_OdorInsp != null)
                udo.U_OdorInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OdorInsp;

            if (model.U_PestInsp != null)
                udo.U_PestInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PestInsp;

            if (model.U_PgInsp != null)
                udo.U_PgInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PgInsp;

            if (model.U_Temp != null)
                udo.U_Temp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Temp;

            // Each of the three reason-code slots per check is guarded independently, so any
            // subset of them can be filled.
            if (model.U_RC_ChemSpills_1 != null)
                udo.U_RC_ChemSpills_1 = model.U_RC_ChemSpills_1;

            if (model.U_RC_ChemSpills_2 != null)
                udo.U_RC_ChemSpills_2 = model.U_RC_ChemSpills_2;

            if (model.U_RC_ChemSpills_3 != null)
                udo.U_RC_ChemSpills_3 = model.U_RC_ChemSpills_3;

            if (model.U_RC_Rubbish_1 != null)
                udo.U_RC_Rubbish_1 = model.U_RC_Rubbish_1;

            if (model.U_RC_Rubbish_2 != null)
                udo.U_RC_Rubbish_2 = model.U_RC_Rubbish_2;

            if (model.U_RC_Rubbish_3 != null)
                udo.U_RC_Rubbish_3 = model.U_RC_Rubbish_3;

            if (model.U_RC_SpProd_1 != null)
                udo.U_RC_SpProd_1 = model.U_RC_SpProd_1;

            if (model.U_RC_SpProd_2 != null)
                udo.U_RC_SpProd_2 = model.U_RC_SpProd_2;

            if (model.U_RC_SpProd_3 != null)
                udo.U_RC_SpProd_3 = model.U_RC_SpProd_3;

            if (model.U_RC_OdorInsp_1 != null)
                udo.U_RC_OdorInsp_1 = model.U_RC_OdorInsp_1;

            if (model.U_RC_OdorInsp_2 != null)
                udo.U_RC_OdorInsp_2 = model.U_RC_OdorInsp_2;

            if (model.U_RC_OdorInsp_3 != null)
                udo.U_RC_OdorInsp_3 = model.U_RC_OdorInsp_3;

            if (model.U_RC_PestInsp_1 != null)
                udo.U_RC_PestInsp_1 = model.U_RC_PestInsp_1;

            if (model.U_RC_PestInsp_2 != null)
                udo.U_RC_PestInsp_2 = model.U_RC_PestInsp_2;

            if (model.U_RC_PestInsp_3 != null)
                udo.U_RC_PestInsp_3 = model.U_RC_PestInsp_3;

            if (model.U_RC_PgInsp_1 != null)
                udo.U_RC_PgInsp_1 = model.U_RC_PgInsp_1;

            if (model.U_RC_PgInsp_2 != null)
                udo.U_RC_PgInsp_2 = model.U_RC_PgInsp_2;

            if (model.U_RC_PgInsp_3 != null)
                udo.U_RC_PgInsp_3 = model.U_RC_PgInsp_3;

            if (model.U_RC_Temp != null)
                udo.U_RC_Temp = model.U_RC_Temp;

            if (model.U_RC_Temp1 != null)
                udo.U_RC_Temp1 = model.U_RC_Temp1;

            if (model.U_RC_Temp2 != null)
                udo.U_RC_Temp2 = model.U_RC_Temp2;

            // The remarks fields are written only when non-null. An empty string still counts as a
            // value and is written.
            if (model.U_Covered_Remarks != null)
                udo.U_Covered_Remarks = model.U_Covered_Remarks;

            if (model.U_Closed_Remarks != null)
                udo.U_Closed_Remarks = model.U_Closed_Remarks;

            if (model.U_Dry_Remarks != null)
                udo.U_Dry_Remarks = model.U_Dry_Remarks;

            if (model.U_ChemSpills_Remarks != null)
                udo.U_ChemSpills_Remarks = model.U_ChemSpills_Remarks;

            if (model.U_Rubbish_Remarks != null)
                udo.U_Rubbish_Remarks = model.U_Rubbish_Remarks;

            if (model.U_SpProducts_Remarks != null)
                udo.U_SpProducts_Remarks = model.U_SpProducts_Remarks;

            if (model.U_OdorInsp_Remarks != null)
                udo.U_OdorInsp_Remarks = model.U_OdorInsp_Remarks;

            if (model.U_PestInsp_Remarks != null)
                udo.U_PestInsp_Remarks = model.U_PestInsp_Remarks;

            if (model.U_PgInsp_Remarks != null)
                udo.U_PgInsp_Remarks = model.U_PgInsp_Remarks;

            if (model.U_Temp_Remarks != null)
                udo.U_Temp_Remarks = model.U_Temp_Remarks;

            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // This is called after the fixed fields, with the same arguments as in Update.
            UDFsToUdo(udo, model, true);

            return udo;
        }

        /// <summary>
        /// Does what FillNew does, but first sets the system fields from the model. This is the
        /// only method in the class that writes DocEntry, DocNum, Period, Instance, Object,
        /// LogInst, UserSign and Status. It is protected, so callers outside the class hierarchy
        /// cannot invoke it directly.
        /// </summary>
        protected override CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection FillNewExtended(CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection.IVehicleInspection udo, VehicleInspection model)
        {
            // The system fields are assigned through the string indexer rather than typed
            // properties. Each key must match the API field name exactly. Unlike every other field
            // in the class, these eight are written with no null check, so a null model value is
            // passed to the indexer as null.
            udo["DocEntry"] = model.DocEntry;
            udo["DocNum"] = model.DocNum;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            // From here on, the body repeats FillNew: every remaining field is written only when
            // the model value is non-null.
            if (model.Series != null)
                udo.Series = (int)model.Series;

            if (model.U_Created != null)
                udo.U_Created = (DateTime)model.U_Created;

            if (model.U_GRCode != null)
                udo.U_GRCode = model.U_GRCode;

            if (model.U_ObjType != null)
                udo.U_ObjType = model.U_ObjType;

            if (model.U_TrackLicPlate != null)
                udo.U_TrackLicPlate = model.U_TrackLicPlate;

            if (model.U_TrailerNumber != null)
                udo.U_TrailerNumber = model.U_TrailerNumber;

            if (model.U_ContainerNumber != null)
                udo.U_ContainerNumber = model.U_ContainerNumber;

            // This is the same numeric cast to the API's YesNoType as in Update. It happens only
            // after the null check, since unwrapping a null nullable enum would throw.
            if (model.U_Covered != null)
                udo.U_Covered = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Covered;

            if (model.U_Closed != null)
                udo.U_Closed = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Closed;

            if (model.U_Clean != null)
                udo.U_Clean = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Clean;

            if (model.U_Dry != null)
                udo.U_Dry = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Dry;

            if (model.U_ChemSp != null)
                udo.U_ChemSp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_ChemSp;

            if (model.U_Rubbish != null)
                udo.U_Rubbish = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Rubbish;

            if (model.U_SpProd != null)
                udo.U_SpProd = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_SpProd;

            if (model.U_OdorInsp != null)
                udo.U_OdorInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OdorInsp;

            if (model.U_PestInsp != null)
                udo.U_PestInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PestInsp;

            if (model.U_PgInsp != null)
                udo.U_PgInsp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_PgInsp;

            if (model.U_Temp != null)
                udo.U_Temp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Temp;

            // The reason-code fields are guarded one at a time, as in the other write methods.
            if (model.U_RC_ChemSpills_1 != null)
                udo.U_RC_ChemSpills_1 = model.U_RC_ChemSpills_1;

            if (model.U_RC_ChemSpills_2 != null)
                udo.U_RC_ChemSpills_2 = model.U_RC_ChemSpills_2;

            if (model.U_RC_ChemSpills_3 != null)
                udo.U_RC_ChemSpills_3 = model.U_RC_ChemSpills_3;

            if (model.U_RC_Rubbish_1 != null)
                udo.U_RC_Rubbish_1 = model.U_RC_Rubbish_1;

            if (model.U_RC_Rubbish_2 != null)
                udo.U_RC_Rubbish_2 = model.U_RC_Rubbish_2;

            if (model.U_RC_Rubbish_3 != null)
                udo.U_RC_Rubbish_3 = model.U_RC_Rubbish_3;

            if (model.U_RC_SpProd_1 != null)
                udo.U_RC_SpProd_1 = model.U_RC_SpProd_1;

            if (model.U_RC_SpProd_2 != null)
                udo.U_RC_SpProd_2 = model.U_RC_SpProd_2;

            if (model.U_RC_SpProd_3 != null)
                udo.U_RC_SpProd_3 = model.U_RC_SpProd_3;

            if (model.U_RC_OdorInsp_1 != null)
                udo.U_RC_OdorInsp_1 = model.U_RC_OdorInsp_1;

            if (model.U_RC_OdorInsp_2 != null)
                udo.U_RC_OdorInsp_2 = model.U_RC_OdorInsp_2;

            if (model.U_RC_OdorInsp_3 != null)
                udo.U_RC_OdorInsp_3 = model.U_RC_OdorInsp_3;

            if (model.U_RC_PestInsp_1 != null)
                udo.U_RC_PestInsp_1 = model.U_RC_PestInsp_1;

            if (model.U_RC_PestInsp_2 != null)
                udo.U_RC_PestInsp_2 = model.U_RC_PestInsp_2;

            if (model.U_RC_PestInsp_3 != null)
                udo.U_RC_PestInsp_3 = model.U_RC_PestInsp_3;

            if (model.U_RC_PgInsp_1 != null)
                udo.U_RC_PgInsp_1 = model.U_RC_PgInsp_1;

            if (model.U_RC_PgInsp_2 != null)
                udo.U_RC_PgInsp_2 = model.U_RC_PgInsp_2;

            if (model.U_RC_PgInsp_3 != null)
                udo.U_RC_PgInsp_3 = model.U_RC_PgInsp_3;

            if (model.U_RC_Temp != null)
                udo.U_RC_Temp = model.U_RC_Temp;

            if (model.U_RC_Temp1 != null)
                udo.U_RC_Temp1 = model.U_RC_Temp1;

            if (model.U_RC_Temp2 != null)
                udo.U_RC_Temp2 = model.U_RC_Temp2;

            // The remarks fields follow the same skip-on-null rule as elsewhere.
            if (model.U_Covered_Remarks != null)
                udo.U_Covered_Remarks = model.U_Covered_Remarks;

            if (model.U_Closed_Remarks != null)
                udo.U_Closed_Remarks = model.U_Closed_Remarks;

            if (model.U_Dry_Remarks != null)
                udo.U_Dry_Remarks = model.U_Dry_Remarks;

            if (model.U_ChemSpills_Remarks != null)
                udo.U_ChemSpills_Remarks = model.U_ChemSpills_Remarks;

            if (model.U_Rubbish_Remarks != null)
                udo.U_Rubbish_Remarks = model.U_Rubbish_Remarks;

            if (model.U_SpProducts_Remarks != null)
                udo.U_SpProducts_Remarks = model.U_SpProducts_Remarks;

            if (model.U_OdorInsp_Remarks != null)
                udo.U_OdorInsp_Remarks = model.U_OdorInsp_Remarks;

            if (model.U_PestInsp_Remarks != null)
                udo.U_PestInsp_Remarks = model.U_PestInsp_Remarks;

            if (model.U_PgInsp_Remarks != null)
                udo.U_PgInsp_Remarks = model.U_PgInsp_Remarks;

            if (model.U_Temp_Remarks != null)
                udo.U_Temp_Remarks = model.U_Temp_Remarks;

            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;

            // The call and its arguments match Update and FillNew. It comes after both the indexer
            // writes and the typed setters, so whatever it writes is applied last.
            UDFsToUdo(udo, model, true);

            // This returns the same object that came in, now holding both the system fields and
            // the filled fields.
            return udo;
        }
    }
}
