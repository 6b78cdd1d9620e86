/*
 * Wraps one COM collection of determination criteria parameters and forwards each call to the
 * instance held in a single field, which the constructor or SetOriginalSapObject sets and
 * DisposeImp releases. Item and Add wrap each returned element through Wrapper.GetWrapper with
 * this object as parent, then record a descriptor in disposables and call Execute with the method
 * name. ToXMLString and GetXMLSchema forward without calling Execute.
 */
using System;

using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// This class is SAP Viewer for standard SAP class
    /// according to documentation https://help.sap.com/doc/168d60434aba4a55a2c43c7843e12d69/9.1_FP_02_PL_01/en-US/dicom~ecke~ov~en-US/html/79955b50121d4b038c8a5f556555c29b.htm
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.DeterminationCriteriaParamsCollection))]
    internal partial class
	DeterminationCriteriaParamsCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge,
		DeterminationCriteriaParamsCollection
	{
        /// <summary>
        /// The single wrapped COM object; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this one field.
        /// </summary>
        private SAPbobsCOM.DeterminationCriteriaParamsCollection determinationcriteriaparamscollection;

        /// <summary>
        /// Provides access to original SAP Object
        /// </summary>
        public new SAPbobsCOM.DeterminationCriteriaParamsCollection OriginalSapObject
        {
            get
            {
                return this.determinationcriteriaparamscollection;
            }
            private set
            {
                this.determinationcriteriaparamscollection = value;
            }

		}
		public DeterminationCriteriaParamsCollectionSap(SAPbobsCOM.DeterminationCriteriaParamsCollection __determinationcriteriaparamscollection)
		{
			this.determinationcriteriaparamscollection = __determinationcriteriaparamscollection;


		}
		/// <summary>
		/// Token is only stored here and is never passed to the COM collection.
		/// </summary>
		private string _Token;
		public string Token
		{
			get
			{
				return _Token;
			}
			set
			{
				_Token = value;
			}

		}
		/// <summary>
		/// Read from the COM collection on every access, with no caching.
		/// </summary>
		public int Count
		{
			get
			{
				return determinationcriteriaparamscollection.Count;
			}

		}
		public DeterminationCriteriaParams Item(object vtIndex)
		{
            // The wrapper is built from the element that the COM Item call returns for vtIndex.
            var determinationcriteriaparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeterminationCriteriaParams>(determinationcriteriaparamscollection.Item(vtIndex), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = determinationcriteriaparams,
                GetOriginSAPValueMethod = () => determinationcriteriaparamscollection.Item(vtIndex),
                NameMethod = "Item",
            });

            Execute(OriginalSapObject, "Item");

            return determinationcriteriaparams;
		}
		public DeterminationCriteriaParams Add()
		{
            var determinationcriteriaparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DeterminationCriteriaParams>(determinationcriteriaparamscollection.Add(), this);

            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = determinationcriteriaparams,
                GetOriginSAPValueMethod = () => determinationcriteriaparamscollection.Add(),
                NameMethod = "Add"
            });

            Execute(OriginalSapObject, "Add");

            return determinationcriteriaparams;
		}
		public void ToXMLFile(string bstrFileName)
		{
			// The file is written before Execute, so if the COM call throws, Execute is not
			// reached.
			determinationcriteriaparamscollection.ToXMLFile(bstrFileName);

            Execute(OriginalSapObject, "ToXMLFile");

		}
		public string ToXMLString()
		{
			return determinationcriteriaparamscollection.ToXMLString();


		}
		public string GetXMLSchema()
		{
			return determinationcriteriaparamscollection.GetXMLSchema();


		}
		public override void DisposeImp()
		{
			// The COM object is released and the field is set to null, so any later member call
			// that uses the field throws NullReferenceException.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
			
		}
		public override object GetOriginalSapObject()
		{
			return this.determinationcriteriaparamscollection;


		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException when newObject is not of the COM collection
			// type, while null is accepted.
			this.determinationcriteriaparamscollection= (SAPbobsCOM.DeterminationCriteriaParamsCollection)newObject;
			

		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Always throws, so foreach over this wrapper fails, and callers must use Count and
			// Item instead.
			throw new System.NotSupportedException();
		}
	}

}
