/*
 * Exposes a document's closing date and numbering-sequence settings by forwarding each property
 * read and write to the wrapped documents object. Nothing is cached or checked here, so every
 * access reaches that object when it is made, and any validation or side effect of a setter comes
 * from it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;


namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, Documents
    {
        /// <summary>
        /// The getter and setter keep no local state, so this property holds nothing between calls.
        /// </summary>
        public System.DateTime ClosingDate
        {
            get
            {
                return this.documents.ClosingDate;
            }
            set
            {
                this.documents.ClosingDate = value;
            }
        }

        public int SequenceSerial
        {
            get
            {
                return this.documents.SequenceSerial;
            }
            set
            {
                this.documents.SequenceSerial = value;
            }
        }

        public int SequenceCode
        {
            get
            {
                return this.documents.SequenceCode;
            }
            set
            {
                this.documents.SequenceCode = value;
            }
        }

        /// <summary>
        /// Null or empty strings pass through unchanged, with no trimming or checks in this layer.
        /// </summary>
        public string SeriesString
        {
            get
            {
                return this.documents.SeriesString;
            }
            set
            {
                this.documents.SeriesString = value;
            }
        }

        public string SubSeriesString
        {
            get
            {
                return this.documents.SubSeriesString;
            }
            set
            {
                this.documents.SubSeriesString = value;
            }
        }

        public string SequenceModel
        {
            get
            {
                return this.documents.SequenceModel;
            }
            set
            {
                this.documents.SequenceModel = value;
            }
        }
    }
}
