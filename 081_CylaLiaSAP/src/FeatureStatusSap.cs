/*
 * Exposes a SAPbobsCOM FeatureStatus COM object through the FeatureStatus interface by forwarding
 * property reads and XML calls to the stored object. The object comes from the constructor or
 * SetOriginalSapObject and is released in DisposeImp. FromXMLFile, FromXMLString and ToXMLFile
 * also pass the object to Execute after the direct call.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = (typeof(SAPbobsCOM.FeatureStatus)))]
	internal class FeatureStatusSap : BaseCOMBridge, FeatureStatus
	{

		/// <summary>
		/// The single backing field: the constructor, SetOriginalSapObject and OriginalSapObject
		/// all write it, and every forwarding member reads it.
		/// </summary>
		SAPbobsCOM.FeatureStatus featurestatus;
		public override void DisposeImp()
		{
            // Releases the COM object, then clears the field so later access sees null rather than
            // the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.featurestatus;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of another type fails here rather
            // than at compile time.
            this.featurestatus = (dynamic)newObject;
        }

        public SAPbobsCOM.FeatureStatus OriginalSapObject
        {
            get
            {
                return featurestatus;
            }
            private set
            {
                this.featurestatus = value;
            }
        }


        public FeatureStatusSap(SAPbobsCOM.FeatureStatus __featurestatus)
        {
            featurestatus = __featurestatus;
        }
        /// <summary>
        /// Held only in the wrapper and never passed to the COM object.
        /// </summary>
        string token;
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

		public string FeatureID
		{
			get
			{
				return featurestatus.FeatureID;
			}
		}

		public BoYesNoEnum Blocked
		{
			get
			{
				// The COM enum is boxed and mapped to the wrapper's own BoYesNoEnum.
				return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>((object)featurestatus.Blocked);
			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			featurestatus.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

		public string ToXMLString()
		{
			var retValue = featurestatus.ToXMLString();
            return retValue;
        }

		public string GetXMLSchema()
		{
			var retValue = featurestatus.GetXMLSchema();
            return retValue;
        }

        public void FromXMLFile(string bstrFileName)
        {
            featurestatus.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            featurestatus.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
    }
}
