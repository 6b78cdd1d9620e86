/*
 * Wraps a SAPbobsCOM QueryAuthGroup COM object behind the QueryAuthGroup interface. Most
 * properties read and write straight through to the COM object. The category group collection is
 * wrapped on first access, cached, and registered in the inherited disposables list. Calls that
 * load or save XML hand the COM object and the operation name to Execute afterwards. DisposeImp
 * releases the COM object, so the wrapper must not be used after disposal.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;


namespace CylaLia.SAP
{
    using PostSharp.Extensibility;
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.QueryAuthGroup))]
    [Log(AttributeTargetElements = MulticastTargets.Method | MulticastTargets.Property)]
    class QueryAuthGroupSap : BaseCOMBridge, QueryAuthGroup
    {
        /// <summary>
        /// Every forwarding member dereferences this field. It is null after DisposeImp and can be
        /// replaced through SetOriginalSapObject.
        /// </summary>
        SAPbobsCOM.QueryAuthGroup queryauthgroup;
        public SAPbobsCOM.QueryAuthGroup OriginalSapObject
        {
            get
            {
                return queryauthgroup;
            }
            private set
            {
                queryauthgroup = value;
            }
        }



        public QueryAuthGroupSap(SAPbobsCOM.QueryAuthGroup __queryauthgroup)
        {
            queryauthgroup = __queryauthgroup;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        string ppq;
        public string Token
        {
            get
            {
                return ppq;
            }
            set
            {
                ppq = value;
            }
        }

        public string AuthGroupCode
        {
            get
            {
                return queryauthgroup.AuthGroupCode;
            }
            set
            {
                queryauthgroup.AuthGroupCode = value;
            }
        }

        public string AuthGroupDes
        {
            get
            {
                return queryauthgroup.AuthGroupDes;
            }
            set
            {
                queryauthgroup.AuthGroupDes = value;
            }
        }

        /// <summary>
        /// Read-only here: the getter forwards to the COM object and there is no setter.
        /// </summary>
        public int AuthGroupId
        {
            get
            {
                return queryauthgroup.AuthGroupId;
            }
        }
        CylaLia.BaseLayer.DI.CategoryGroupCollection categorygroupcollection;
        public CylaLia.BaseLayer.DI.CategoryGroupCollection CategoryGroupCollection
        {

            get
            {
                // The first access wraps the COM collection and caches the wrapper, so later calls
                // return the same instance without touching the COM object.
                if (categorygroupcollection == null)
                {
                    categorygroupcollection = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CategoryGroupCollection>(queryauthgroup.CategoryGroupCollection, this);
                    // The delegate reads the queryauthgroup field each time it runs, so after
                    // SetOriginalSapObject it returns the new object's collection, not the one
                    // originally wrapped.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = categorygroupcollection,
                        GetOriginSAPValueMethod = () => { return queryauthgroup.CategoryGroupCollection; },
                        NameProperty = "CategoryGroupCollection"
                    });
                }
                return categorygroupcollection;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            queryauthgroup.ToXMLFile(bstrFileName);
            // The read-only ToXMLString and GetXMLSchema skip Execute; the file and XML-string
            // load and save calls invoke it.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return queryauthgroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return queryauthgroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            queryauthgroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            queryauthgroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The COM object is released first, and only then is the reference cleared.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return queryauthgroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The argument is cast directly, so an object that is not a QueryAuthGroup throws
            // InvalidCastException.
            this.queryauthgroup = (SAPbobsCOM.QueryAuthGroup)newObject;
        }
    }
}
