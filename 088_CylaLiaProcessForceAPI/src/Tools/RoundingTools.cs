using CylaLia.Core.DI.Database;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    /// <summary>
    /// Methods are used to round and convert values to get the same result as on the SAP Server.
    /// </summary>
    /// <remarks>
    /// Uses database settings from OADM.
    /// </remarks>
    class RoundingTools
    {

        public string Token { get; set; }
        /// <summary>
        /// -1 marks a value not yet read; the first access queries OADM once and later calls reuse
        /// the cached value, so a changed setting is not seen by this instance.
        /// </summary>
        int amountDecimalPlaces = -1;
        int quantityDecimalPlaces = -1;
        private int AmountDecimalPlaces
        {
            get
            {
                // If the query returns a negative number, the cache never fills and every call
                // queries again.
                if (amountDecimalPlaces < 0)
                    amountDecimalPlaces = QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "SumDec");
                return amountDecimalPlaces;
            }
        }
        private int QuantityDecimalPlaces
        {
            get
            {
                if (quantityDecimalPlaces < 0)
                    quantityDecimalPlaces = QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "QtyDec");
                return quantityDecimalPlaces;
            }
        }
        public RoundingTools(string token)
        {
            Token = token;
        }

        /// <summary>
        /// Rounds <paramref name="price"/> to the amount of decimal places specified in global settings OADM.
        /// </summary>
        /// <param name="price">Number to round.</param>
        public double RoundToAmountDecimalPlaces(double price)
        {
            // AwayFromZero rounds a midpoint up in magnitude, e.g. 2.345 to 2 places gives 2.35
            // and -2.345 gives -2.35; the default banker's rounding would give 2.34.
            return Math.Round(price, AmountDecimalPlaces, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds <paramref name="quantity"/> to the quantity of decimal places specified in global settings OADM.
        /// </summary>
        /// <param name="quantity">Number to round.</param>
        public double RoundToQuantityDecimalPlaces(double quantity)
        {
            return Math.Round(quantity, QuantityDecimalPlaces, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Rounds <paramref name="quantity"/> to the quantity of decimal places specified in global settings OADM.
        /// </summary>
        /// <param name="quantity">Number to round.</param>
        public decimal RoundToQuantityDecimalPlaces(decimal quantity)
        {
            // Decimal overload avoids binary floating-point error, so a value like 0.125 rounds
            // exactly.
            return Math.Round(quantity, QuantityDecimalPlaces, MidpointRounding.AwayFromZero);
        }
    }
}
