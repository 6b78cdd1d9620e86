/*
 * Adapts one SAP Business One document line to the CylaLia.BaseLayer.DI.Document_Lines interface
 * by holding the COM line object and forwarding property reads and writes to it. The Log attribute
 * has PostSharp log calls to public instance members.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Document_Lines))]
    [Log(AttributeTargetTypeAttributes = MulticastAttributes.Public | MulticastAttributes.Instance, AttributeTargetMemberAttributes = MulticastAttributes.Public | MulticastAttributes.Instance)]
    internal partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        /// <summary>
        /// Every forwarding property dereferences this field, so it must be non-null before any of
        /// them is used.
        /// </summary>
        private SAPbobsCOM.Document_Lines document_lines;
        /// <summary>
        /// Token stays in the wrapper and is never passed to the COM line.
        /// </summary>
        private string tokenValue;
        private CylaLia.BaseLayer.DI.UserFields userfields;
        private CylaLia.BaseLayer.DI.SerialNumbers serialnumbers;
        private CylaLia.BaseLayer.DI.BatchNumbers batchnumbers;
        private CylaLia.BaseLayer.DI.Document_LinesAdditionalExpenses expenses;
        private CylaLia.BaseLayer.DI.WithholdingTaxLines withholdingtaxlines;
        private CylaLia.BaseLayer.DI.TaxJurisdictions taxjurisdictions;
        private CylaLia.BaseLayer.DI.ImportProcesses importprocesses;
        private CylaLia.BaseLayer.DI.ExportProcesses exportprocesses;
        private CylaLia.BaseLayer.DI.DocumentLinesBinAllocations binallocations;
        private CylaLia.BaseLayer.DI.GeneratedAssets generatedassets;
        private CylaLia.BaseLayer.DI.CCDNumbers ccdnumbers;

        /// <summary>
        /// Hands back the same wrapped instance, so callers can reach COM members the interface
        /// lacks.
        /// </summary>
        public SAPbobsCOM.Document_Lines OriginalSapObject
        {
            get
            {
                return document_lines;
            }
            private set
            {
                document_lines = value;
            }
        }

        /// <summary>
        /// There is no null check here, so a null argument only fails at the first forwarding
        /// property access.
        /// </summary>
        public Document_LinesSap(SAPbobsCOM.Document_Lines __document_lines)
        {
            this.document_lines = __document_lines;
        }

        public string Token { get { return tokenValue; } set { tokenValue = value; } }

        /// <summary>
        /// Read-only because the interface exposes no setter.
        /// </summary>
        public int LineNum { get { return document_lines.LineNum; } }

        public string ItemCode { get { return document_lines.ItemCode; } set { document_lines.ItemCode = value; } }

        public string ItemDescription { get { return document_lines.ItemDescription; } set { document_lines.ItemDescription = value; } }
    }
}
