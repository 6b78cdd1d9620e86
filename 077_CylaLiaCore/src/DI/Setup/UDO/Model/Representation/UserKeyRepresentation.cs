/*
 * Describes one key as properties plus a list of KeyValues entries. Each entry repeats TableName
 * and KeyId and adds a SubKeyId and a column alias.
 */
using System.Collections.Generic;

namespace CylaLia.Core.DI.Setup.UDO.Model.Representation
{
    public class UserKeyRepresentation
    {
        public UserKeyRepresentation()
        {
            // Values starts empty, so a new key has no entries until the caller adds them.
            Values = new List<KeyValues>();
        }

        public string TableName { get; set; }
        public int KeyId { get; set; }
        public string KeyName { get; set; }
        public bool UniqueKey { get; set; }
        public string Action { get; set; }
        public List<KeyValues> Values { get; set; }
        public class KeyValues
        {
            public string TableName { get; set; }
            public int KeyId { get; set; }
            public int SubKeyId { get; set; }
            public string ColAlias { get; set; }
            public KeyValues() { }
        }
    }
}
