/*
 * Presents an SAP Business One `SAPbobsCOM.TrackingNote` COM object through the `TrackingNote`
 * interface by keeping the COM object in one field. Most properties and the XML methods forward
 * straight to that field. The item and broker collections are wrapped on first read and cached.
 * Each cached collection is registered in `disposables` with a callback that re-reads it from the
 * current COM object. `DisposeImp` releases the COM object and clears the field, and
 * `SetOriginalSapObject` can swap in a different one.
 */
using System;
using PostSharp.Patterns.Diagnostics;

using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    /// <summary>
    /// Marks this class as the wrapper for `SAPbobsCOM.TrackingNote`.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.TrackingNote))]
    class TrackingNoteSap : BaseCOMBridge, TrackingNote
    {
        /// <summary>
        /// Every forwarding member reads through this field, so once `DisposeImp` sets it to null
        /// those members throw `NullReferenceException`.
        /// </summary>
        private SAPbobsCOM.TrackingNote trackingnote;
        /// <summary>
        /// The setter is private and only `DisposeImp` uses it; `SetOriginalSapObject` writes the
        /// field directly.
        /// </summary>
        public SAPbobsCOM.TrackingNote OriginalSapObject
        {
            get { return trackingnote; }
            private set { trackingnote = value; }
        }
        [Log]
        public TrackingNoteSap(SAPbobsCOM.TrackingNote __trackingnote)
        {
            trackingnote = __trackingnote;
        }
        /// <summary>
        /// Held only in this wrapper; unlike the other properties it is never passed to the COM
        /// object.
        /// </summary>
        string token;
        [Log]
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
        [Log]
        public int TrackingNoteNumber
        {
            // Read-only here because only a getter is forwarded.
            get { return trackingnote.TrackingNoteNumber; }
        }
        [Log]
        public string CCDNumber
        {
            get
            {
                return trackingnote.CCDNumber;
            }
            set
            {
                trackingnote.CCDNumber = value;
            }
        }
        [Log]
        public DateTime Date
        {
            get
            {
                return trackingnote.Date;
            }
            set
            {
                trackingnote.Date = value;
            }
        }
        [Log]
        public string CustomsTerminal
        {
            get
            {
                return trackingnote.CustomsTerminal;
            }
            set
            {
                trackingnote.CustomsTerminal = value;
            }
        }
        [Log]
        public string CountryOfOrigin
        {
            get
            {
                return trackingnote.CountryOfOrigin;
            }
            set
            {
                trackingnote.CountryOfOrigin = value;
            }
        }
        /// <summary>
        /// Stays null until `TrackingNoteItemCollection` is first read, then holds the wrapper for
        /// the rest of this object's life.
        /// </summary>
        TrackingNoteItemCollection trackingnoteitemcollection;
        [Log]
        public CylaLia.BaseLayer.DI.TrackingNoteItemCollection TrackingNoteItemCollection
        {
            get
            {
                // The wrapper is built once, so repeated reads return the same instance and add
                // only one dispose descriptor.
                if (trackingnoteitemcollection == null)
                {
                    trackingnoteitemcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteItemCollection>(trackingnote.TrackingNoteItemCollection, this);
                    // The lambda reads `trackingnote` when it is invoked, not when it is created,
                    // so after `SetOriginalSapObject` it returns the new object's collection.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = trackingnoteitemcollection,
                        GetOriginSAPValueMethod = () => { return trackingnote.TrackingNoteItemCollection; },
                        NameProperty = "TrackingNoteItemCollection"
                    });
                }
                return trackingnoteitemcollection;
            }
        }
        TrackingNoteBrokerCollection trackingnotebrokercollection;
        [Log]
        public CylaLia.BaseLayer.DI.TrackingNoteBrokerCollection TrackingNoteBrokerCollection
        {
            get
            {
                // Same lazy pattern as the item collection: one wrapper and one descriptor per
                // instance.
                if (trackingnotebrokercollection == null)
                {
                    trackingnotebrokercollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TrackingNoteBrokerCollection>(trackingnote.TrackingNoteBrokerCollection, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = trackingnotebrokercollection,
                        GetOriginSAPValueMethod = () => { return trackingnote.TrackingNoteBrokerCollection; },
                        NameProperty = "TrackingNoteBrokerCollection"
                    });
                }
                return trackingnotebrokercollection;
            }
        }
        [Log]
        public CylaLia.BaseLayer.DI.BoYesNoEnum IsDirectImport
        {
            get
            {
                // `ConvertEnum` maps the COM enum to the interface's own `BoYesNoEnum`, and the
                // setter maps it back the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(trackingnote.IsDirectImport);
            }
            set
            {
                trackingnote.IsDirectImport = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            trackingnote.ToXMLFile(bstrFileName);
            // `Execute` runs after the COM call has returned and receives the operation name; the
            // string-returning XML methods skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Log]
        public string ToXMLString()
        {
            // Unlike the load and save methods, no `Execute` call follows here.
            string rt = trackingnote.ToXMLString();
            return rt;
        }
        [Log]
        public string GetXMLSchema()
        {
            string rt = trackingnote.GetXMLSchema();
            return rt;
        }
        [Log]
        public void FromXMLFile(string bstrFileName)
        {
            trackingnote.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        [Log]
        public void FromXMLString(string bstrXML)
        {
            trackingnote.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        [Log]
        public override void DisposeImp()
        {
            // The COM object is released before the field is cleared, because once cleared it can
            // no longer be reached for release.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return trackingnote;
        }
        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The `dynamic` cast defers the type check to run time, so an object that is not a
            // `TrackingNote` fails here rather than at compile time.
            trackingnote = (dynamic)newObject;
        }
    }
}
