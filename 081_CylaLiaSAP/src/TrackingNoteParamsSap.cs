using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    /// <inheritdoc />
    [Wraps(WrapperType = typeof(TrackingNoteParams))]
    internal class TrackingNoteParamsSap : BaseCOMBridge, BaseLayer.DI.TrackingNoteParams
    {
        private TrackingNoteParams trackingnoteparams;
        /// <summary>
        /// The token is held only by this wrapper and is never passed to the wrapped object.
        /// </summary>
        private string token;

        /// <summary>
        /// Gets or sets the original sap object.
        /// </summary>
        /// <value>
        /// The original sap object.
        /// </value>
        public TrackingNoteParams OriginalSapObject { get => trackingnoteparams; private set => trackingnoteparams = value; }

        #region Constructor

        /// <inheritdoc />
        public TrackingNoteParamsSap(TrackingNoteParams __trackingnoteparams)
        {
            trackingnoteparams = __trackingnoteparams;
        }

        #endregion Constructor
        #region Properties
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        /// <inheritdoc />
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// Gets or sets the tracking note number.
        /// </summary>
        /// <value>
        /// The tracking note number.
        /// </value>
        /// <inheritdoc />
        public int TrackingNoteNumber { get => trackingnoteparams.TrackingNoteNumber; set => trackingnoteparams.TrackingNoteNumber = value; }

        /// <summary>
        /// Gets or sets the ccd number.
        /// </summary>
        /// <value>
        /// The ccd number.
        /// </value>
        /// <inheritdoc />
        public string CCDNumber { get => trackingnoteparams.CCDNumber; set => trackingnoteparams.CCDNumber = value; }

        #endregion Properties
        #region Methods

        /// <inheritdoc />
        public void ToXMLFile(string bstrFileName)
        {
            // The file is written first and Execute runs after it, passing the wrapped object and
            // the operation name so the result of the change is reported by the base bridge;
            // ToXMLString and GetXMLSchema only read, so they skip this step.
            trackingnoteparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <inheritdoc />
        public string ToXMLString()
        {
            return trackingnoteparams.ToXMLString();
        }

        /// <inheritdoc />
        public string GetXMLSchema()
        {
            return trackingnoteparams.GetXMLSchema();
        }

        /// <inheritdoc />
        public void FromXMLFile(string bstrFileName)
        {
            // The object's fields are replaced from the file before Execute reports the result;
            // reordering would report on the state before the load.
            trackingnoteparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        /// <inheritdoc />
        public void FromXMLString(string bstrXML)
        {
            trackingnoteparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion Methods
        #region BaseSap

        /// <inheritdoc />
        public override void DisposeImp()
        {
            // Releases the underlying COM object, then clears the reference so later calls through
            // this wrapper fail on null instead of touching a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <inheritdoc />
        public override object GetOriginalSapObject()
        {
            return trackingnoteparams;
        }

        /// <inheritdoc />
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails only at run time
            // when assigned, not at compile time.
            trackingnoteparams = (dynamic)newObject;
        }

        #endregion BaseSap
    }
}
