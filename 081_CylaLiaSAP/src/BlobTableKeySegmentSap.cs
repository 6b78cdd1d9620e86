/*
 * Wraps one SAPbobsCOM.BlobTableKeySegment COM object behind the BlobTableKeySegment interface and
 * forwards Name, Value and the XML calls to it. The wrapped object is held in a single field that
 * the constructor, SetOriginalSapObject and DisposeImp replace, so swapping it redirects every
 * later call. ToXMLFile, FromXMLFile and FromXMLString also pass the object to the base class's
 * Execute, while ToXMLString and GetXMLSchema do not.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlobTableKeySegment))]
	[Log(AttributeTargetMembers = "regex:.*")]
	internal class BlobTableKeySegmentSap : BaseCOMBridge, BlobTableKeySegment
    {
        #region Properties
        private SAPbobsCOM.BlobTableKeySegment blobtablekeysegment;
        public SAPbobsCOM.BlobTableKeySegment OriginalSapObject
        {
            get { return this.blobtablekeysegment; }
            private set
            {

                this.blobtablekeysegment = value;

            }
        }
        /// <summary>
        /// Kept only in this wrapper. Neither Name, Value nor the XML methods send it to the COM
        /// object.
        /// </summary>
        private string token;
        #endregion

        #region ctor
        /// <summary>
        /// There is no null check here, so a null argument shows up only when a member first uses
        /// the COM object.
        /// </summary>
        public BlobTableKeySegmentSap(SAPbobsCOM.BlobTableKeySegment __blobtablekeysegment)
		{
			blobtablekeysegment = __blobtablekeysegment;
		}
		#endregion
		#region properties
		#region Token

		public string Token
		{
			get
			{
				return token;

			}

			set
			{

				token = value;

			}
		}
        #endregion
		#region Name
		public string Name
		{
			get
			{
				return blobtablekeysegment.Name;
			}
			set
			{
				blobtablekeysegment.Name = value;
			}
		}
        #endregion
        #region Value
        public string Value
		{
			get
			{
				return blobtablekeysegment.Value;
			}
			set
			{
				blobtablekeysegment.Value = value;
			}
		}
        #endregion
        #endregion		
		#region methods
		#region ToXMLFile
		public void ToXMLFile(string bstrFileName)
		{
			blobtablekeysegment.ToXMLFile(bstrFileName);
			// Runs only if the COM call returned without throwing, and it gets the method name as
			// its label.
			this.Execute(this.OriginalSapObject, "ToXMLFile");
		}
        #endregion
        #region ToXMLString

        public string ToXMLString()
		{
			string returnValue = blobtablekeysegment.ToXMLString();
			return returnValue;

		}
        #endregion
        #region GetXMLSchema

        public string GetXMLSchema()
		{
			string returnValue = blobtablekeysegment.GetXMLSchema();
			return returnValue;

		}
        #endregion
        #region FromXMLFile

        public void FromXMLFile(string bstrFileName)
		{
			blobtablekeysegment.FromXMLFile(bstrFileName);
			this.Execute(this.OriginalSapObject, "FromXMLFile");
		}
        #endregion
        #region FromXMLString

        public void FromXMLString(string bstrXML)
		{
			blobtablekeysegment.FromXMLString(bstrXML);
			this.Execute(this.OriginalSapObject, "FromXMLString");
		}
        #endregion
        #region DisposeImp

        /// <summary>
        /// Releases the COM object and then clears the field, so later calls to Name, Value or the
        /// XML methods reach a null reference.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }
        #endregion
        #region getOriginalSapObject

        public override object GetOriginalSapObject()
        {
            return this.blobtablekeysegment;
        }
        #endregion
        #region setOriginalSapObject
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other non-null type, while null is
            // accepted and stored.
            this.blobtablekeysegment = (SAPbobsCOM.BlobTableKeySegment)newObject;
        }
		#endregion
		#endregion
	}
}
