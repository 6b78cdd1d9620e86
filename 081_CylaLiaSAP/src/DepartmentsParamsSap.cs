/*
 * Wraps an SAP DI collection of department parameter entries behind the CylaLia interface and
 * passes each call through to the held COM object. Item and Add wrap the returned entry and record
 * a descriptor in disposables. They then call Execute with the member name. DisposeImp releases
 * the COM object and clears the field that every pass-through reads.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using SAP.BaseCom;
    using SAP.Common;
    using SAP.Wrapper;

    using PostSharp.Patterns.Diagnostics;

    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.DepartmentsParams))]
    internal class DepartmentsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DepartmentsParams
    {
        private SAPbobsCOM.DepartmentsParams departmentsparams;
        private string lcd;

        public SAPbobsCOM.DepartmentsParams OriginalSapObject { get => departmentsparams; private set => departmentsparams = value; }

        public DepartmentsParamsSap(SAPbobsCOM.DepartmentsParams __departmentsparams)
        {
            OriginalSapObject = __departmentsparams;
        } 

        /// <summary>
        /// Only stores and returns a string in lcd; no other member here reads it.
        /// </summary>
        public string Token { get => lcd; set => lcd = value; }

        public int Count { get => departmentsparams.Count; }

        public CylaLia.BaseLayer.DI.DepartmentParams Item(object vtIndex)
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepartmentParams>(departmentsparams.Item(vtIndex), this);
            // The descriptor's lambda calls Item again with the same index when it is invoked, so
            // it reads whatever the collection holds at that index at that time.
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => departmentsparams.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject, nameof(Item));
            return wrapper;
        }


        public CylaLia.BaseLayer.DI.DepartmentParams Add()
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DepartmentParams>(departmentsparams.Add(), this);
            // Like Item, the lambda calls Add on the held collection when invoked instead of
            // keeping the entry created here.
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => departmentsparams.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            departmentsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike the other pass-throughs, ToXMLString and GetXMLSchema return the COM result
            // without calling Execute.
            string temp = departmentsparams.ToXMLString();
            return temp;
        }

        public string GetXMLSchema()
        {
            string temp = departmentsparams.GetXMLSchema();
            return temp;
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object temp = departmentsparams;
            return temp;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any object that is not a DepartmentsParams.
            departmentsparams = ((SAPbobsCOM.DepartmentsParams)newObject);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers must loop from Count with Item instead of enumerating.
            throw new System.NotSupportedException();
        }
    }
}
