/*
 * Converts down-time lines between the API child bean and the plugin model, in both directions.
 * ToModel reads the reason code, remarks, type and line number from the bean. It then calls the
 * base class's UDFsToModel to carry the user-defined fields. Update, FillNew and FillNewExtended
 * write back only the non-null reason code, remarks and type, then call UDFsToUdo. Of the three,
 * only FillNewExtended also sets the line number, through the bean's string indexer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DownTime;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.DownTime
{
    public class DownTimeLinesSerializer : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines, CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines>
    {
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines ToModel(CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines udoChild)
        {
            // The as-cast yields null for a bean that does not implement IAdvancedUDOChildBean,
            // and reading Parent then throws NullReferenceException, so each method here needs
            // such a bean.
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines DownTimeLines = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines();
            DownTimeLines.U_ReasonCode = udoChild.U_ReasonCode;
            DownTimeLines.U_Remarks = udoChild.U_Remarks;
            DownTimeLines.U_Type = udoChild.U_Type;
            // The line number goes into the model, but Update and FillNew never write it back, so
            // the bean keeps its own number on those paths.
            DownTimeLines.U_LineNum = udoChild.U_LineNum;

            // User-defined fields are copied after the fixed fields, on the same model instance
            // that is returned.
            UDFsToModel(udoChild, DownTimeLines);
            return DownTimeLines;
        }

        public override CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines Update(
          CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines udoChild,
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // A null in the model means "leave as is", so this path cannot clear a field to null;
            // it can set an empty string, which is not null.
            if (model.U_ReasonCode != null)
                udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Type != null)
                udoChild.U_Type = model.U_Type;
            // The same true argument is passed on all three write paths, so user-defined fields
            // are handled alike for updates and new lines.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        public override CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines FillNew(
          CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines udoChild,
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_ReasonCode != null)
                udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Type != null)
                udoChild.U_Type = model.U_Type;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines FillNewExtended(
          CylaLia.ProcessForce.API.Documents.DownTime.IDownTimeLines udoChild,
          CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime.DownTimeLines model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The line number is written without a null check, so whatever the model holds,
            // including an unset value, lands on the new bean.
            udoChild["U_LineNum"] = (object)model.U_LineNum;
            if (model.U_ReasonCode != null)
                udoChild.U_ReasonCode = model.U_ReasonCode;
            if (model.U_Remarks != null)
                udoChild.U_Remarks = model.U_Remarks;
            if (model.U_Type != null)
                udoChild.U_Type = model.U_Type;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }

}
