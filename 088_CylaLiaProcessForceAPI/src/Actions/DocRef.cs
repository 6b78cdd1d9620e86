/*
 * An immutable pair of a document type and a 64-bit entry key, which only code inside this
 * assembly can create.
 */
using System;

namespace CylaLia.ProcessForce.API.Actions
{
    public class DocRef
    {
        public string DocumentType { get; private set; }
        public Int64 DocEntry { get; private set; }

        internal DocRef(string type, Int64 key)
        {
            DocumentType = type;
            DocEntry = key;
        }
    }
}
