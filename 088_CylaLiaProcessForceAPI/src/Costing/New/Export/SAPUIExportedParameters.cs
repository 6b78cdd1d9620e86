/*
 * Holds export settings: a level limit, a data table identifier, a token passed to every query,
 * and four lazily loaded numeric formats. Reading a format whose backing field is null runs
 * IitializeFormatsfromDB, which fills each still-null field from the company table. It then lets
 * the user's separators override company ones, and finally falls back to invariant-culture
 * separators. Values assigned through the setters before that load are kept.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Globalization;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    public class SAPUIExportedParameters
    {
        public int MaxLevel { get; set; } = 199;
        public string DatatabeleUID { get; set; } = "DataDt";


        /// <summary>
        /// Fixed at construction; both queries in IitializeFormatsfromDB run with it.
        /// </summary>
        public readonly string Token;

        public SAPUIExportedParameters(string token)
        {
            this.Token = token;
        }

        public bool AutoInitializeNumericFormats { get; set; } = false;

        private int? _PriceDecimalPlaces;
        public int PriceDecimalPlaces
        {
            get
            {
                // After one load the field holds the company's PriceDec, so Value cannot fail, and
                // since the int setter cannot store null, later reads never query again.
                if (_PriceDecimalPlaces == null)
                    IitializeFormatsfromDB();
                return _PriceDecimalPlaces.Value;
            }
            set { _PriceDecimalPlaces = value; }
        }

        private int? _QuantityDecimalPlaces;
        public int QuantityDecimalPlaces
        {
            get
            {
                if (_QuantityDecimalPlaces == null)
                    IitializeFormatsfromDB();
                return _QuantityDecimalPlaces.Value;
            }
            set { _QuantityDecimalPlaces = value; }
        }

        private string _DecimalSeparator;
        public string DecimalSeparator
        {
            get
            {
                // Assigning null through the setter makes the next read run the whole load again.
                if (_DecimalSeparator == null)
                    IitializeFormatsfromDB();
                return _DecimalSeparator;
            }
            set { _DecimalSeparator = value; }
        }

        private string _ThousandSeparator;
        public string ThousandSeparator
        {
            get
            {
                if (_ThousandSeparator == null)
                    IitializeFormatsfromDB();
                return _ThousandSeparator;
            }
            set { _ThousandSeparator = value; }
        }


        private void IitializeFormatsfromDB()
        {
            // These flags must be captured before the company query fills the fields; checked
            // afterwards, the fields would always look assigned.
            bool decSepAssigned = this._DecimalSeparator != null;
            bool thouSepAssigned = this._ThousandSeparator != null;
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OADM";
            qm.SetSimpleResultFields("PriceDec", "QtyDec", "DecSep", "ThousSep");
            // Only still-null fields are filled, so a load started by one getter also fills the
            // other three formats without overwriting set values.
            using (var rs = qm.ExecuteSimpleParameters(Token))
            {
                if (this._ThousandSeparator == null)
                    this._ThousandSeparator = rs.GetValue<string>("ThousSep");

                if (this._DecimalSeparator == null)
                    this._DecimalSeparator = rs.GetValue<string>("DecSep");

                if (_PriceDecimalPlaces == null)
                    _PriceDecimalPlaces = rs.GetValue<int>("PriceDec");

                if (_QuantityDecimalPlaces == null)
                    _QuantityDecimalPlaces = rs.GetValue<int>("QtyDec");
            }


            var company = CylaLia.Core.Connection.ConnectionHolder.Company;
            QueryManager userQm = new QueryManager();
            // The resource query text is formatted with the current company user's signature.
            userQm.CommandText = String.Format(Resources.QueryResourceManager.GetResurce("GetPrecisionForUser"), company.UserSignature);
            using (var userRs = userQm.Execute(Token))
            {
                // The user's own separators are applied only when exactly one row comes back, and
                // only when non-empty. They then replace a separator loaded from the company just
                // above, but not one assigned through the setters.
                if (userRs.RecordCount == 1)
                {
                    string DecSeparator = userRs.Fields.Item(0).Value;
                    if (!decSepAssigned && !string.IsNullOrEmpty(DecSeparator))
                        this._DecimalSeparator = DecSeparator;

                    string ThouSeparator = userRs.Fields.Item(1).Value;
                    if (!thouSepAssigned && !string.IsNullOrEmpty(ThouSeparator))
                        this._ThousandSeparator = ThouSeparator;
                }
            }

            // Missing or empty separators fall back to the invariant culture, giving "." for
            // decimals and "," for thousands.
            if (string.IsNullOrEmpty(this._DecimalSeparator))
            {
                this._DecimalSeparator = System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
            }

            if (string.IsNullOrEmpty(this._ThousandSeparator))
            {
                this._ThousandSeparator = System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator;
            }
        }
    }
}
