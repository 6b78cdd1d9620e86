
/*
 * A mutable record of serial and batch numbers tied to a base document line, plus an Assigned flag
 * stored in a private field that starts false until something sets it.
 */
namespace CylaLia.ProcessForce.API.Assigners.Base {
    class DocumentSerial : IDocumentSerial {
        private bool assigned = false;

        public int baseDocEntry { get; set; }
        public int baseLineNum { get; set; }
        public int LineNum { get; set; }
        public int SysNumber { get; set; }
        public string DistNumber { get; set; }
        public string MnfSerial { get; set; }
        public string LotNumber { get; set; }

        public bool Assigned {
            get {
                return assigned;
            }

            set {
                assigned = value;
            }
        }
    }
}
