/*
 * Wraps an SAPbobsCOM WebClientListviewFilter COM object behind the library's
 * WebClientListviewFilter interface, forwarding its properties and XML methods straight to that
 * object. The conditions collection is wrapped lazily on first read and registered in the
 * inherited disposables list, so the base class can reach both the wrapper and the live COM value.
 * File output and both XML loads also call the inherited Execute hook after the COM call.
 * DisposeImp releases the COM object and clears the reference, after which every forwarding member
 * would dereference null.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientListviewFilter))]
    internal class WebClientListviewFilterSap : BaseCOMBridge, WebClientListviewFilter, IDisposable, IBaseSap
    {
        private SAPbobsCOM.WebClientListviewFilter webclientlistviewfilter;
        /// <summary>
        /// Held only in this wrapper; no member passes it to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Cached wrapper for the conditions collection, null until the property is first read.
        /// </summary>
        private WebClientListviewFilterConditions webclientlistviewfilterconditions;

        public SAPbobsCOM.WebClientListviewFilter OriginalSapObject
        {
            get
            {
                return this.webclientlistviewfilter;
            }
            private set
            {
                this.webclientlistviewfilter = value;
            }
        }

        /// <summary>
        /// The COM object is stored as given; every forwarding member dereferences it, so it must
        /// be non-null until disposal.
        /// </summary>
        public WebClientListviewFilterSap(SAPbobsCOM.WebClientListviewFilter __webclientlistviewfilter)
        {
            this.webclientlistviewfilter = __webclientlistviewfilter;
        }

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

        public string Guid
        {
            get
            {
                return this.webclientlistviewfilter.Guid;
            }
            set
            {
                this.webclientlistviewfilter.Guid = value;
            }
        }

        public int UserID
        {
            get
            {
                return this.webclientlistviewfilter.UserID;
            }
            set
            {
                this.webclientlistviewfilter.UserID = value;
            }
        }

        public string TableName
        {
            get
            {
                return this.webclientlistviewfilter.TableName;
            }
            set
            {
                this.webclientlistviewfilter.TableName = value;
            }
        }

        public string FilterName
        {
            get
            {
                return this.webclientlistviewfilter.FilterName;
            }
            set
            {
                this.webclientlistviewfilter.FilterName = value;
            }
        }

        public WebClientListviewFilterConditions WebClientListviewFilterConditions
        {
            get
            {
                // Caching keeps one wrapper and one disposables entry per instance; without it
                // each read would add another descriptor.
                if (this.webclientlistviewfilterconditions == null)
                {
                    this.webclientlistviewfilterconditions = Wrapper.Wrapper.GetWrapper(this.webclientlistviewfilter.WebClientListviewFilterConditions,this);                 
                    // The callback reads the field when invoked, so after SetOriginalSapObject
                    // swaps the COM object it returns the new object's conditions, not the ones
                    // wrapped here.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.webclientlistviewfilterconditions,
                        GetOriginSAPValueMethod = () => this.webclientlistviewfilter.WebClientListviewFilterConditions,
                        NameProperty = "WebClientListviewFilterConditions",
                    });
                }
             
                return this.webclientlistviewfilterconditions;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.webclientlistviewfilter.ToXMLFile(bstrFileName);
            // Execute runs only after the COM write returns; ToXMLString and GetXMLSchema skip
            // this hook.
            this.Execute(this.OriginalSapObject, nameof(this.ToXMLFile));
        }

        public string ToXMLString()
        {
            return this.webclientlistviewfilter.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.webclientlistviewfilter.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.webclientlistviewfilter.FromXMLFile(bstrFileName);
            // As with FromXMLString, the hook follows the COM load, so it sees the object with the
            // loaded values.
            this.Execute(this.OriginalSapObject, nameof(this.FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            this.webclientlistviewfilter.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, nameof(this.FromXMLString));
        }


        public override void DisposeImp()
        {
            // The private setter is used to null the reference after release, so the released COM
            // object is not reachable through this wrapper.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.webclientlistviewfilter;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not a WebClientListviewFilter,
            // leaving the current object in place.
            this.webclientlistviewfilter = (SAPbobsCOM.WebClientListviewFilter)newObject;
        }
    }
}
