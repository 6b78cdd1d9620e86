/*
 * Translates between QCStatus values and one-letter status codes in both directions. The two
 * Convert overloads mirror each other, so each listed status survives a round trip. Anything
 * unlisted falls back to the passed state on either side.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Model;


namespace CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails
{
    public class QCStatusConverter
    {
        public static string Convert(QCStatus status)
        {
            try
            {
                switch (status)
                {
                    case QCStatus.Failed:
                        return "F";
                    case QCStatus.OnHold:
                        return "H";
                    case QCStatus.Inspection:
                        return "I";
                    case QCStatus.QCTesting:
                        return "T";
                    case QCStatus.ToBeDetermined:
                        return "D";
                    // Passed, and any other enum value not listed, including an undefined integer
                    // cast to QCStatus, produces "P".
                    default:
                        return "P";
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Reverses the overload above: for example "T" gives QCTesting, which converts back to
        /// "T".
        /// </summary>
        public static QCStatus Convert(string status)
        {
            try
            {
                switch (status)
                {
                    case "F":
                        return QCStatus.Failed;
                    case "H":
                        return QCStatus.OnHold;
                    case "I":
                        return QCStatus.Inspection;
                    case "T":
                        return QCStatus.QCTesting;
                    case "D":
                        return QCStatus.ToBeDetermined;
                    // Matching is exact and case-sensitive, so "f", " F", null, the empty string
                    // and "P" all yield Passed.
                    default:
                        return QCStatus.Passed;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
