/*
 * Defines the effective meter type record, keyed by Code. It holds a type name, an entry type and
 * a meter unit with its name; EntryType comes from the meter reading namespace imported above.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.EffectiveMeterType
{
    /// <summary>
    /// Effective meter type.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "EffectiveMeterType", ObjectCode = "CT_PF_EMType", TableName = "@CT_PF_OEMT")]
    public interface IEffectiveMeterType : IUDOBean
    {
        [AppEngineProperty( IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_TypeName { get; set; }

        EntryType U_EntryType { get; set; }

        string U_MeterUnit { get; set; }

        string U_MeterUnitName { get; set; }
    }
}
