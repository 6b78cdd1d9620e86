/*
 * Holds one serial number record with a pool code and a status, as an AppEngineUdo registered
 * under a ModelDescription made from two UDTKeys constants. Code is the Key, and each of the other
 * three string properties carries a DataRow tag with its own name.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using System.ComponentModel.DataAnnotations;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.AllocatedSerialNumber
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelAllocatedSerialNumbersName)]
    public class AllocatedSerialNumber : AppEngineUdo, System.ICloneable
    {
        #region Key
        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }
        #endregion

        #region Fields
        [DataRow("U_PoolCode")]
        public string U_PoolCode { get; set; }
        [DataRow("U_SerialNumber")]
        public string U_SerialNumber { get; set; }
        [DataRow("U_Status")]
        public string U_Status { get; set; }
        #endregion
        #region ICloneable

        object System.ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Typed shallow copy. The ICloneable version above returns the same copy, typed as object.
        /// </summary>
        public AllocatedSerialNumber Clone()
        {
            return (AllocatedSerialNumber)MemberwiseClone();
        }

        #endregion
    }
}
