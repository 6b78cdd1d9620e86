/*
 * Converts energy between joules and calories, and rewrites quantity strings so their decimal mark
 * matches a separator looked up through QueryManager for the given token.
 */
using System;
using System.Linq;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Tools
{
    public class UnitConverter
    {
        public static double ConvertJoulesToCalories(double energyInJoules)
        {
            // This factor is close to 1/4.184, so the two conversions nearly undo each other; 4184
            // J gives about 1000 cal.
            const double calories = 0.23900573614;
            return energyInJoules * calories;
        }

        public static double ConvertCaloriesToJoules(double energyInCalories)
        {
            const double joules = 4.184;
            return energyInCalories * joules;
        }
        public static int GetQuantityDecimalPrecision(string Token)
        {
            return QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "QtyDec");
        }
        public static string GetQuantityDecimalCharacter(string Token)
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "OADM", "DecSep");
        }
        public static string TransformStringQuantityToSAPSettingsSeparator(string Token, string transformedString)
        {
            // The separator is queried again on every call.
            string separator = GetQuantityDecimalCharacter(Token);
            // With a comma separator, "1.5" becomes "1,5", but a string that already holds a
            // comma, such as "1,000.5", is returned unchanged.
            if (separator == (",")  && !transformedString.Contains(','))
            {
                return transformedString.Replace('.', ',');
            }
            else if(separator == ("."))
            {
                // With a dot separator, "1,5" becomes "1.5", while "1,000.5" keeps its comma
                // because it already contains a dot.
                if (!transformedString.Contains('.'))
                {
                    return transformedString.Replace(',', '.');
                }
                else
                {
                    return transformedString;
                }
            }
            else
            {
                // Any other separator value leaves the string as given.
                return transformedString;
            }
        }

        public static string TransformStringQuantityToHaveDot(string Token, string transformedString)
        {
            // Every comma is replaced, whatever the separator, so "1,000.5" becomes "1.000.5".
            if (transformedString.Contains(','))
            {
                return transformedString.Replace(',', '.');
            }
            else
            {
                return transformedString;
            }
        }
    }
}
