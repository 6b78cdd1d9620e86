using System;
using CylaLia.LabelPrinting.Core.Database.Attributes;
using CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations;
using CylaLia.LabelPrinting.Core.Database.DataTier.Enumerations;

namespace CylaLia.LabelPrinting.Core.Database.Models
{
    /// <summary>
    /// The run parameters of one printed template of a request (CT_LP_RUNPARAMETERS).
    /// </summary>
    public class RunParametersTR : BaseTR, ICloneable
    {
        public RunParametersTR()
        {
            TableName = "CT_LP_RUNPARAMETERS";
            TypeOfEntity = BaseModelTypes.DataEntity;
            TargetDbType = TargetDbType.SQL;
        }

        [DbColumn("IntPar1")]
        public int IntPar1 { get; set; }
        [DbColumn("IntPar2")]
        public int IntPar2 { get; set; }
        [DbColumn("IntPar3")]
        public int IntPar3 { get; set; }
        [DbColumn("IntPar4")]
        public int IntPar4 { get; set; }
        [DbColumn("IntPar5")]
        public int IntPar5 { get; set; }
        [DbColumn("IntPar6")]
        public int IntPar6 { get; set; }
        [DbColumn("IntPar7")]
        public int IntPar7 { get; set; }
        [DbColumn("IntPar8")]
        public int IntPar8 { get; set; }
        [DbColumn("IntPar9")]
        public int IntPar9 { get; set; }
        [DbColumn("IntPar10")]
        public int IntPar10 { get; set; }
        [DbColumn("StringPar1")]
        public string StringPar1 { get; set; }
        [DbColumn("StringPar2")]
        public string StringPar2 { get; set; }
        [DbColumn("StringPar3")]
        public string StringPar3 { get; set; }
        [DbColumn("StringPar4")]
        public string StringPar4 { get; set; }
        [DbColumn("StringPar5")]
        public string StringPar5 { get; set; }
        [DbColumn("StringPar6")]
        public string StringPar6 { get; set; }
        [DbColumn("StringPar7")]
        public string StringPar7 { get; set; }
        [DbColumn("StringPar8")]
        public string StringPar8 { get; set; }
        [DbColumn("StringPar9")]
        public string StringPar9 { get; set; }
        [DbColumn("StringPar10")]
        public string StringPar10 { get; set; }
        [DbColumn("StringPar11")]
        public string StringPar11 { get; set; }
        [DbColumn("StringPar12")]
        public string StringPar12 { get; set; }
        [DbColumn("StringPar13")]
        public string StringPar13 { get; set; }
        [DbColumn("StringPar14")]
        public string StringPar14 { get; set; }
        [DbColumn("StringPar15")]
        public string StringPar15 { get; set; }
        [DbColumn("StringPar16")]
        public string StringPar16 { get; set; }
        [DbColumn("StringPar17")]
        public string StringPar17 { get; set; }
        [DbColumn("StringPar18")]
        public string StringPar18 { get; set; }
        [DbColumn("StringPar19")]
        public string StringPar19 { get; set; }
        [DbColumn("StringPar20")]
        public string StringPar20 { get; set; }
        [DbColumn("StringPar21")]
        public string StringPar21 { get; set; }
        [DbColumn("StringPar22")]
        public string StringPar22 { get; set; }
        [DbColumn("StringPar23")]
        public string StringPar23 { get; set; }
        [DbColumn("StringPar24")]
        public string StringPar24 { get; set; }
        [DbColumn("StringPar25")]
        public string StringPar25 { get; set; }
        [DbColumn("StringPar26")]
        public string StringPar26 { get; set; }
        [DbColumn("StringPar27")]
        public string StringPar27 { get; set; }
        [DbColumn("StringPar28")]
        public string StringPar28 { get; set; }
        [DbColumn("StringPar29")]
        public string StringPar29 { get; set; }
        [DbColumn("StringPar30")]
        public string StringPar30 { get; set; }
        [DbColumn("NumericPar1")]
        public decimal NumericPar1 { get; set; }
        [DbColumn("NumericPar2")]
        public decimal NumericPar2 { get; set; }
        [DbColumn("NumericPar3")]
        public decimal NumericPar3 { get; set; }
        [DbColumn("NumericPar4")]
        public decimal NumericPar4 { get; set; }
        [DbColumn("NumericPar5")]
        public decimal NumericPar5 { get; set; }
        [DbColumn("NumericPar6")]
        public decimal NumericPar6 { get; set; }
        [DbColumn("NumericPar7")]
        public decimal NumericPar7 { get; set; }
        [DbColumn("NumericPar8")]
        public decimal NumericPar8 { get; set; }
        [DbColumn("NumericPar9")]
        public decimal NumericPar9 { get; set; }
        [DbColumn("NumericPar10")]
        public decimal NumericPar10 { get; set; }
        [DbColumn("NumericPar11")]
        public decimal NumericPar11 { get; set; }
        [DbColumn("NumericPar12")]
        public decimal NumericPar12 { get; set; }
        [DbColumn("NumericPar13")]
        public decimal NumericPar13 { get; set; }
        [DbColumn("NumericPar14")]
        public decimal NumericPar14 { get; set; }
        [DbColumn("NumericPar15")]
        public decimal NumericPar15 { get; set; }
        [DbColumn("DatePar1")]
        public DateTime DatePar1 { get; set; }
        [DbColumn("DatePar2")]
        public DateTime DatePar2 { get; set; }
        [DbColumn("DatePar3")]
        public DateTime DatePar3 { get; set; }
        [DbColumn("DatePar4")]
        public DateTime DatePar4 { get; set; }
        [DbColumn("DatePar5")]
        public DateTime DatePar5 { get; set; }
        [DbColumn("DatePar6")]
        public DateTime DatePar6 { get; set; }
        [DbColumn("DatePar7")]
        public DateTime DatePar7 { get; set; }
        [DbColumn("DatePar8")]
        public DateTime DatePar8 { get; set; }
        [DbColumn("DatePar9")]
        public DateTime DatePar9 { get; set; }
        [DbColumn("DatePar10")]
        public DateTime DatePar10 { get; set; }
        [IsDbKey(true)]
        [DbColumn("RequestId")]
        public long RequestId { get; set; }
        [DbColumn("TemplateCode")]
        public string TemplateCode { get; set; }
        [DbColumn("PrinterCode")]
        public string PrinterCode { get; set; }
        [DbColumn("Status")]
        public string Status { get; set; }
        [DbColumn("Message")]
        public string Message { get; set; }
        [IsDbKey(true)]
        [DbColumn("RPKey")]
        public long RPKey { get; set; }
        [DbColumn("NoOfCopies")]
        public int NoOfCopies { get; set; }
        [DbColumn("StartFrom")]
        public int StartFrom { get; set; }

        /// <summary>The copy counter the driver gets (RunParameters.Counter); not a column.</summary>
        public int Counter { get; set; }
        /// <summary>How many parameters could not be resolved, and the last fault; not columns.</summary>
        public int ErrorCount { get; set; }
        public string innerMsg { get; set; }

        /// <summary>A parameter by its property name, e.g. this["StringPar1"].</summary>
        public object this[string propertyName]
        {
            get { return GetType().GetProperty(propertyName).GetValue(this, null); }
            set { GetType().GetProperty(propertyName).SetValue(this, value, null); }
        }

        public override string GetAutoIncrementColumn()
        {
            return "RPKey";
        }

        public override void SaveObjectID(object id)
        {
            RPKey = Convert.ToInt64(id);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
