/*
 * Loads a company's decimal-place settings for six kinds of numeric values from the OADM table and
 * keeps them as properties. GetSettings runs the query and hands the recordset to ReadQueryResult,
 * which fills the properties. GetDoublePrecision then picks one of them by a one-character code.
 */
using System;

namespace CylaLia.Core2.CompanySettings
{
    public class PrecisionDataSettings : CompanyBasedSettings
    {
        #region Properties

        public int QuantityPrecision { get; private set; }

        public int SumPrecision { get; private set; }

        public int PercentagePrecision { get; private set; }

        public int RatePrecision { get; private set; }

        public int PricePrecision { get; private set; }

        public int MeasurePrecision { get; private set; }

        #endregion Properties

        /// <summary>
        /// Reads only the recordset's current row. Each Value must be a boxed int, or the unboxing
        /// cast throws. All six reads come before any assignment, so a failed read leaves every
        /// property unchanged.
        /// </summary>
        private void ReadQueryResult(CylaLia.Core2.DI.Database.CTRecordset rec)
        {
            var SummDec = (int)rec.Fields.Item("SumDec").Value;
            var PriceDec = (int)rec.Fields.Item("PriceDec").Value;
            var RateDec = (int)rec.Fields.Item("RateDec").Value;
            var QtyDec = (int)rec.Fields.Item("QtyDec").Value;
            var PercentDec = (int)rec.Fields.Item("PercentDec").Value;
            var MeasureDec = (int)rec.Fields.Item("MeasureDec").Value;
            QuantityPrecision = QtyDec;
            SumPrecision = SummDec;
            PercentagePrecision = PercentDec;
            PricePrecision = PriceDec;
            MeasurePrecision = MeasureDec;
            RatePrecision = RateDec;
        }

        /// <summary>
        /// The match is case-sensitive: "p", null and any unlisted code such as "X" all return
        /// QuantityPrecision.
        /// </summary>
        public int GetDoublePrecision(string subType)
        {
            switch (subType)
            {
                case "P":
                    return PricePrecision;

                case "S":
                    return SumPrecision;

                case "%":
                    return PercentagePrecision;

                case "R":
                    return RatePrecision;

                case "M":
                    return MeasurePrecision;

                case "Q":
                default:
                    return QuantityPrecision;
            }
        }

        /// <summary>
        /// The Token is passed through as the query's parameters. The method only returns true; any
        /// failure reaches the caller as an exception.
        /// </summary>
        protected override bool GetSettings(string Token)
        {
            try
            {
                CylaLia.Core2.DI.Database.QueryManager QM = new CylaLia.Core2.DI.Database.QueryManager();
                // These names must match the fields that ReadQueryResult reads.
                QM.SetSimpleResultFields("MeasureDec", "PercentDec", "QtyDec", "RateDec", "PriceDec", "SumDec");
                QM.SimpleTableName = "OADM";
                using (CylaLia.Core2.DI.Database.CTRecordset rec = QM.ExecuteSimpleParameters(Token))
                {
                    ReadQueryResult(rec);
                }
                return true;
            }
            catch (Exception) { throw; }
        }
    }
}
