/*
 * Wraps one SAPbobsCOM.ApprovalStageParams COM object behind the ApprovalStageParams interface and
 * forwards Code, Name and the XML import and export calls to it. The constructor,
 * OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all share one field holding the
 * wrapped object. DisposeImp releases that object and nulls the field, so the forwarding members
 * cannot be used after it runs.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using System.Linq;
using BaseEntities = CylaLia.BaseLayer.DI;
namespace CylaLia.SAP  {
/*Code generated*/


    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalStageParams))]
    class ApprovalStageParamsSap: BaseCOMBridge, ApprovalStageParams {
//Code generator propetries
        private SAPbobsCOM.ApprovalStageParams approvalstageparams;
        /// <summary>
        /// This is held only in the wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public SAPbobsCOM.ApprovalStageParams OriginalSapObject {
            get { return this.approvalstageparams;}
            private set{ this.approvalstageparams=value;}
        }

//CONSTRUCTORS

        //Default constructor from SAP object
        public ApprovalStageParamsSap( SAPbobsCOM.ApprovalStageParams __approvalstageparams){

            this.approvalstageparams=__approvalstageparams; 
        }
//INTERFACE MEMBERS

        //Gat, Set for Token
        public string Token {
          get { return this.token; }
          set { this.token = value; }
        }
        //Gat, Set for Code
        public int Code {
          get { return this.approvalstageparams.Code; }
          set { this.approvalstageparams.Code = value; }
        }

        //Get Only for Name
        public string Name {
          get { return this.approvalstageparams.Name; }
        }
        
        public void ToXMLFile(string bstrFileName) { 
           this.approvalstageparams.ToXMLFile(bstrFileName); 
           // Runs after the COM call returns and passes the wrapped object and this method's name
           // to the inherited Execute.
           Execute(this.OriginalSapObject,"ToXMLFile");
        } 

        public string ToXMLString() { 
           string returnValue; 
           returnValue = this.approvalstageparams.ToXMLString(); 
          return returnValue;
        } 

        public string GetXMLSchema() { 
           string returnValue; 
           returnValue = this.approvalstageparams.GetXMLSchema(); 
          return returnValue;
        } 

        public void FromXMLFile(string bstrFileName) { 
           this.approvalstageparams.FromXMLFile(bstrFileName); 
           Execute(this.OriginalSapObject,"FromXMLFile");
        } 

        public void FromXMLString(string bstrXML) { 
           this.approvalstageparams.FromXMLString(bstrXML); 
           Execute(this.OriginalSapObject,"FromXMLString");
        } 

        public override void DisposeImp(){
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Because the field is now null, later forwarding calls throw NullReferenceException
            // instead of reaching the released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject(){            
            return this.approvalstageparams;
        }
        public override void SetOriginalSapObject(object newObject){            
            // The dynamic conversion is checked at run time, so an object that is not an
            // ApprovalStageParams fails on this assignment.
            this.approvalstageparams=(dynamic)newObject;
        }

    }
}
