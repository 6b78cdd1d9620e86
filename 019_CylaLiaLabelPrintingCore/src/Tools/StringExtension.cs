/*
 * Doubles apostrophes, so "it's" becomes "it''s". A null input stays null.
 */
using System;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public static class StringExtension
    {
        public static string FormatApostrophe(this string str)
        {
            return str?.Replace("'", "''");
        }
    }

}
