/*
 * Wraps an SAP DI API CheckLinesParams COM collection behind the CylaLia CheckLinesParams
 * interface. Item and Add each do the same steps. They fetch a SAP line, wrap it through
 * Wrapper.GetWrapper with this bridge as parent, record a dispose descriptor whose lambda can
 * fetch the SAP value again, and then call the inherited Execute with the method name. DisposeImp
 * releases the COM collection and clears the reference, so members that read the field afterwards
 * hit a null reference.
 */
using System;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.CheckLinesParams))]
    class CheckLinesParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CheckLinesParams
    {
        #region Attributes
        private SAPbobsCOM.CheckLinesParams checklinesparams;
        #endregion

        #region Propreties
        public SAPbobsCOM.CheckLinesParams OriginalSapObject
        {
            get
            {
                return checklinesparams;
            }
            private set
            {
                checklinesparams = value;
            }
        }

        /// <summary>
        /// Read live from the COM collection on every access, so it reflects lines added through
        /// Add.
        /// </summary>
        public int Count
        {
            get
            {
                return checklinesparams.Count;
            }
        }

        /// <summary>
        /// Held only on the wrapper; nothing in this class passes it to SAP.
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

        #endregion


        #region Constructors
        public CheckLinesParamsSap(SAPbobsCOM.CheckLinesParams __checklinesparams)
        {
            checklinesparams = __checklinesparams;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The descriptor's lambda captures vtIndex, so a later re-fetch reads the same position
        /// again.
        /// </summary>
        public CylaLia.BaseLayer.DI.CheckLineParams Item(object vtIndex)
        {
            var temp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLineParams>(checklinesparams.Item(vtIndex), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = temp, GetOriginSAPValueMethod = () => checklinesparams.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return temp;
        }

        public CylaLia.BaseLayer.DI.CheckLineParams Add()
        {
            var temp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CheckLineParams>(checklinesparams.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = temp, GetOriginSAPValueMethod = () => checklinesparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return temp;
        }

        public void ToXMLFile(string bstrFileName)
        {
            checklinesparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return checklinesparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return checklinesparams.GetXMLSchema();
        }

        #endregion
        #region Implementation
        /// <summary>
        /// Release runs before the reference is nulled because ReleaseCOMObject needs the live
        /// object.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return checklinesparams;
        }

        /// <summary>
        /// The dynamic cast converts at runtime, so an object that is not a
        /// SAPbobsCOM.CheckLinesParams fails here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            checklinesparams = (dynamic)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration always throws; iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
