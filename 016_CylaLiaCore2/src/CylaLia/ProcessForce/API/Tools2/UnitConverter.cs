/*
 * Converts energy between joules and calories using fixed reciprocal factors, and reads a quantity
 * decimal precision setting from the database.
 */
namespace CylaLia.ProcessForce.API.Tools2
{
    using CylaLia.Core2.DI;
    public class UnitConverter
    {
        public static double ConvertJoulesToCalories(double energyInJoules)
        {

            // The factor is 1/4.184, so 1000 J gives about 239.006 cal.
            var calories = energyInJoules * 0.23900573614;
            return calories;
        }

        public static double ConvertCaloriesToJoules(double energyInCalories)
        {
            var joules = energyInCalories * 4.184;
            return joules;
        }

        public static int GetQuantityDecimalPrecision(string Token)
        {
            // The QtyDec value from OADM is returned unchanged.
            int precision = CylaLia.Core2.DI.Database.QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "QtyDec");
            return precision;
        }

    }

}
