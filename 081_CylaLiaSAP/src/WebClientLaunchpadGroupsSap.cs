/*
 * Wraps an SAP DI API launchpad groups collection behind the BaseLayer.DI interface and forwards
 * calls to the held COM object. Item and Add wrap the returned group with Wrapper.GetWrapper and
 * record a descriptor in the inherited disposables list, then report the method name through
 * Execute. ToXMLString and GetXMLSchema return their results without calling Execute. DisposeImp
 * releases the COM object, and SetOriginalSapObject can replace it.
 */
namespace CylaLia.SAP
{
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientLaunchpadGroups))]
    internal class WebClientLaunchpadGroupsSap : BaseCOMBridge, BaseLayer.DI.WebClientLaunchpadGroups, IDisposable, BaseLayer.IBaseSap
    {
        /// <summary>
        /// Holds the wrapped COM collection. It is null after DisposeImp, so any later call that
        /// goes through it throws NullReferenceException.
        /// </summary>
        SAPbobsCOM.WebClientLaunchpadGroups webclientlaunchpadgroups;
        public SAPbobsCOM.WebClientLaunchpadGroups OriginalSapObject
        {
            get
            {
                return webclientlaunchpadgroups;
            }
            private set
            {
                webclientlaunchpadgroups = value;
            }
        }

        public WebClientLaunchpadGroupsSap(SAPbobsCOM.WebClientLaunchpadGroups __webclientlaunchpadgroups)
        {
            webclientlaunchpadgroups = __webclientlaunchpadgroups;
        }

        /// <summary>
        /// Only stored and returned; nothing in this class reads it.
        /// </summary>
        string token;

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

        public int Count
        {
            get
            {
                return webclientlaunchpadgroups.Count;
            }
        }

        public BaseLayer.DI.WebClientLaunchpadGroup Item(object vtIndex)
        {
            var temp = webclientlaunchpadgroups.Item(vtIndex);
            // The group is wrapped with this collection passed along, so the wrapper is tied to
            // its parent.
            var value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadGroup>(temp, this);
            // The delegate reads the webclientlaunchpadgroups field when it runs, not when it is
            // created, so after SetOriginalSapObject it looks up vtIndex in the replacement
            // object.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = value,
                GetOriginSAPValueMethod = () => { return webclientlaunchpadgroups.Item(vtIndex); },
                NameMethod = "Item"
            });
            Execute(OriginalSapObject, "Item");
            return value;
        }
        public BaseLayer.DI.WebClientLaunchpadGroup Add()
        {
            var temp = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadGroup>(webclientlaunchpadgroups.Add(), this);
            // Running this delegate calls Add on the COM collection again, which is a fresh call
            // rather than a lookup of the group returned here.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = temp,
                GetOriginSAPValueMethod = () => { return webclientlaunchpadgroups.Add(); },
                NameMethod = "Add"
            });
            Execute(OriginalSapObject, "Add");
            return temp;
        }
        public void ToXMLFile(string bstrFileName)
        {
            webclientlaunchpadgroups.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            var result = webclientlaunchpadgroups.ToXMLString();
            return result;
        }
        public string GetXMLSchema()
        {
            var result = webclientlaunchpadgroups.GetXMLSchema();
            return result;
        }
        public void Remove(object vtIndex)
        {
            webclientlaunchpadgroups.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared, so it can still be
            // passed to the release call.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientlaunchpadgroups;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast means the type is checked only at run time, not at compile time.
            webclientlaunchpadgroups = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported here; use Count with Item instead.
            throw new System.NotSupportedException();
        }
    }
}
