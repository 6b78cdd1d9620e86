/*
 * Detects whether another user changed a user-defined object by reading the highest log instance
 * in the object's archive table. GetLastLogEntry stores that number on the bean when it is read.
 * CheckStatus must run after that: it queries again and throws if the number now differs.
 */
namespace CylaLia.Core2.Beans.Functional
{
    using CylaLia.Core2.Beans;
    using CylaLia.Core2.DI.Database;
    using NLog;
    using PostSharp.Patterns.Diagnostics;

    internal class UDOLogManager
    {
        private const string QUERY = @"select max(""LogInst"") from ""@{1}"" where ""{0}""=@Value";

        private static long GetLastLogEntryForObject(UDOBean obj, string key)
        {
            // Returns -1 when logging is off, so a stored -1 compares equal and CheckStatus does
            // not throw.
            if (obj.udoinformation.LogEnabled == false)
            {
                return -1;
            }
            string pk = obj.DocumentType == UDOTypes.MasterData ? "Code" : "DocEntry";
            string query = string.Format(QUERY, pk, obj.udoinformation.ArchiveTableName);
            QueryManager qm = new QueryManager();
            qm.CommandText = query;
            switch (obj.DocumentType)
            {
                case UDOTypes.MasterData:
                case UDOTypes.NoObject:
                    qm.AddParameter("Value", key);
                    break;

                case UDOTypes.Document:
                    // Document keys are integer DocEntry values, so the key is parsed, and a
                    // non-numeric key makes int.Parse throw.
                    qm.AddParameter("Value", int.Parse(key));
                    break;
            }
            using (var rs = qm.Execute(obj.Token))
            {
                return (long)(rs.Fields.Item(0).Value);
            }
        }

        public static void GetLastLogEntry(UDOBean obj, string key)
        {
            obj.LastLogNumber = GetLastLogEntryForObject(obj, key);
        }

        public static bool IsOverwrited(UDOBean obj)
        {
            return GetLastLogEntryForObject(obj, obj.GetKey()) != obj.LastLogNumber;
        }

        public static void CheckStatus(UDOBean obj)
        {
            if (IsOverwrited(obj))
            {
                throw new AnoutherUserChangedObjecException();
            }
        }
    }
}
