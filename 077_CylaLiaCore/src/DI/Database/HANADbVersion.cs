/*
 * Reads HANA database and company version data through QueryManager, and splits a dotted version
 * string into four integer parts. GetHANADbVersion runs the version query against the system
 * database view and passes the text to Parse. GetBasedOnCmpany returns the Version column of CINF
 * directly as an int. Each query reads only field 0 of the recordset, which is disposed once the
 * value is taken.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CylaLia.Core.DI.Database
{
    public class HANADbVersion
    {

        public static int GetBasedOnCmpany(string Token)
        {
            try
            {
                return GeCompanyVersion(Token);
            }
            catch (Exception) { throw; }
        }

        public static HANADbVersion Parse(string input)
        {
            try
            {
                // Only the first match is used, so "2.00.045.00.1553" yields 2.0.45.0. An empty
                // optional group, as in ".1.2.3", makes int.Parse throw.
                string versionRegex = @"(\d+)?\.(\d+)?\.(\d+)?\.(\d+)";
                Match match = Regex.Match(input, versionRegex);

                var result = new HANADbVersion();

                var index = -1;
                foreach (var group in match.Groups)
                {
                    switch (index)
                    {
                        case 0:
                            result.Major = int.Parse(group.ToString());
                            break;
                        case 1:
                            result.Minor = int.Parse(group.ToString());
                            break;
                        case 2:
                            result.Build = int.Parse(group.ToString());
                            break;
                        case 3:
                            result.Revision = int.Parse(group.ToString());
                            break;
                        default:
                            break;
                    }
                    index++;
                }
                return result;
            }
            catch { throw; }
        }


        public static HANADbVersion GetHANADbVersion(string Token)
        {
            try
            { 
            return Parse(GetDbVersion(Token));
            }
            catch (Exception) { throw; }
        }
        private static string GetDbVersion(string token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = @"Select ""VERSION"" from ""SYS"".""M_DATABASE""";
            using (CTRecordset recordset = qm.Execute(token))
            {
               return recordset.Fields.Item(0).Value;
            }
        } 
         private static int GeCompanyVersion(string token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = @"Select ""Version"" from ""CINF""";
            using (CTRecordset recordset = qm.Execute(token))
            {
                return recordset.Fields.Item(0).Value;
            }
        }

        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
    }
}
