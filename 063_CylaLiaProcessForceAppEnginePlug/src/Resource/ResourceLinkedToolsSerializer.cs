/*
 * Maps resource linked-tool rows between the API child-bean interface and the ResourceLinkedTools
 * model. ToModel copies the tool code, the line number and the user-defined fields. The three
 * writers copy U_LinkToolCode only when it is non-null, and only FillNewExtended sets U_LineNum,
 * through the column indexer.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Resource;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Resource
{
    public class ResourceLinkedToolsSerializer : ProcessForceUdoChildBeanSerializer<ResourceLinkedTools, IResourceLinkedTools>
    {
        public override ResourceLinkedTools ToModel(IResourceLinkedTools udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var result = new ResourceLinkedTools();
            result.U_LinkToolCode = udoChild.U_LinkToolCode;
            result.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, result);
            return result;
        }
        public override IResourceLinkedTools Update(IResourceLinkedTools udoChild, ResourceLinkedTools model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null tool code leaves the row's existing code untouched rather than clearing it.
            if (model.U_LinkToolCode != null)
            {
                udoChild.U_LinkToolCode = model.U_LinkToolCode;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        public override IResourceLinkedTools FillNew(IResourceLinkedTools udoChild, ResourceLinkedTools model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            if (model.U_LinkToolCode != null)
            {
                udoChild.U_LinkToolCode = model.U_LinkToolCode;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
        protected override IResourceLinkedTools FillNewExtended(IResourceLinkedTools udoChild, ResourceLinkedTools model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The line number is written unconditionally by column name. Update and FillNew never
            // change it, so it is set only when a row is filled through this path.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_LinkToolCode != null)
            {
                udoChild.U_LinkToolCode = model.U_LinkToolCode;
            }

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
