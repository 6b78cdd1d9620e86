/*
 * Wraps an SAPbobsCOM NatureOfAssesseeParams COM object behind the CylaLia DI interface, passing
 * AbsEntry, Code, Description and the XML methods straight through to it. ToXMLFile and the two
 * FromXML methods first call the COM object and then hand it to the base Execute along with the
 * method name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.NatureOfAssesseeParams))]
	class NatureOfAssesseeParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.NatureOfAssesseeParams
	{
		SAPbobsCOM.NatureOfAssesseeParams natureofassesseeparams;
		public SAPbobsCOM.NatureOfAssesseeParams OriginalSapObject
		{
			get { return natureofassesseeparams; }
			private set { natureofassesseeparams = value; }
		}
		public NatureOfAssesseeParamsSap(SAPbobsCOM.NatureOfAssesseeParams __natureofassesseeparams)
		{
			natureofassesseeparams = __natureofassesseeparams;
		}

		#region NatureOfAssesseeParams Members

		/// <summary>
		/// Held only in this wrapper; the COM object never receives it.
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


		public int AbsEntry
		{
			get
			{
				return natureofassesseeparams.AbsEntry;
			}
			set
			{
				natureofassesseeparams.AbsEntry = value;


			}
		}

		public string Code
		{
			get
			{
				return natureofassesseeparams.Code;

			}
		}

		public string Description
		{
			get
			{
				return natureofassesseeparams.Description;

			}
		}

		public void ToXMLFile(string bstrFileName)
		{
			natureofassesseeparams.ToXMLFile(bstrFileName);
			// Runs after the COM call, so if ToXMLFile throws, Execute is never reached.
			Execute(OriginalSapObject, "ToXMLFile");

		}

		public string ToXMLString()
		{
			string retValue;
			retValue = natureofassesseeparams.ToXMLString();
			return retValue;

		}

		public string GetXMLSchema()
		{
			string retValue;
			retValue = natureofassesseeparams.GetXMLSchema();
			return retValue;

		}

		public void FromXMLFile(string bstrFileName)
		{
			natureofassesseeparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");

		}

		public void FromXMLString(string bstrXML)
		{
			natureofassesseeparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");

		}


		#endregion

		/// <summary>
		/// After this the field is null, so the forwarding members must not be called again.
		/// </summary>
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;


		}

		public override object GetOriginalSapObject()
		{
			return natureofassesseeparams;


		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast is checked at runtime, so an object of the wrong type fails here
			// rather than at compile time.
			natureofassesseeparams = (dynamic)newObject;

		}

	}
}
