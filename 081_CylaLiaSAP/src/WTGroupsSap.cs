/*
 * Wraps an SAP Business One DI API withholding-tax group COM object behind the program's own
 * WTGroups interface, passing every value read straight through to it. The child DocsInWTGroups
 * collection is wrapped on first read and registered in the inherited disposables list. Moving the
 * line cursor is followed by a call to Execute, and disposal releases the COM reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using static CylaLia.SAP.Common.Memory;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTGroups))]
    class WTGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WTGroups
    {
        SAPbobsCOM.WTGroups wtgroups;


        public SAPbobsCOM.WTGroups OriginalSapObject { get => wtgroups; private set => wtgroups = value; }



        public WTGroupsSap(SAPbobsCOM.WTGroups __wtgroups)
        {
            wtgroups = __wtgroups;
        }

        string token;
        
        public string Token { get => token; set => token = value; }
        
        public int Count => wtgroups.Count;
        
        CylaLia.BaseLayer.DI.DocsInWTGroups docsinwtgroups;
        public CylaLia.BaseLayer.DI.DocsInWTGroups DocsInWTGroups
        {
            get
            {
                // The wrapper is built once and cached, so repeated reads return the same instance
                // with this object as its parent.
                if(docsinwtgroups is null)
                {
                    docsinwtgroups = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DocsInWTGroups>(wtgroups.DocsInWTGroups, this);                   
                    // The lambda reads the property from whatever object wtgroups holds when it
                    // runs, so it follows replacements made through SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = docsinwtgroups,
                        GetOriginSAPValueMethod = () => wtgroups.DocsInWTGroups,
                        NameProperty = nameof(DocsInWTGroups)
                    }
                    );
                }

                return docsinwtgroups;
            }
        }

        public int WhtAbsId => wtgroups.WhtAbsId;

        public double Percent => wtgroups.Percent;



        public void SetCurrentLine(int LineNum)
        {
            wtgroups.SetCurrentLine(LineNum);
            // Execute is called only after the SAP cursor has moved.
            Execute(OriginalSapObject);
        }

        public override void DisposeImp()
        {
            ReleaseCOMObject(OriginalSapObject);
            // After release the field is null, so later member reads throw NullReferenceException.
            OriginalSapObject = null;            
        }

        public override object GetOriginalSapObject()
        {
            return wtgroups;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object of the wrong type throws
            // here.
            wtgroups = (dynamic)newObject;
        }

        public double SumVATAmount => wtgroups.SumVATAmount;

        public double SumDocTotal => wtgroups.SumDocTotal;

        public double SumBaseAmount => wtgroups.SumBaseAmount;

        public double SumAccumulatedAmount => wtgroups.SumAccumulatedAmount;

        public double SumPerceptAmount => wtgroups.SumPerceptAmount;
    }
}
