/*
 * Maps findings rows between the model and the ProcessForce child bean. ToModel copies eleven
 * fields and then the user-defined ones. Update and FillNew write back only six of those fields,
 * each only when the model value is not null, and then call UDFsToUdo. Description, General, MI
 * class, MI category and line number reach the model but are not written to the bean by either
 * method.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.TemplateCheckpoint
{
    public class FindingsSerializer : ProcessForceUdoChildBeanSerializer<Findings, IFindings>
    {
        public override Findings ToModel(IFindings udoChild)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            var i = new Findings();
            // U_Select is cast to a nullable YesNoType, while U_General two lines down is cast to
            // the non-nullable one. Both casts keep the bean's underlying integer value.
            i.U_Select = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Select);
            i.U_FindCode = udoChild.U_FindCode;
            i.U_Description = udoChild.U_Description;
            i.U_General = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_General);
            i.U_MIClass = udoChild.U_MIClass;
            i.U_MICategory = udoChild.U_MICategory;
            i.U_TemplateMO = udoChild.U_TemplateMO;
            i.U_MOStatus = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MaintenanceOrderStatus?)(udoChild.U_MOStatus);
            i.U_MOPriority = udoChild.U_MOPriority;
            i.U_Memo = udoChild.U_Memo;
            i.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, i);
            return i;
        }

        public override IFindings Update(IFindings udoChild, Findings model)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            //updated fields
            if (model.U_Select != null)
            {
                // Value unwraps the nullable enum only after the null check, so a model with no
                // selection leaves the bean's flag untouched instead of throwing.
                udoChild.U_Select = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Select.Value);
            }
            if (model.U_FindCode != null)
            {
                udoChild.U_FindCode = model.U_FindCode;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            if (model.U_MOStatus != null)
            {
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_Memo != null)
            {
                udoChild.U_Memo = model.U_Memo;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Writes the same six fields as Update under the same null rule. Unlike the checkpoint
        /// values serializer, this class has no FillNewExtended, so the line number is never set
        /// from the model.
        /// </summary>
        public override IFindings FillNew(IFindings udoChild, Findings model)
        {
            var root = (udoChild as IAdvancedUDOChildBean).Parent;
            //updated fields
            if (model.U_Select != null)
            {
                udoChild.U_Select = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Select.Value);
            }
            if (model.U_FindCode != null)
            {
                udoChild.U_FindCode = model.U_FindCode;
            }
            if (model.U_TemplateMO != null)
            {
                udoChild.U_TemplateMO = model.U_TemplateMO;
            }
            if (model.U_MOStatus != null)
            {
                udoChild.U_MOStatus = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.MaintenanceOrderStatus)(model.U_MOStatus.Value);
            }
            if (model.U_MOPriority != null)
            {
                udoChild.U_MOPriority = model.U_MOPriority;
            }
            if (model.U_Memo != null)
            {
                udoChild.U_Memo = model.U_Memo;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
