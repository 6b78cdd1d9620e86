/*
 * Maps one pool row of a serialization template between its child bean and the
 * SerializationTemplatePool model. ToModel reads the pool code, the pool name and the line number.
 * Update and FillNew write back only U_PoolCode plus the UDF fields.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationTemplate
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationTemplate;
    using CylaLia.Core2.Beans;
    using CylaLia.Serialization.Objects.SerializationTemplate;

    public class SerializationTemplatePoolSerializer : UdoChildBeanSerializer<SerializationTemplatePool, ISerializationTemplatePool>
    {
        public override SerializationTemplatePool ToModel(ISerializationTemplatePool udoChild)
        {
            // Finds the owning template through the row's Parent when the row implements
            // IAdvancedUDOChildBean. If it does not, the result is null.
            var parent = (udoChild as IAdvancedUDOChildBean)?.Parent as ISerializationTemplate;
            
            var result = new SerializationTemplatePool();
            

            result.U_PoolCode = udoChild.U_PoolCode;
            result.DS_PoolName = udoChild.DS_PoolName;
            result.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, result);

            return result;
        }

        public override ISerializationTemplatePool Update(ISerializationTemplatePool udoChild, SerializationTemplatePool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean)?.Parent as ISerializationTemplate;
            
            // Only the pool code is written here. DS_PoolName and U_LineNum are read by ToModel
            // but never assigned from the model.
            udoChild.U_PoolCode = model.U_PoolCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        public override ISerializationTemplatePool FillNew(ISerializationTemplatePool udoChild, SerializationTemplatePool model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean)?.Parent as ISerializationTemplate;
            
            udoChild.U_PoolCode = model.U_PoolCode;

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
