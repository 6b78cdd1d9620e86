/*
 * Maps between an allocated serial number model and its UDO interface. ToModel builds a new model
 * from four named fields and then passes the rest to the base class's UDF copy; Update and FillNew
 * write the same four fields back onto the given UDO and then copy the UDFs. The model type is
 * written in full because inside this namespace the bare name AllocatedSerialNumber resolves to
 * the enclosing namespace.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber;
using CylaLia.Serialization.Objects.AllocatedSerialNumber;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.AllocatedSerialNumber
{
    public class AllocatedSerialNumberSerializer:UdoBeanSerializer<CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber,IAllocatedSerialNumber>
    {
        public override CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber ToModel(IAllocatedSerialNumber udo)
        {
            // A new model is built on each call, so the result never shares state with an earlier
            // model.
            CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber model = new CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber();
            model.Code = udo.Code;
            model.U_PoolCode = udo.U_PoolCode;
            model.U_SerialNumber = udo.U_SerialNumber;
            model.U_Status = udo.U_Status;
            // Runs after the named fields are set, copying the user-defined fields from the base
            // class onto the same model.
            UDFsToModel(udo, model);
            return model;
        }
        public override IAllocatedSerialNumber Update(IAllocatedSerialNumber udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber model)
        {
            // Code is overwritten from the model too, so the UDO's key takes whatever value the
            // model carries.
            udo.Code = model.Code;
            udo.U_PoolCode = model.U_PoolCode;
            udo.U_SerialNumber = model.U_SerialNumber;
            udo.U_Status = model.U_Status;
            // Named fields are assigned first, then the base class copies the user-defined fields.
            UDFsToUdo(udo, model, true);
            return udo;
        }
        public override IAllocatedSerialNumber FillNew(IAllocatedSerialNumber udo, CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber.AllocatedSerialNumber model)
        {
            // Same assignments as Update; this path receives a fresh UDO and fills it in place
            // before returning it.
            udo.Code = model.Code;
            udo.U_PoolCode = model.U_PoolCode;
            udo.U_SerialNumber = model.U_SerialNumber;
            udo.U_Status = model.U_Status;
            UDFsToUdo(udo, model, true);
            return udo;
        }
    }
}
