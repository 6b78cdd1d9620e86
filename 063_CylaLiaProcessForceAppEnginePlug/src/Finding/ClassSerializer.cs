/*
 * Maps one class row of a finding document, a class code plus a category code, to and from its
 * model. ToModel also reads the row's line number, but only FillNewExtended writes it back,
 * through the child bean's string indexer; Update and FillNew leave the row's line number as it
 * is.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Finding
{
    #region using

    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;

    #endregion using

    public class ClassSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.Finding.Class, IClass>
    {
        public override Models.Models.Finding.Class ToModel(IClass udoChild)
        {
            var udo = ((API.Core.IAdvancedUDOChildBean)udoChild).Parent;
            var model = new Models.Models.Finding.Class();

            model.U_ClassCode = udoChild.U_ClassCode;
            model.U_CategoryCode = udoChild.U_CategoryCode;
            // FindingSerializer.Update matches model rows to document rows by U_LineNum, so this
            // value must come back unchanged from the caller.
            model.U_LineNum = ((API.Core.IUDOChildBean)udoChild).U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IClass Update(IClass udoChild, Models.Models.Finding.Class model)
        {
            var udo = ((API.Core.IAdvancedUDOChildBean)udoChild).Parent;
            // Null codes are skipped, so a partial model leaves the existing values in place.
            if (model.U_ClassCode != null)
                udoChild.U_ClassCode = model.U_ClassCode;
            if (model.U_CategoryCode != null)
                udoChild.U_CategoryCode = model.U_CategoryCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override IClass FillNew(IClass udoChild, Models.Models.Finding.Class model)
        {
            var udo = ((API.Core.IAdvancedUDOChildBean)udoChild).Parent;
            if (model.U_ClassCode != null)
                udoChild.U_ClassCode = model.U_ClassCode;
            if (model.U_CategoryCode != null)
                udoChild.U_CategoryCode = model.U_CategoryCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IClass FillNewExtended(IClass udoChild, Models.Models.Finding.Class model)
        {
            // The extended fill writes the model's line number before the null-guarded code
            // fields, and it writes it even when the value is 0.
            var udo = ((API.Core.IAdvancedUDOChildBean)udoChild).Parent;
            ((API.Core.IUDOChildBean)udoChild)["U_LineNum"] = model.U_LineNum;
            if (model.U_ClassCode != null)
                udoChild.U_ClassCode = model.U_ClassCode;
            if (model.U_CategoryCode != null)
                udoChild.U_CategoryCode = model.U_CategoryCode;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
