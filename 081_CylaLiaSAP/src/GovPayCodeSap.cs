/*
 * Wraps a SAP Business One DI API GovPayCode COM object behind the BaseLayer.DI.GovPayCode
 * interface, forwarding property reads, property writes and XML calls to the held COM object. Enum
 * properties convert in both directions between the interface's enums and the SAPbobsCOM enums
 * through Wrapper.ConvertEnum. The Authorities child wrapper is built on its first read, cached,
 * and registered in the inherited disposables list. DisposeImp releases the COM object and clears
 * the field, and SetOriginalSapObject lets the base class swap in another COM object.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    ///  Wrapper for GovPayCode
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GovPayCode))]
    internal class GovPayCodeSap : BaseCOMBridge, BaseLayer.DI.GovPayCode
    {
        #region Get Orign Object

        /// <summary>
        /// Single backing field for the COM object; OriginalSapObject, GetOriginalSapObject,
        /// SetOriginalSapObject and every forwarding member read or write this same field.
        /// </summary>
        SAPbobsCOM.GovPayCode govpaycode;


        /// <summary>
        /// The `new` modifier hides a base member of the same name, so code holding this object
        /// through a BaseCOMBridge reference reaches the base member, not this typed one.
        /// </summary>
        public new SAPbobsCOM.GovPayCode OriginalSapObject
        {
            get
            {
                return this.govpaycode;

            }
            // Private setter, used by DisposeImp to clear the field after release.
            private set { this.govpaycode = value; }





        }

        #endregion Get Orign Object

        #region Constructors

        /// <summary>
        /// Object Constructor
        /// </summary>
        /// <param name="__govpaycode"> SAPbobsCOM.GovPayCode Object</param>
        public GovPayCodeSap(SAPbobsCOM.GovPayCode __govpaycode)
        {
            this.govpaycode = __govpaycode;
        }


        #endregion Constructors

        #region Implementation

        /// <summary>
        /// Token is kept only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        /// <summary>
        ///  Token
        /// </summary>
        /// <param name="value">string</param>
        public string Token
        {
            set
            {
                token = value;

            }
            get
            {

                return token;
            }
        }
        /// <summary>
        /// Read-only because only a getter is declared; each read goes straight to the COM object.
        /// </summary>
        public int AbsId
        {
            get
            {

                return this.govpaycode.AbsId;
            }
        }
        /// <summary>
        ///  Code
        /// </summary>
        /// <param name="value">string</param>
        public string Code
        {
            set
            {

                this.govpaycode.Code = value;

            }
            get
            {

                return this.govpaycode.Code;
            }
        }
        /// <summary>
        ///  Description
        /// </summary>
        /// <param name="value">string</param>
        public string Description
        {
            set
            {

                this.govpaycode.Description = value;

            }
            get
            {

                return this.govpaycode.Description;
            }
        }
        /// <param name="value">CylaLia.BaseLayer.DI.BoYesNoEnum</param>
        public CylaLia.BaseLayer.DI.BoYesNoEnum StateTax
        {
            set
            {

                // The interface enum is converted to SAPbobsCOM.BoYesNoEnum before it is assigned,
                // and the getter converts the COM value back the other way.
                this.govpaycode.StateTax = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
            get
            {

                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.govpaycode.StateTax);
            }
        }
        /// <summary>
        ///  Periodicity
        /// </summary>
        /// <param name="value">CylaLia.BaseLayer.DI.GovPayCodePeriodicityEnum</param>
        public CylaLia.BaseLayer.DI.GovPayCodePeriodicityEnum Periodicity
        {
            set
            {

                this.govpaycode.Periodicity = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.GovPayCodePeriodicityEnum>(value);

            }
            get
            {

                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.GovPayCodePeriodicityEnum>(this.govpaycode.Periodicity);
            }
        }
        /// <summary>
        /// Cache for the child wrapper; it stays null until Authorities is first read.
        /// </summary>
        CylaLia.BaseLayer.DI.GovPayCodeAuthorities authorities;
        public CylaLia.BaseLayer.DI.GovPayCodeAuthorities Authorities
        {
            get
            {
                // The null check means the wrapper is created once, and later reads return that
                // same instance.
                if (authorities == null)
                {
                    this.authorities = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GovPayCodeAuthorities>(this.govpaycode.Authorities, this);
                    // Registers the child with the inherited disposables list, together with the
                    // property name and a delegate that re-reads the COM object's current
                    // Authorities value whenever it is called.
                    this.disposables.Add(new DisposeDecriptor() { BaseObject = this.authorities, GetOriginSAPValueMethod = () => {return this.govpaycode.Authorities; }, NameProperty = "Authorities" });
                }

                return authorities;
            }
        }
        /// <summary>
        ///  To XML File
        /// </summary>
        /// <param name="bstrFileName">string</param>
        public void ToXMLFile(string bstrFileName)
        {
            this.govpaycode.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and receives the COM object and the method name;
            // ToXMLString and GetXMLSchema return their results directly without calling it.
            this.Execute(this.OriginalSapObject, nameof(this.ToXMLFile));

        }
        /// <summary>
        ///  To XML String
        /// </summary>
        public string ToXMLString()
        {
            return govpaycode.ToXMLString();
        }
        /// <summary>
        ///  Get XML Schema
        /// </summary>
        public string GetXMLSchema()
        {
            return govpaycode.GetXMLSchema();
        }
        /// <summary>
        ///  From XML File
        /// </summary>
        /// <param name="bstrFileName">string</param>
        public void FromXMLFile(string bstrFileName)
        {
            this.govpaycode.FromXMLFile(bstrFileName);
            // Same order as ToXMLFile: the COM object loads first, then Execute is called with
            // this method's name.
            this.Execute(this.OriginalSapObject, nameof(this.FromXMLFile));

        }
        /// <summary>
        ///  From XML String
        /// </summary>
        /// <param name="bstrXML">string</param>
        public void FromXMLString(string bstrXML)
        {
            this.govpaycode.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, nameof(this.FromXMLString));

        }
        #endregion

        #region Dispose
        /// <summary>
        ///  DisposeImp - Clean Memory. It is used in BaseCOMBridge
        /// </summary>
        public override void DisposeImp()
        {
            // The COM reference is released before the field is nulled; after this, any forwarding
            // member dereferences null and throws a NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        #endregion Dispose

        /// <summary>
        ///  GetOriginalSapObject
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return this.govpaycode;

        }

        /// <summary>
        ///  SetOriginalSapObject
        /// </summary>
        /// <param name="newObject">SAPbobsCOM.GovPayCode</param>
        public override void SetOriginalSapObject(object newObject)
        {
            // Because the cast goes through dynamic, the conversion to GovPayCode is checked only
            // at run time, when the assignment fails if the object cannot be converted.
            this.govpaycode = (dynamic)newObject;
        }
    }
}
