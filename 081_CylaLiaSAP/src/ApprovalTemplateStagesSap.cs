/*
 * Wraps an SAP DI ApprovalTemplateStages COM collection behind the
 * CylaLia.BaseLayer.DI.ApprovalTemplateStages interface, forwarding count, item lookup, adding and
 * XML export to it. Item and Add wrap the returned stage with Wrapper.GetWrapper, register it in
 * the inherited disposables list with a delegate that re-reads the SAP value, then report the call
 * name to Execute. DisposeImp releases the COM object and nulls the field, so no member should be
 * called after disposal.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType=typeof(SAPbobsCOM.ApprovalTemplateStages))]
    class ApprovalTemplateStagesSap:BaseCOMBridge,CylaLia.BaseLayer.DI.ApprovalTemplateStages
    {
        /// <summary>
        /// The wrapped COM collection that every member reads directly. The property,
        /// SetOriginalSapObject and DisposeImp replace it.
        /// </summary>
        private SAPbobsCOM.ApprovalTemplateStages approvaltemplatestages;
        /// <summary>
        /// Stored and returned by Token only. Nothing else in this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.ApprovalTemplateStages OriginalSapObject
        {
		    get { 
                return approvaltemplatestages;
            }
            private set{
                approvaltemplatestages = value; 
            }
        }

        public ApprovalTemplateStagesSap(SAPbobsCOM.ApprovalTemplateStages __approvaltemplatestages)
        {
            approvaltemplatestages = __approvaltemplatestages;
        }

        #region Generic COM methods and properties
        public string Token
        {
             get {
                return token;
            }
            set{
                token = value; 
            }
        }


        
        public int Count{
            get { return approvaltemplatestages.Count;}
        }


				
        /// <summary>
        /// vtIndex goes to the SAP collection unchanged. The descriptor's delegate captures the
        /// same index, so calling it looks up that stage again.
        /// </summary>
        public CylaLia.BaseLayer.DI.ApprovalTemplateStage Item( object vtIndex)
        {var rv = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateStage>(approvaltemplatestages.Item(vtIndex),this);disposables.Add(new DisposeDecriptor() { BaseObject=rv,GetOriginSAPValueMethod=()=>approvaltemplatestages.Item(vtIndex),NameMethod="Item"});Execute(OriginalSapObject,"Item");return rv;


        }
        
        /// <summary>
        /// Asks SAP for a new stage. It is then wrapped and registered the same way Item does.
        /// </summary>
        public CylaLia.BaseLayer.DI.ApprovalTemplateStage Add(){
          var rv = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateStage>(approvaltemplatestages.Add(),this);disposables.Add(new DisposeDecriptor() { BaseObject=rv,GetOriginSAPValueMethod=()=>approvaltemplatestages.Add(),NameMethod="Add"});Execute(OriginalSapObject,"Add");return rv;


        }
        
        
        
        
        public void ToXMLFile(string bstrFileName){
          approvaltemplatestages.ToXMLFile( bstrFileName);Execute(OriginalSapObject,"ToXMLFile");


        }
        
        
        
        
        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return the SAP result without calling Execute.
        /// </summary>
        public string ToXMLString(){
          var rv = approvaltemplatestages.ToXMLString();return rv;


        }
        
        
        
        
        public string GetXMLSchema(){
          var rv = approvaltemplatestages.GetXMLSchema();return rv;


        }
        




        /// <summary>
        /// Releases the COM object first, then clears the reference through the private setter.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;

        }
        
        public override Object GetOriginalSapObject()
        {
            return approvaltemplatestages;
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when newObject is not an ApprovalTemplateStages.
        /// </summary>
        public override void SetOriginalSapObject(Object newObject)
        {
            approvaltemplatestages = (SAPbobsCOM.ApprovalTemplateStages)newObject;
        }
        #endregion
        
        #region Fields and Properties encapsulation
        #endregion

        #region Method encapsulation
        #endregion

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
