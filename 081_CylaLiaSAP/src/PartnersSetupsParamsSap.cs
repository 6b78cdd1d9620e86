using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    ///  Represents a collection of  business partner drop-down list settings.
    /// </summary>
    [Wraps(WrapperType = typeof(PartnersSetupsParams))]
    [Log]
    internal class PartnersSetupsParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.PartnersSetupsParams
    {
        /// <summary>
        /// Holds the wrapped DI API collection; DisposeImp sets it to null, so every member that
        /// reads it fails after disposal.
        /// </summary>
        private PartnersSetupsParams partnerssetupsparams;

        public PartnersSetupsParams OriginalSapObject
        {
            get
            {
                return this.partnerssetupsparams;
            }
            private set { this.partnerssetupsparams = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        ///	<param name="__partnerssetupsparams">The desired Partners Setups Params</param>
        public PartnersSetupsParamsSap(PartnersSetupsParams __partnerssetupsparams)
        {
            this.partnerssetupsparams = __partnerssetupsparams;
        }
        private string token;
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <returns>
        /// String containing the token.
        /// </returns>
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        /// <summary>
        /// Gets the number of business partner drop-down setting .
        /// </summary>
        public int Count
        {
            get
            {
                return this.partnerssetupsparams.Count;
            }
        }
        /// <summary>
        /// Gets the specific business partner drop-down setting ,for more information look at:<see href="https://help.sap.com/doc/0e307eff2fa746bc88730e3219c7c7c9/10.0/en-US/SAPB1SDK.chm?DotNet_Language=1&amp;DotNet_Namespace=SAPbobsCOM&amp;DotNet_Type=SAPbobsCOM.PartnersSetupsParams&amp;DotNet_Member=Item">Business One SDK.</see>.
        /// </summary>
        public CylaLia.BaseLayer.DI.PartnersSetupParams Item(object vtIndex)
        {
            var partnerssetupparams = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<PartnersSetupParams>(this.partnerssetupsparams.Item(vtIndex), this);
            // The descriptor keeps a lambda that calls Item again with the same index, so the
            // native entry can be fetched anew; vtIndex is captured as passed, whether it is a
            // number or a key.
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = partnerssetupparams,
                GetOriginSAPValueMethod = () => { return this.partnerssetupsparams.Item(vtIndex); },
                NameMethod = "Item",
            });
            // Execute runs after the wrapper is built and registered, so the child is tracked even
            // if this step throws.
            Execute(this.OriginalSapObject, "Item");
            return partnerssetupparams;
        }
        /// <summary>
        /// Adds a business partner drop-down list setting.
        /// </summary>
        public CylaLia.BaseLayer.DI.PartnersSetupParams Add()
        {
            // The native Add runs here once; the wrapper is built around the entry it returns.
            var partnerssetupparams = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<PartnersSetupParams>(this.partnerssetupsparams.Add(), this);
            // The stored lambda calls the native Add again when invoked, which creates another
            // entry instead of fetching this one.
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = partnerssetupparams,
                GetOriginSAPValueMethod = () => { return this.partnerssetupsparams.Add(); },
                NameMethod = "Add",
            });
            Execute(this.OriginalSapObject, "Add");
            return partnerssetupparams;
        }
        /// <summary>
        /// Saves the current business partner drop-down list settings to an XML file, for more information look at: <see href="https://help.sap.com/doc/0e307eff2fa746bc88730e3219c7c7c9/10.0/en-US/SAPB1SDK.chm?DotNet_Language=1&amp;DotNet_Namespace=SAPbobsCOM&amp;DotNet_Type=SAPbobsCOM.PartnersSetupsParams&amp;DotNet_Member=ToXMLFile">Business One SDK</see>.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            // The file is written before Execute runs; if Execute throws, the file already exists.
            partnerssetupsparams.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Gets an XML format string of business partner drop-down lists settings, for more information look at:<see href="https://help.sap.com/doc/0e307eff2fa746bc88730e3219c7c7c9/10.0/en-US/SAPB1SDK.chm?DotNet_Language=1&amp;DotNet_Namespace=SAPbobsCOM&amp;DotNet_Type=SAPbobsCOM.PartnersSetupsParams&amp;DotNet_Member=ToXMLString">Business One SDK</see>.
        /// </summary>
        public string ToXMLString()
        {
            // Unlike the other members, this does not call Execute.
            return partnerssetupsparams.ToXMLString();
        }
        /// <summary>
        /// Gets the XML schema of business partner drop-down settings, for more information look at: <see href="https://help.sap.com/doc/0e307eff2fa746bc88730e3219c7c7c9/10.0/en-US/SAPB1SDK.chm?DotNet_Language=1&amp;DotNet_Namespace=SAPbobsCOM&amp;DotNet_Type=SAPbobsCOM.PartnersSetupsParams&amp;DotNet_Member=GetXMLSchema">Business One SDK</see>.
        /// </summary>
        public string GetXMLSchema()
        {
            return partnerssetupsparams.GetXMLSchema();
        }
        #region IBaseSap_impl

        /// <summary>
        /// Releases only this collection's COM object; children registered in disposables are not
        /// released here.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Cleared through the private setter so no later call reaches a released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.partnerssetupsparams;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any object that is not a PartnersSetupsParams;
        /// a null argument passes and leaves the wrapper empty.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            this.partnerssetupsparams = (PartnersSetupsParams)newObject;
        }
        #endregion

        /// <summary>
        /// Enumeration is not supported; callers iterate with Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
