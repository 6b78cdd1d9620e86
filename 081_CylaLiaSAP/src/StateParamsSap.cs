/*
 * Wraps a SAPbobsCOM.StateParams COM object behind the StateParams interface, forwarding Code,
 * Country and Name to it while Token stays in this wrapper; the file-writing and XML-loading
 * methods pass the COM object to the base Execute after each call, and disposal releases it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;
namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.StateParams))]
	class StateParamsSap : BaseCOMBridge, StateParams
	{
		SAPbobsCOM.StateParams stateparams = null;
        string token;

        public SAPbobsCOM.StateParams OriginalSapObject { get => stateparams;private set =>  stateparams = value; }

        public StateParamsSap(SAPbobsCOM.StateParams __stateparams)
		{
			
		this.stateparams = __stateparams;
		}
		public string Token { get => token; set => token = value; }
		public string Code { get => stateparams.Code; set => stateparams.Code = value; }
		public string Country { get => stateparams.Country; set => stateparams.Country = value; }
		/// <summary>
		/// Read-only here, because no setter is exposed.
		/// </summary>
		public string Name { get => stateparams.Name; }
		

		
public void ToXMLFile( string bstrFileName)
{
// Execute runs only after the COM call returns, while ToXMLString and GetXMLSchema skip it.
stateparams.ToXMLFile( bstrFileName);			Execute(this.OriginalSapObject,"ToXMLFile");		}
public  string ToXMLString()
{
return stateparams.ToXMLString();			}
public  string GetXMLSchema()
{
return stateparams.GetXMLSchema();			}
public void FromXMLFile( string bstrFileName)
{
stateparams.FromXMLFile( bstrFileName);			Execute(this.OriginalSapObject,"FromXMLFile");		}
public void FromXMLString( string bstrXML)
{
stateparams.FromXMLString( bstrXML);			Execute(this.OriginalSapObject,"FromXMLString");		}
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			// Clearing the field makes later member calls fail with a null reference instead of
			// reaching a released COM object.
			this.OriginalSapObject = null;
		}

        public override object GetOriginalSapObject()
        {
            return this.stateparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at runtime, so an object of the wrong type fails here.
            this.stateparams = (dynamic)newObject;
        }
    }
}
