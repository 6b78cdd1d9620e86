using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// A printer type and the driver that serves it (CT_LP_PRINTERTYPES).
    /// </summary>
    public class PrinterTypeTR : BaseTR, ICloneable
    {
        public PrinterTypeTR()
        {
            TableName = "CT_LP_PRINTERTYPES";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        /// <summary>
        /// The row is keyed by the string code, not a generated number.
        /// </summary>
        [IsDbKey(true)]
        [DbColumn("PrinterTypeCode")]
        public string PrinterTypeCode { get; set; }
        [DbColumn("PrinterTypeName")]
        public string PrinterTypeName { get; set; }
        [DbColumn("PrinterDriverName")]
        public string PrinterDriverName { get; set; }


        /// <summary>
        /// A shallow copy is enough because there are only immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
