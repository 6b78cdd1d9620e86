/*
 * Holds one serialized-item master record as an AppEngineUdo keyed by Code. Identifying string
 * fields such as U_ItemCode, U_Revision, U_DistNumber, U_SSCC, U_SN, U_WhsCode, U_BinCode,
 * U_STempl and U_PoolCode sit beside three nullable integer status fields and a production date.
 * The rest is five blocks of ten numbered slots, one value type per block: strings, dates, times,
 * ints and doubles. Both clone methods return the same shallow copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.SerializationMasterData
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelSerializationMasterDataName)]
    public class SerializationMasterData : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        public string Code { get; set; }

        #endregion

        #region Fields

        [DataRow("U_ItemCode")]
        public string U_ItemCode { get; set; }

        [DataRow("U_Revision")]
        public string U_Revision { get; set; }

        [DataRow("U_Remarks")]
        public string U_Remarks { get; set; }

        [DataRow("U_DistNumber")]
        public string U_DistNumber { get; set; }

        [DataRow("U_SSCC")]
        public string U_SSCC { get; set; }

        [DataRow("U_SUCode")]
        public string U_SUCode { get; set; }

        [DataRow("U_SN")]
        public string U_SN { get; set; }

        [DataRow("U_WhsCode")]
        public string U_WhsCode { get; set; }

        [DataRow("U_BinCode")]
        public string U_BinCode { get; set; }

        [DataRow("U_STempl")]
        public string U_STempl { get; set; }

        /// <summary>
        /// Uses the same column tag, U_PoolCode, as AllocatedSerialNumber and
        /// SerializationTemplatePool.
        /// </summary>
        [DataRow("U_PoolCode")]
        public string U_PoolCode { get; set; }

        /// <summary>
        /// The three status fields are int? here, whereas AllocatedSerialNumber and the document
        /// models keep U_Status as a string. Null means no status has been set.
        /// </summary>
        [DataRow("U_Status")]
        public int? U_Status { get; set; }

        [DataRow("U_LStatus")]
        public int? U_LStatus { get; set; }

        [DataRow("U_PStatus")]
        public int? U_PStatus { get; set; }

        /// <summary>
        /// Nullable, so a record without a production date holds null rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataRow("U_ProdDate")]
        public DateTime? U_ProdDate { get; set; }

        /// <summary>
        /// U_SAttr1 to U_SAttr10 are the ten string slots. The number in each tag matches the
        /// property name, so slot 3 is U_SAttr3 in both places.
        /// </summary>
        [DataRow("U_SAttr1")]
        public string U_SAttr1 { get; set; }

        [DataRow("U_SAttr2")]
        public string U_SAttr2 { get; set; }

        [DataRow("U_SAttr3")]
        public string U_SAttr3 { get; set; }

        [DataRow("U_SAttr4")]
        public string U_SAttr4 { get; set; }

        [DataRow("U_SAttr5")]
        public string U_SAttr5 { get; set; }

        [DataRow("U_SAttr6")]
        public string U_SAttr6 { get; set; }

        [DataRow("U_SAttr7")]
        public string U_SAttr7 { get; set; }

        [DataRow("U_SAttr8")]
        public string U_SAttr8 { get; set; }

        [DataRow("U_SAttr9")]
        public string U_SAttr9 { get; set; }

        [DataRow("U_SAttr10")]
        public string U_SAttr10 { get; set; }

        /// <summary>
        /// U_DAttr1 to U_DAttr10 are ten nullable date slots with the same one-to-ten numbering.
        /// </summary>
        [DataRow("U_DAttr1")]
        public DateTime? U_DAttr1 { get; set; }

        [DataRow("U_DAttr2")]
        public DateTime? U_DAttr2 { get; set; }

        [DataRow("U_DAttr3")]
        public DateTime? U_DAttr3 { get; set; }

        [DataRow("U_DAttr4")]
        public DateTime? U_DAttr4 { get; set; }

        [DataRow("U_DAttr5")]
        public DateTime? U_DAttr5 { get; set; }

        [DataRow("U_DAttr6")]
        public DateTime? U_DAttr6 { get; set; }

        [DataRow("U_DAttr7")]
        public DateTime? U_DAttr7 { get; set; }

        [DataRow("U_DAttr8")]
        public DateTime? U_DAttr8 { get; set; }

        [DataRow("U_DAttr9")]
        public DateTime? U_DAttr9 { get; set; }

        [DataRow("U_DAttr10")]
        public DateTime? U_DAttr10 { get; set; }

        /// <summary>
        /// U_TAttr1 to U_TAttr10 are also DateTime? values, kept apart from the DAttr block by
        /// their tag prefix.
        /// </summary>
        [DataRow("U_TAttr1")]
        public DateTime? U_TAttr1 { get; set; }

        [DataRow("U_TAttr2")]
        public DateTime? U_TAttr2 { get; set; }

        [DataRow("U_TAttr3")]
        public DateTime? U_TAttr3 { get; set; }

        [DataRow("U_TAttr4")]
        public DateTime? U_TAttr4 { get; set; }

        [DataRow("U_TAttr5")]
        public DateTime? U_TAttr5 { get; set; }

        [DataRow("U_TAttr6")]
        public DateTime? U_TAttr6 { get; set; }

        [DataRow("U_TAttr7")]
        public DateTime? U_TAttr7 { get; set; }

        [DataRow("U_TAttr8")]
        public DateTime? U_TAttr8 { get; set; }

        [DataRow("U_TAttr9")]
        public DateTime? U_TAttr9 { get; set; }

        [DataRow("U_TAttr10")]
        public DateTime? U_TAttr10 { get; set; }

        /// <summary>
        /// Ten nullable int slots, U_IAttr1 to U_IAttr10. An unset slot is null, not 0.
        /// </summary>
        [DataRow("U_IAttr1")]
        public int? U_IAttr1 { get; set; }

        [DataRow("U_IAttr2")]
        public int? U_IAttr2 { get; set; }

        [DataRow("U_IAttr3")]
        public int? U_IAttr3 { get; set; }

        [DataRow("U_IAttr4")]
        public int? U_IAttr4 { get; set; }

        [DataRow("U_IAttr5")]
        public int? U_IAttr5 { get; set; }

        [DataRow("U_IAttr6")]
        public int? U_IAttr6 { get; set; }

        [DataRow("U_IAttr7")]
        public int? U_IAttr7 { get; set; }

        [DataRow("U_IAttr8")]
        public int? U_IAttr8 { get; set; }

        [DataRow("U_IAttr9")]
        public int? U_IAttr9 { get; set; }

        [DataRow("U_IAttr10")]
        public int? U_IAttr10 { get; set; }

        /// <summary>
        /// Ten nullable double slots, U_NAttr1 to U_NAttr10, which can hold numbers with fractions
        /// such as 12.5.
        /// </summary>
        [DataRow("U_NAttr1")]
        public double? U_NAttr1 { get; set; }

        [DataRow("U_NAttr2")]
        public double? U_NAttr2 { get; set; }

        [DataRow("U_NAttr3")]
        public double? U_NAttr3 { get; set; }

        [DataRow("U_NAttr4")]
        public double? U_NAttr4 { get; set; }

        [DataRow("U_NAttr5")]
        public double? U_NAttr5 { get; set; }

        [DataRow("U_NAttr6")]
        public double? U_NAttr6 { get; set; }

        [DataRow("U_NAttr7")]
        public double? U_NAttr7 { get; set; }

        [DataRow("U_NAttr8")]
        public double? U_NAttr8 { get; set; }

        [DataRow("U_NAttr9")]
        public double? U_NAttr9 { get; set; }

        [DataRow("U_NAttr10")]
        public double? U_NAttr10 { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Every property declared in this class is a string or a nullable value type. After this
        /// shallow copy, setting one of those properties on the copy leaves the source unchanged.
        /// </summary>
        public SerializationMasterData Clone()
        {
            return (SerializationMasterData)MemberwiseClone();
        }
        #endregion
    }
}
