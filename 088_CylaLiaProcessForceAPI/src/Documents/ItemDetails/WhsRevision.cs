/*
 * Holds an immutable pairing of a revision code with a warehouse and an optional line number. The
 * two-argument constructor leaves LineNum null.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    class WhsRevision
    {
        public string Revision { get; }

        public string Whs { get; }

        public int? LineNum { get; }

        public WhsRevision(string revision, string whs, int? lineNum)
        {
            this.Revision = revision;
            this.Whs = whs;
            this.LineNum = lineNum;
        }

        public WhsRevision(string revision, string whs)
        {
            this.Revision = revision;
            this.Whs = whs;
        }
    }
}
