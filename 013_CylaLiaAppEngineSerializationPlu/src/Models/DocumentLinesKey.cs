/*
 * Key with value equality built from an item code and a base document entry, where item codes
 * compare without regard to case.
 */
using System;

namespace CylaLia.AppEngine.SerializationPlugin.Models
{
    class DocumentLinesKey
    {
        public string ItemCode { get; set; }
        public int BaseDocEntry { get; set; }

        public DocumentLinesKey(string itemCode, int baseDocEntry)
        {
            ItemCode = itemCode;
            BaseDocEntry = baseDocEntry;
        }

        /// <summary>
        /// The hash uses the same case-insensitive comparison as Equals, so "abc"/5 and "ABC"/5 get
        /// equal hashes and compare equal.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(ItemCode) ^ BaseDocEntry.GetHashCode();
        }

        public bool Equals(DocumentLinesKey docLinesKey)
        {
            if (docLinesKey.ItemCode.Equals(ItemCode, StringComparison.InvariantCultureIgnoreCase))
                return docLinesKey.BaseDocEntry.Equals(BaseDocEntry);
            else
                return false;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DocumentLinesKey)) return false;
            return Equals(obj as DocumentLinesKey);
        }
    }
}
