/*
 * Serial number record that ties a serial to a base entry and document, item, distribution number,
 * source and target SSCC, warehouse, bin, template and pool, with three integer status codes. It
 * also has five groups of ten numbered attributes (string, date, time, integer, double). A typed
 * shallow clone is exposed next to the ICloneable one. Its columns match CATransactionSerialNumber
 * without U_CABaseDocEntry.
 */
using System;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber
{
    public class TransactionSerialNumber : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// Key carries both the Key and ReadOnly attributes.
        /// </summary>
        [ReadOnly(true), Key]
        public string Code { get; set; }
        public int? U_BaseEntry { get; set; }
        public int? U_BaseDocEntry { get; set; }
        public string U_Direction { get; set; }
        public string U_Confirm { get; set; }
        public string U_Accepted { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Revision { get; set; }
        public string U_Remarks { get; set; }
        public string U_DistNumber { get; set; }
        /// <summary>
        /// U_SSCC and U_ToSSCC are separate strings, so a record can name both a current and a
        /// target container.
        /// </summary>
        public string U_SSCC { get; set; }
        public string U_ToSSCC { get; set; }
        public string U_SN { get; set; }
        public string U_SNSourceCode { get; set; }
        public string U_WhsCode { get; set; }
        public string U_BinCode { get; set; }
        public string U_STempl { get; set; }
        public string U_PoolCode { get; set; }
        /// <summary>
        /// Nullable int statuses; an unset value is null, not 0.
        /// </summary>
        public int? U_Status { get; set; }
        public int? U_LStatus { get; set; }
        public int? U_PStatus { get; set; }
        public DateTime? U_ProdDate { get; set; }
        /// <summary>
        /// Ten string attribute slots told apart only by their number.
        /// </summary>
        public string U_SAttr1 { get; set; }
        public string U_SAttr2 { get; set; }
        public string U_SAttr3 { get; set; }
        public string U_SAttr4 { get; set; }
        public string U_SAttr5 { get; set; }
        public string U_SAttr6 { get; set; }
        public string U_SAttr7 { get; set; }
        public string U_SAttr8 { get; set; }
        public string U_SAttr9 { get; set; }
        public string U_SAttr10 { get; set; }
        /// <summary>
        /// Ten nullable date slots.
        /// </summary>
        public DateTime? U_DAttr1 { get; set; }
        public DateTime? U_DAttr2 { get; set; }
        public DateTime? U_DAttr3 { get; set; }
        public DateTime? U_DAttr4 { get; set; }
        public DateTime? U_DAttr5 { get; set; }
        public DateTime? U_DAttr6 { get; set; }
        public DateTime? U_DAttr7 { get; set; }
        public DateTime? U_DAttr8 { get; set; }
        public DateTime? U_DAttr9 { get; set; }
        public DateTime? U_DAttr10 { get; set; }
        /// <summary>
        /// The time slots are DateTime too, so they carry a date part as well.
        /// </summary>
        public DateTime? U_TAttr1 { get; set; }
        public DateTime? U_TAttr2 { get; set; }
        public DateTime? U_TAttr3 { get; set; }
        public DateTime? U_TAttr4 { get; set; }
        public DateTime? U_TAttr5 { get; set; }
        public DateTime? U_TAttr6 { get; set; }
        public DateTime? U_TAttr7 { get; set; }
        public DateTime? U_TAttr8 { get; set; }
        public DateTime? U_TAttr9 { get; set; }
        public DateTime? U_TAttr10 { get; set; }
        /// <summary>
        /// Ten nullable integer slots.
        /// </summary>
        public int? U_IAttr1 { get; set; }
        public int? U_IAttr2 { get; set; }
        public int? U_IAttr3 { get; set; }
        public int? U_IAttr4 { get; set; }
        public int? U_IAttr5 { get; set; }
        public int? U_IAttr6 { get; set; }
        public int? U_IAttr7 { get; set; }
        public int? U_IAttr8 { get; set; }
        public int? U_IAttr9 { get; set; }
        public int? U_IAttr10 { get; set; }
        /// <summary>
        /// Ten nullable double slots, subject to binary floating-point rounding.
        /// </summary>
        public double? U_NAttr1 { get; set; }
        public double? U_NAttr2 { get; set; }
        public double? U_NAttr3 { get; set; }
        public double? U_NAttr4 { get; set; }
        public double? U_NAttr5 { get; set; }
        public double? U_NAttr6 { get; set; }
        public double? U_NAttr7 { get; set; }
        public double? U_NAttr8 { get; set; }
        public double? U_NAttr9 { get; set; }
        public double? U_NAttr10 { get; set; }
        /// <summary>
        /// ReadOnly is a component-model hint only; the setter stays public.
        /// </summary>
        [ReadOnly(true)]
        public string U_AncestorsSignature { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Because every member is a string or a nullable value type, this shallow copy can be
        /// edited freely without affecting the source.
        /// </summary>
        public TransactionSerialNumber Clone()
        {
            return (TransactionSerialNumber)this.MemberwiseClone();
        }
    }
}
