
/*
 * Maps an SAP Business One object type code, passed as a string, to the names of two database
 * tables: one method gives the lines table and the other the header table. Both switch on the same
 * seven codes and return null for any other code, so callers must check for null before building a
 * query. To add a type, change both methods so the two tables stay paired.
 */
namespace CylaLia.Serialization.Tools
{
    public class CommonTools : ICommonTools
    {
        /// <summary>
        /// Example: "15" gives DLN1, whose header table from getTableNameForSAPObjectType is ODLN;
        /// "67" gives WTR1 paired with OWTR.
        /// </summary>
        public string getLinesTableNameForSAPObjectType(string objectTypeCode)
        {
            switch (objectTypeCode)
            {
                case "15":
                    return "DLN1";
                case "16":
                    return "RDN1";
                case "20":
                    return "PDN1";
                case "21":
                    return "RPD1";
                   case "59":
                    return "IGN1";
                case "60":
                    return "IGE1";
                case "67":
                    return "WTR1";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Matching is exact, so " 15" or "015" returns null just like an unknown code.
        /// </summary>
        public string getTableNameForSAPObjectType(string objectTypeCode)
        {
            switch (objectTypeCode)
            {
                case "15":
                    return "ODLN";
                case "16":
                    return "ORDN";
                case "20":
                    return "OPDN";
                case "21":
                    return "ORPD";
                case "59":
                    return "OIGN";
                case "60":
                    return "OIGE";
                case "67":
                    return "OWTR";
                default:
                    return null;
            }
        }
    }
}
