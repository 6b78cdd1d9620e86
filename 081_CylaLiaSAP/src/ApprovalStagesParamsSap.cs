/*
 * Wraps an SAP Business One approval-stages parameter collection behind the ApprovalStagesParams
 * interface and forwards each call to the held COM object. Item and Add wrap the returned child
 * object through Wrapper.GetWrapper with this instance as parent, add a DisposeDecriptor to the
 * inherited disposables list, then call Execute with the method name. ToXMLString and GetXMLSchema
 * return the COM result directly without that bookkeeping.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
 
namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalStagesParams))]
    internal class ApprovalStagesParamsSap : BaseCOMBridge, ApprovalStagesParams
    {
        private SAPbobsCOM.ApprovalStagesParams approvalstagesparams;
        public SAPbobsCOM.ApprovalStagesParams OriginalSapObject
        {
            get
            {
                return this.approvalstagesparams;
            }
            private set
            {
                this.approvalstagesparams = value;
            }
        }
        public ApprovalStagesParamsSap(SAPbobsCOM.ApprovalStagesParams __approvalstagesparams)
        {
            this.approvalstagesparams = __approvalstagesparams;
        }
				private string igx;
				public string Token
				{
					get
					{
						return this.igx;
					}
					set
					{
						this.igx = value;
					}
				}
        public int Count
        {
          get
          {
            return approvalstagesparams.Count;
          }
					}
					[Log]
					public ApprovalStageParams Item(object vtIndex)
					{
						{
							object p = vtIndex;
							// The index is kept in p so the descriptor's lambda below calls
							// Item(p) on the collection again with the same index.
							dynamic lcfr = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalStageParams>((approvalstagesparams.Item(p)), this);
							{
								disposables.Add(new DisposeDecriptor() { BaseObject = lcfr, GetOriginSAPValueMethod = () => approvalstagesparams.Item(p), NameMethod = "Item" });
								Execute(this.OriginalSapObject,"Item"); return lcfr;
							}
						}
					}
					[Log]
					public ApprovalStageParams Add()
					{
						{
							dynamic p = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalStageParams>((approvalstagesparams.Add()), this);
							{
								disposables.Add(new DisposeDecriptor() { BaseObject = p, GetOriginSAPValueMethod = () => approvalstagesparams.Add(), NameMethod = "Add" });
								Execute(this.OriginalSapObject,"Add"); return p;
							}
						}
					}
					[Log]
					public void ToXMLFile(string bstrFileName)
				{
        approvalstagesparams.ToXMLFile(bstrFileName); 
						Execute(this.OriginalSapObject, "ToXMLFile");
					}
					[Log]
					public string ToXMLString()
					{
						{
							string p = approvalstagesparams.ToXMLString(); return p;
						}
					}
					[Log]
					public string GetXMLSchema()
					{
						{
							string p = approvalstagesparams.GetXMLSchema(); return p;
						}
					}
					[Log]
					public override void DisposeImp()
					{
						// Releases the COM object first, then clears the field through the private
						// setter; after this, Count, Item and the other forwarding members throw
						// on the null reference.
						CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
					}
					[Log]
					public override object GetOriginalSapObject()
					{
						return this.approvalstagesparams;
					}
					[Log]
					public override void SetOriginalSapObject(object newObject)
				{
        // The dynamic cast accepts any object at compile time; a value that cannot convert to
        // ApprovalStagesParams fails only at run time.
        this.approvalstagesparams = (dynamic)newObject;
					}

					public System.Collections.IEnumerator GetEnumerator()
					{
						// Enumeration always throws, so callers iterate with Count and Item.
						throw new System.NotSupportedException();
					}
				}
}
