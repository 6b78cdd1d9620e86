/*
 * Storage-unit status codes; because they are consts they are compiled into callers, which need
 * rebuilding after an edit.
 */
namespace CylaLia.Tools.Documents
{
    public static class StorageUnitStatus
    {
        public const string Open = "O";
        public const string Closed = "C";
        public const string Created = "CR";
        public const string Blocked = "BL";
        public const string Production = "PR";
        public const string Draft = "DR";
    }
}
