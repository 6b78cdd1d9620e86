/*
 * Detects whether a UDO has been changed since it was read, by comparing the highest LogInst in
 * its archive table. GetLastLogEntry must run first, storing that number in LastLogNumber;
 * CheckStatus later queries again and throws on a mismatch. With logging disabled both reads give
 * -1, so the check passes.
 */
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.ProcessForce.API.Core.Functional
{
    internal class UDOLogManager
    {
        /// <summary>
        /// Format slot {0} takes the key column name and {1} the archive table name, while the key
        /// value itself is bound as a parameter.
        /// </summary>
        private const string QUERY = "select max(\"LogInst\") from \"@{1}\" where \"{0}\"=@Value";

        /// <summary>
        /// Master data is keyed by Code, other types by DocEntry; Document keys are parsed with
        /// Int32.Parse, so a non-numeric key raises FormatException.
        /// </summary>
        private static long GetLastLogEntryForObject(UDOBean obj, string key)
        {
            if (!obj.udoinformation.LogEnabled) return -1;
            string keyfieldname = obj.DocumentType == UDOTypes.MasterData ? "Code" : "DocEntry";
            string commandText = string.Format(QUERY, keyfieldname, obj.udoinformation.ArchiveTableName);
            QueryManager manager = new QueryManager();
            manager.CommandText = commandText;
            switch (obj.DocumentType)
            {
                case UDOTypes.NoObject:
                case UDOTypes.MasterData:
                    manager.AddParameter("Value", key);
                    break;

                case UDOTypes.Document:
                    manager.AddParameter("Value", Int32.Parse(key));
                    break;

            }

            // The using block disposes the record set once its single value has been read.
            using (var rs = manager.Execute(obj.Token))
            {
                return (long)rs.Fields.Item(0).Value;
            }
        }

        public static void GetLastLogEntry(UDOBean obj, string key)
        {
            obj.LastLogNumber = GetLastLogEntryForObject(obj, key);
        }

        /// <summary>
        /// For example, if LastLogNumber is 5 and a later save added LogInst 6, 6 != 5 returns
        /// true.
        /// </summary>
        public static bool IsOverwrited(UDOBean obj)
        {
            bool result = GetLastLogEntryForObject(obj, obj.GetKey()) != obj.LastLogNumber;
            return result;
        }

        public static void CheckStatus(UDOBean obj)
        {
            if (IsOverwrited(obj)) throw new
                    AnoutherUserChangedObjecException();
        }
    }
}
