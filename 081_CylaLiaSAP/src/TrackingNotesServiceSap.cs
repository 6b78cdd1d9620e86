/*
 * Adapts an SAP Business One DI tracking-notes COM service to the
 * CylaLia.BaseLayer.DI.TrackingNotesService interface. Each operation unwraps layer arguments to
 * their SAP objects, calls the held COM service, wraps any SAP result with Wrapper.GetWrapper
 * using this instance as parent, and then calls the inherited Execute with the operation name.
 * Operations that return a wrapped object also record it in the inherited disposables list, along
 * with a delegate that repeats the SAP call. Every method shares the one service reference until
 * DisposeImp releases and clears it.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log(AttributePriority = 1)]
    [Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNotesService))]
    class TrackingNotesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TrackingNotesService
    {
        SAPbobsCOM.TrackingNotesService trackingnotesservice;

        [Log(AttributePriority = 1)]
        public SAPbobsCOM.TrackingNotesService OriginalSapObject { get => trackingnotesservice; private set => trackingnotesservice = value; }

        [Log(AttributePriority = 1)]
        public TrackingNotesServiceSap(SAPbobsCOM.TrackingNotesService __trackingnotesservice)
        {
            trackingnotesservice = __trackingnotesservice;
        }

        /// <summary>
        /// Only stored and returned; no member of this class reads it.
        /// </summary>
        string token;
        [Log(AttributePriority = 1)]
        public string Token { get => token; set => token = value; }

        /// <summary>
        /// Maps the layer enum to the SAP enum with Wrapper.ConvertEnum before asking for the data
        /// interface; unlike the operations below, these three factory calls neither record a
        /// disposal entry nor call Execute.
        /// </summary>
        [Log(AttributePriority = 1)]
        public object GetDataInterface(CylaLia.BaseLayer.DI.TrackingNotesServiceDataInterfaces enumMSDI) => Wrapper.Wrapper.GetWrapper(trackingnotesservice.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TrackingNotesServiceDataInterfaces>(enumMSDI)), this);
        [Log(AttributePriority = 1)]
        public object GetDataInterfaceFromXMLFile(string bstrFileName) => Wrapper.Wrapper.GetWrapper(trackingnotesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        [Log(AttributePriority = 1)]
        public object GetDataInterfaceFromXMLString(string bstrXMLString) => Wrapper.Wrapper.GetWrapper(trackingnotesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        [Log(AttributePriority = 1)]
        public CylaLia.BaseLayer.DI.TrackingNoteParams Add(CylaLia.BaseLayer.DI.TrackingNote pITrackingNote)
        {
            // The argument must be a TrackingNoteSap; any other implementation makes the as cast
            // yield null and the member access throw NullReferenceException.
            var _pitrackingnote = (pITrackingNote as TrackingNoteSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(trackingnotesservice.Add(_pitrackingnote), this);
            // The descriptor keeps the wrapped result, a delegate that repeats the same Add call
            // on the captured SAP argument, and the method name.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => trackingnotesservice.Add(_pitrackingnote), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return result;
        }
        [Log(AttributePriority = 1)]
        public void Update(CylaLia.BaseLayer.DI.TrackingNote pITrackingNote)
        {
            var _pitrackingnote = (pITrackingNote as TrackingNoteSap).OriginalSapObject;
            // Update returns nothing, so no disposal entry is recorded; only Execute follows.
            trackingnotesservice.Update(_pitrackingnote);
            Execute(OriginalSapObject, nameof(Update));
        }
        [Log(AttributePriority = 1)]
        public void Delete(CylaLia.BaseLayer.DI.TrackingNoteParams pITrackingNoteParams)
        {
            // Same rule as for tracking notes: only a TrackingNoteParamsSap avoids a
            // NullReferenceException here.
            var _pitrackingnoteparams = (pITrackingNoteParams as TrackingNoteParamsSap).OriginalSapObject;
            trackingnotesservice.Delete(_pitrackingnoteparams);
            Execute(OriginalSapObject, nameof(Delete));
        }
        [Log(AttributePriority = 1)]
        public CylaLia.BaseLayer.DI.TrackingNote Get(CylaLia.BaseLayer.DI.TrackingNoteParams pITrackingNoteParams)
        {
            var _pitrackingnoteparams = (pITrackingNoteParams as TrackingNoteParamsSap).OriginalSapObject;
            var result = Wrapper.Wrapper.GetWrapper(trackingnotesservice.Get(_pitrackingnoteparams), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => trackingnotesservice.Get(_pitrackingnoteparams), NameMethod = nameof(Get) });
            Execute(OriginalSapObject, nameof(Get));
            return result;
        }
        [Log(AttributePriority = 1)]
        public CylaLia.BaseLayer.DI.TrackingNoteParamsCollection GetList()
        {
            var result = Wrapper.Wrapper.GetWrapper(trackingnotesservice.GetList(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => trackingnotesservice.GetList(), NameMethod = nameof(GetList) });
            Execute(OriginalSapObject, nameof(GetList));
            return result;
        }

        [Log(AttributePriority = 1)]
        public override void DisposeImp()
        {
            // The release uses the reference, so it must come before the field is cleared;
            // afterwards every member that reads trackingnotesservice sees null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log(AttributePriority = 1)]
        public override object GetOriginalSapObject() => trackingnotesservice;
        /// <summary>
        /// Assigning a dynamic value converts at run time, so an object that is not a
        /// SAPbobsCOM.TrackingNotesService throws a binder exception here rather than failing at
        /// compile time.
        /// </summary>
        [Log(AttributePriority = 1)]
        public override void SetOriginalSapObject(dynamic newObject) => trackingnotesservice = newObject;
    }
}
