/*
 * Adapts an SAP DI API ElectronicFileFormatsParams COM collection to the CylaLia interface,
 * forwarding count, item access, Add and XML export to the held COM object. Items from Item and
 * Add are wrapped with this instance as parent and recorded in the inherited disposables list.
 * Item, Add and ToXMLFile then call Execute with the method name. DisposeImp releases the COM
 * object and clears the reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
        [Wraps(WrapperType = typeof(SAPbobsCOM.ElectronicFileFormatsParams))]
    internal class ElectronicFileFormatsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ElectronicFileFormatsParams
    {
        private SAPbobsCOM.ElectronicFileFormatsParams electronicfileformatsparams;
        /// <summary>
        /// The private setter lets only this class replace the COM object, as DisposeImp does when
        /// it sets it to null.
        /// </summary>
        public SAPbobsCOM.ElectronicFileFormatsParams OriginalSapObject{get{return electronicfileformatsparams; } private set {electronicfileformatsparams  = value; }}

        public ElectronicFileFormatsParamsSap(SAPbobsCOM.ElectronicFileFormatsParams __electronicfileformatsparams)
        {
            electronicfileformatsparams = __electronicfileformatsparams;
        }
        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object here.
        /// </summary>
        private string token;
        public string Token {
            get {
                
                return token;
            }
            set {
                
                token = value;
                
            }
            
        }
        public int Count
        {
            get
            {
                
                return electronicfileformatsparams.Count;
            }
        }
        public CylaLia.BaseLayer.DI.ElectronicFileFormatParams Item(object vtIndex) 
        {
            
            // vtIndex is handed to the COM collection unchanged, so index or key rules are those
            // of SAPbobsCOM.
            dynamic returnItem = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicFileFormatParams>(electronicfileformatsparams.Item(vtIndex),this);
            // The descriptor's lambda repeats the same Item(vtIndex) call, so the underlying COM
            // object can be fetched again later.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnItem, GetOriginSAPValueMethod = () => { return electronicfileformatsparams.Item(vtIndex);}, NameMethod = "Item" });
            Execute(OriginalSapObject,"Item");
            return returnItem;
        }
        public CylaLia.BaseLayer.DI.ElectronicFileFormatParams Add() 
        {
            
            dynamic returnItem = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicFileFormatParams>(electronicfileformatsparams.Add(),this);
            // This lambda invokes Add on the collection again each time it runs.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnItem, GetOriginSAPValueMethod = () => { return electronicfileformatsparams.Add();}, NameMethod = "Add" });
            Execute(OriginalSapObject,"Add");
            return returnItem;
        }
        public void ToXMLFile(string bstrFileName) 
        {
            
            electronicfileformatsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject,"ToXMLFile");

        }
        public string ToXMLString() 
        {
            
            // Unlike ToXMLFile, this and GetXMLSchema return the COM result without calling
            // Execute.
            return electronicfileformatsparams.ToXMLString();
        }
        public string GetXMLSchema() 
        {
            
            return electronicfileformatsparams.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            
            Memory.ReleaseCOMObject(OriginalSapObject);
            // After disposal, any member that reaches the COM object throws on the null reference.
            OriginalSapObject = null;
        }

        
        public override object GetOriginalSapObject()
        {
            
            return this.electronicfileformatsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            
            // The cast through dynamic is done at run time and throws if newObject is not the
            // expected COM type.
            this.electronicfileformatsparams = (SAPbobsCOM.ElectronicFileFormatsParams)(dynamic)(newObject);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unsupported; loop from Count with Item instead.
            throw new System.NotSupportedException();
        }
    }
}
