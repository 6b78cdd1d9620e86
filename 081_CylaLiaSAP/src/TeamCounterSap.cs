/*
 * Wraps a SAPbobsCOM TeamCounter COM object behind the TeamCounter interface and forwards counter
 * properties and XML calls to the held object. CounterType is converted between the two enum types
 * on every get and set. The three void XML methods call Execute with the method name after the COM
 * call. Once DisposeImp releases and nulls the object, any forwarded member throws a
 * NullReferenceException.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer.DI;
    using SAP.Common;
    using BaseCom;
    using Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.TeamCounter))]
    internal class TeamCounterSap : BaseCOMBridge, TeamCounter
    {
        SAPbobsCOM.TeamCounter teamcounter;

        public SAPbobsCOM.TeamCounter OriginalSapObject
        {
            get => teamcounter;

            private set => teamcounter = value;
        }

        public TeamCounterSap(SAPbobsCOM.TeamCounter __teamcounter) => OriginalSapObject = __teamcounter;

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string token;
        public string Token { get => token; set => token = value; }

        public int DocumentEntry => teamcounter.DocumentEntry;

        public int CounterID { get => teamcounter.CounterID; set => teamcounter.CounterID = value; }

        public CounterTypeEnum CounterType
        {
            // ConvertEnum is applied in both directions, so neither enum type reaches the other
            // side unconverted.
            get => Wrapper.Wrapper.ConvertEnum<CounterTypeEnum>(teamcounter.CounterType);
            set => teamcounter.CounterType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CounterTypeEnum>(value);
        }

        public string CounterName => teamcounter.CounterName;

        public int CounterNumber { get => teamcounter.CounterNumber; set => teamcounter.CounterNumber = value; }

        public int CounterVisualOrder => teamcounter.CounterVisualOrder;

        public void ToXMLFile(string bstrFileName)
        {
            teamcounter.ToXMLFile(bstrFileName);
            // Execute runs after the COM call has returned.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString() => teamcounter.ToXMLString();

        public string GetXMLSchema() => teamcounter.GetXMLSchema();

        public void FromXMLFile(string bstrFileName)
        {
            teamcounter.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            teamcounter.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The object is released before the field is cleared, because clearing it first would
            // leave nothing to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => teamcounter;

        /// <summary>
        /// The dynamic conversion is checked only at run time, so an object that cannot convert to
        /// TeamCounter fails here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => teamcounter = (dynamic)newObject;
    }
}
