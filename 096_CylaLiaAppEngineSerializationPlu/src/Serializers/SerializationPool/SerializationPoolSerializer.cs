/*
 * Converts serialization pool records between the udo interface object and the pool model through
 * UdoBeanSerializer overrides. ToModel copies every listed udo property, the DS_ values included,
 * into a new model. Update and FillNew write back only Code, Name, U_Type, U_Total,
 * InitialSerialNumbers and U_Query, so the DS_ values move from udo to model only.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationPool;
using CylaLia.Serialization.Objects.SerializationPool;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.SerializationPool
{
    public class SerializationPoolSerializer : UdoBeanSerializer<Models.SerializationPool.SerializationPool, ISerializationPool>
    {
		public override Models.SerializationPool.SerializationPool ToModel(ISerializationPool udo)
        {
            Models.SerializationPool.SerializationPool model = new Models.SerializationPool.SerializationPool();
model.Code = udo.Code;
model.Name = udo.Name;
model.U_Type = udo.U_Type;
model.U_Total = udo.U_Total;
model.InitialSerialNumbers = udo.InitialSerialNumbers;
model.U_Query = udo.U_Query;
model.DS_Used = udo.DS_Used;
model.DS_Free = udo.DS_Free;
model.DS_ItemCode = udo.DS_ItemCode;
model.DS_Revision = udo.DS_Revision;
model.DS_MOR_DN = udo.DS_MOR_DN;
model.DS_UsedInTemplateOrSMD = udo.DS_UsedInTemplateOrSMD;
			UDFsToModel(udo, model);
		    return model;
        }

		/// <summary>
		/// Writes six fields onto the given udo, calls the base UDF helper and returns that same
		/// instance.
		/// </summary>
		public override ISerializationPool Update(ISerializationPool udo, Models.SerializationPool.SerializationPool model)
        {
			udo.Code= model.Code;
udo.Name= model.Name;
udo.U_Type= model.U_Type;
// An empty U_Total is written as 0, so Update never keeps the udo's earlier total.
if (model.U_Total.HasValue)
{
    udo.U_Total = model.U_Total.Value;
}
else
{
    udo.U_Total = 0;
}
udo.InitialSerialNumbers= model.InitialSerialNumbers;
udo.U_Query= model.U_Query;
			UDFsToUdo(udo, model);
			return udo;
		}

		public override ISerializationPool FillNew(ISerializationPool udo, Models.SerializationPool.SerializationPool model)
		{
			udo.Code= model.Code;
udo.Name= model.Name;
udo.U_Type= model.U_Type;
// Here an empty U_Total skips the assignment and the udo's existing total is kept.
if (model.U_Total.HasValue) udo.U_Total= model.U_Total.Value;
udo.InitialSerialNumbers= model.InitialSerialNumbers;
udo.U_Query= model.U_Query;
			UDFsToUdo(udo, model);
			return udo;
		}
	}
}
