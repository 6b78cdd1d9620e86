/*
 * Holds one semaphor transaction entry: a base document type string, a SemaphorTransactionEnum
 * name and a description, all set by the constructor and writable afterwards.
 */
namespace CylaLia.Tools.SemaphorManager
{
    public class SemaphorTransaction
    {
        public SemaphorTransaction(string baseDocType, SemaphorTransactionEnum name, string description)
        {
            BaseDocType = baseDocType;
            Name = name;
            Description = description;
        }

        public string BaseDocType { get; set; }
        public SemaphorTransactionEnum Name { get; set; }
        public string Description { get; set; }
    }
}
