/*
 * Converts QC test statuses to and from their two-letter codes. The two Convert overloads reverse
 * each other for Passed, Failed and ToBeDeterminate. Any other input is treated as
 * ToBeDeterminate.
 */
using System;

namespace CylaLia.ProcessForce.API.Enumerators
{
    public class QCTestStatusConverter
    {
        internal static string Convert(QCTestStatus status)
        {
            try
            {
                switch (status)
                {
                    case QCTestStatus.Passed:
                        return "PS";
                    case QCTestStatus.Failed:
                        return "FL";
                    // Every status except Passed and Failed, including undefined enum values, is
                    // written as "TD".
                    default:
                        return "TD";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        internal static QCTestStatus Convert(string status)
        {
            try
            {
                switch (status)
                {
                    case "PS":
                        return QCTestStatus.Passed;
                    case "FL":
                        return QCTestStatus.Failed;
                    // Unknown codes, and null, read back as ToBeDeterminate, so a bad code looks
                    // the same as "TD".
                    default:
                        return QCTestStatus.ToBeDeterminate;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
