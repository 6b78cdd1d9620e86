/*
 * Maps one Words child row between IResourcePropertyWords and the ResourcePropertyWords model,
 * using the same field rules as the row loops in the resource property serializer.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceProperty;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ResourceProperty;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceProperty
{
    public class ResourcePropertyWordsSerializer : ProcessForceUdoChildBeanSerializer<ResourcePropertyWords, IResourcePropertyWords>
    {
        public override ResourcePropertyWords ToModel(IResourcePropertyWords udoChild)
        {
            var parentUDO = ((IAdvancedUDOChildBean)udoChild).Parent;
            var model = new ResourcePropertyWords
            {
                U_WordCode = udoChild.U_WordCode,
                U_LineNum = udoChild.U_LineNum 
            };
            UDFsToModel(udoChild,model);
            return model;
        }

        public override IResourcePropertyWords Update(IResourcePropertyWords udoChild, ResourcePropertyWords model)
        {
            var parentUDO = ((IAdvancedUDOChildBean)udoChild).Parent;
            // The word code is copied even when it is null, unlike the parent's header fields, so
            // a null in the model clears it. The line number is never written here.
            udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        public override IResourcePropertyWords FillNew(IResourcePropertyWords udoChild, ResourcePropertyWords model)
        {
            var parentUDO = ((IAdvancedUDOChildBean)udoChild).Parent;
            udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild, model);
            return udoChild;
        }

        protected override IResourcePropertyWords FillNewExtended(IResourcePropertyWords udoChild, ResourcePropertyWords model)
        {
            var parentUDO = ((IAdvancedUDOChildBean)udoChild).Parent;
            // Only this path writes U_LineNum, by name through the indexer; FillNew leaves the
            // row's existing line number in place.
            udoChild["U_LineNum"]=model.U_LineNum;
            udoChild.U_WordCode = model.U_WordCode;
            UDFsToUdo(udoChild,model);
            return udoChild;
        }
    }
}
