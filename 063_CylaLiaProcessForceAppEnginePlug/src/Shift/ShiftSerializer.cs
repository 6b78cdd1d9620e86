/*
 * Maps a shift record between the API document interface and the plugin model, in both directions.
 * ToModel builds a new model from the document. Update, FillNew and FillNewExtended write model
 * values onto the document they are given and return that same document. Every method calls
 * UDFsToModel or UDFsToUdo as its last mapping step. FillNewExtended alone also writes the system
 * fields, through the document's string indexer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Shift;
using CylaLia.ProcessForce.API.Documents.Shift;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Shift
{
    /**
     * UDO Shift Serializer
     */
    public class ShiftSerializer : ProcessForceUdoBeanSerializer<Models.Models.Shift.Shift, API.Documents.Shift.IShift>
    {
        /// <summary>
        /// Creates a fresh model on every call and copies every field without checks, so a null on
        /// the document stays null on the model.
        /// </summary>
        public override Models.Models.Shift.Shift ToModel(API.Documents.Shift.IShift udo)
        {
            Models.Models.Shift.Shift model = new Models.Models.Shift.Shift();
            model.Code = udo.Code;
            model.Name = udo.Name;
            model.DocEntry = udo.DocEntry;
            model.Object = udo.Object;
            model.LogInst = udo.LogInst;
            model.UserSign = udo.UserSign;
            model.U_ShfCode = udo.U_ShfCode;
            model.U_ShfName = udo.U_ShfName;
            model.U_ShfRemarks = udo.U_ShfRemarks;
            
           
            UDFsToModel(udo, model);
           

            return model;
        }
        /// <summary>
        /// Code, name and remarks are kept unless the model supplies a non-null value.
        /// </summary>
        public override API.Documents.Shift.IShift Update(API.Documents.Shift.IShift udo, Models.Models.Shift.Shift model)
        {
             // A null field means "leave unchanged", so a partial model only overwrites the fields
             // it carries.
             if (model.U_ShfCode!= null) udo.U_ShfCode = model.U_ShfCode;
             if (model.U_ShfName!= null) udo.U_ShfName = model.U_ShfName;



             if (model.U_ShfRemarks!= null) udo.U_ShfRemarks = model.U_ShfRemarks;




            UDFsToUdo(udo, model);
            
            
            return udo;
        }
        /// <summary>
        /// The code is always written and the other fields only when non-null.
        /// </summary>
        public override API.Documents.Shift.IShift FillNew(API.Documents.Shift.IShift udo, Models.Models.Shift.Shift model)
        {
             udo.U_ShfCode = model.U_ShfCode;
             if (model.U_ShfName!= null) udo.U_ShfName = model.U_ShfName;



             if (model.U_ShfRemarks!= null) udo.U_ShfRemarks = model.U_ShfRemarks;



            UDFsToUdo(udo, model);

            return udo;
        }

        protected override API.Documents.Shift.IShift FillNewExtended(API.Documents.Shift.IShift udo, Models.Models.Shift.Shift model)
        {
            // System fields have no setters in the other write methods. Here they go through the
            // string-key indexer and are written even when null, unlike the name and remarks
            // below.
            udo["Code"]= model.Code;
            udo["Name"]= model.Name;
            udo["DocEntry"]= model.DocEntry;
            udo["Object"]= model.Object;
            udo["LogInst"]= model.LogInst;
            udo["UserSign"]= model.UserSign;
            udo.U_ShfCode = model.U_ShfCode;
             if (model.U_ShfName!= null) udo.U_ShfName = model.U_ShfName;



             if (model.U_ShfRemarks!= null) udo.U_ShfRemarks = model.U_ShfRemarks;


            UDFsToUdo(udo, model);

            return udo;
        }
    }
}
