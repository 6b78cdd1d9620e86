/*
 * Exposes a document line's properties by forwarding each get and set straight to the underlying
 * document_lines object, so this class keeps no copies of those values. The two exceptions are
 * ImportProcesses and ExportProcesses: each is wrapped on first read, and the wrapper is recorded
 * in disposables so that it is kept alongside this bridge.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, Document_Lines
    {
        #region Properties

        public string ShipToDescription { get { return document_lines.ShipToDescription; } set { document_lines.ShipToDescription = value; } }
        public int ActualBaseEntry { get { return document_lines.ActualBaseEntry; } set { document_lines.ActualBaseEntry = value; } }
        public int ActualBaseLine { get { return document_lines.ActualBaseLine; } set { document_lines.ActualBaseLine = value; } }
        /// <summary>
        /// Only a getter is forwarded, so this value can't be set through this class.
        /// </summary>
        public int DocEntry { get { return document_lines.DocEntry; } }
        public CylaLia.BaseLayer.DI.ImportProcesses ImportProcesses
        {
            get
            {
                // The wrapper is built only on the first access. Later reads return the same
                // instance for as long as the field stays non-null.
                if (importprocesses == null)
                {
                    importprocesses = Wrapper.Wrapper.GetWrapper(document_lines.ImportProcesses, this);
                    // The descriptor records three things: the wrapper, a lambda that reads
                    // document_lines.ImportProcesses afresh on each call, and the property name.
                    disposables.Add(new DisposeDecriptor() { BaseObject = importprocesses, GetOriginSAPValueMethod = () => document_lines.ImportProcesses, NameProperty = "ImportProcesses" });
                }
                return importprocesses;
            }
        }
        public CylaLia.BaseLayer.DI.ExportProcesses ExportProcesses
        {
            get
            {
                if (exportprocesses == null)
                {
                    exportprocesses = Wrapper.Wrapper.GetWrapper(document_lines.ExportProcesses, this);
                    // This follows the same pattern as ImportProcesses. Because the registration
                    // sits inside the null check, each wrapper is added to disposables only once.
                    disposables.Add(new DisposeDecriptor() { BaseObject = exportprocesses, GetOriginSAPValueMethod = () => document_lines.ExportProcesses, NameProperty = "ExportProcesses" });
                }
                return exportprocesses;
            }
        }
        public double Surpluses { get { return document_lines.Surpluses; } set { document_lines.Surpluses = value; } }
        public double DefectAndBreakup { get { return document_lines.DefectAndBreakup; } set { document_lines.DefectAndBreakup = value; } }
        #endregion
    }
}
