using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// One driver setting of a printer (CT_LP_PRINTERPARAMETERS).
    /// </summary>
    public class PrinterParametersTR : BaseTR, ICloneable
    {
        public PrinterParametersTR()
        {
            TableName = "CT_LP_PRINTERPARAMETERS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [DbColumn("PrinterCode")]
        public string PrinterCode { get; set; }
        [DbColumn("ParameterName")]
        public string ParameterName { get; set; }
        [DbColumn("PrinterType")]
        public string PrinterType { get; set; }
        [DbColumn("NvarcharValue")]
        public string NvarcharValue { get; set; }
        /// <summary>
        /// It is held as decimal despite its name, so values keep their exact decimal digits.
        /// </summary>
        [DbColumn("DoubleValue")]
        public decimal DoubleValue { get; set; }
        [DbColumn("IntValue")]
        public int IntValue { get; set; }
        /// <summary>
        /// The key is the auto-increment ParamKey, not PrinterCode plus ParameterName. The key
        /// alone therefore doesn't prevent a repeated parameter name for one printer.
        /// </summary>
        [IsDbKey(true)]
        [DbColumn("ParamKey")]
        public long ParamKey { get; set; }


        public override string GetAutoIncrementColumn()
        {
            return "ParamKey";
        }

        /// <summary>
        /// Convert.ToInt64 turns null into 0, throws FormatException on non-numeric text, and
        /// throws OverflowException on values beyond the long range.
        /// </summary>
        public override void SaveObjectID(object id)
        {
            ParamKey = Convert.ToInt64(id);
        }

        /// <summary>
        /// A shallow copy is enough because there are only value types and immutable strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
