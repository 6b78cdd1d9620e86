/*
 * Wraps a SAP Business One DI API WTDBPCollection COM object behind the WTDBPCollection interface
 * and passes each call through to it. Item and Add wrap the returned line object, record it in the
 * inherited disposables list with a lambda that repeats the same call, then call the inherited
 * Execute with the method name. ToXMLFile calls Execute after writing, while the two XML string
 * getters return the COM result directly. After DisposeImp the wrapped field is null, so later
 * member calls dereference null.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDBPCollection))]
    class WTDBPCollectionSap : BaseCOMBridge, WTDBPCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        [Log]
        public SAPbobsCOM.WTDBPCollection OriginalSapObject
        {
            get
            {
                return this.wtdbpcollection;
            }
            private set
            {
                this.wtdbpcollection = value;
            }
        }
        /// <summary>
        /// The argument is stored without a null check, so a null object only fails on first use.
        /// </summary>
        public WTDBPCollectionSap(SAPbobsCOM.WTDBPCollection __wtdbpcollection)
        {
            this.wtdbpcollection = __wtdbpcollection;
        }

        SAPbobsCOM.WTDBPCollection wtdbpcollection;

        private string token;

        [Log]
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

        [Log]
        public int Count
        {
            get
            {
                return this.wtdbpcollection.Count;
            }
        }

        [Log]
        public CylaLia.BaseLayer.DI.WTDBP Item(object vtIndex)
        {

            // RetVal is dynamic, so the conversion to WTDBP on return is checked at run time.
            dynamic RetVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDBP>(this.wtdbpcollection.Item(vtIndex), this);


            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = RetVal,
                GetOriginSAPValueMethod = () => this.wtdbpcollection.Item(vtIndex),
                NameMethod = nameof(Item)
            });

            Execute(OriginalSapObject, nameof(Item));
            return RetVal;
        }
        [Log]
        public CylaLia.BaseLayer.DI.WTDBP Add()
        {

            dynamic RetVal = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDBP>(this.wtdbpcollection.Add(), this);


            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = RetVal,
                GetOriginSAPValueMethod = () => this.wtdbpcollection.Add(),
                NameMethod = nameof(Add)
            });

            Execute(OriginalSapObject, nameof(Add));
            return RetVal;
        }
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            this.wtdbpcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }
        [Log]
        public string ToXMLString()
        {
            string RetVal = this.wtdbpcollection.ToXMLString();
            return RetVal;
        }
        [Log]
        public string GetXMLSchema()
        {
            string RetVal = this.wtdbpcollection.GetXMLSchema();
            return RetVal;
        }
        [Log]
        public override void DisposeImp()
        {
            // The COM object is released before the private setter clears the field.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;

        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return this.wtdbpcollection;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // A non-null object of another type throws InvalidCastException; null is accepted.
            this.wtdbpcollection = (SAPbobsCOM.WTDBPCollection)newObject;
        }
    }
}
