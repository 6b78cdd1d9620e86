/*
 * Exposes a COM WebClientLaunchpad through the base-layer interface, forwarding most property
 * reads and writes straight to the wrapped object. Token is the exception: it lives only in this
 * wrapper and never reaches the COM object. The groups collection is wrapped on first read,
 * cached, and registered in disposables. The XML load and save methods call the COM object first
 * and then pass it to Execute with the method name. DisposeImp releases the COM object and clears
 * the reference, so the forwarding members need a live object.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientLaunchpad))]
    class WebClientLaunchpadSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientLaunchpad
    {
        #region Fields
        SAPbobsCOM.WebClientLaunchpad webclientlaunchpad;
        /// <summary>
        /// Backs Token only; nothing in this class copies it to or from the COM object.
        /// </summary>
        string svt;
        /// <summary>
        /// Cached groups wrapper, null until WebClientLaunchpadGroups is first read.
        /// </summary>
        CylaLia.BaseLayer.DI.WebClientLaunchpadGroups webclientlaunchpadgroups;
        #endregion Fields

        public SAPbobsCOM.WebClientLaunchpad OriginalSapObject
        {
            get
            {
                return webclientlaunchpad;
            }
            // Private, so only the constructor, SetOriginalSapObject and DisposeImp replace or
            // clear the wrapped object.
            private set
            {
                webclientlaunchpad = value;
            }
        }
        #region Constructors

        public WebClientLaunchpadSap(SAPbobsCOM.WebClientLaunchpad __webclientlaunchpad)
        {
            OriginalSapObject = __webclientlaunchpad;
        }
        #endregion Constructors

        #region Properties

        public string Token
        {
            get
            {
                return svt;
            }
            set
            {
                svt = value;
            }
        }
        public string Guid
        {
            get
            {
                return webclientlaunchpad.Guid;
            }
            set
            {
                webclientlaunchpad.Guid = value;
            }
        }
        public int UserID
        {
            get
            {
                return webclientlaunchpad.UserID;
            }
            set
            {
                webclientlaunchpad.UserID = value;
            }
        }
        public string ThemeId
        {
            get
            {
                return webclientlaunchpad.ThemeId;
            }
            set
            {
                webclientlaunchpad.ThemeId = value;
            }
        }
        /// <summary>
		/// Gets or sets the BoYesNoEnum value of the WebClientLaunchpad object: DisplayQuickView
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayQuickView
        {
            get
            {
                // ConvertEnum maps the COM BoYesNoEnum to the base-layer one here, and the setter
                // maps it back the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(webclientlaunchpad.DisplayQuickView);
            }
            set
            {
                webclientlaunchpad.DisplayQuickView = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public int NotificationShowDays
        {
            get
            {
                return webclientlaunchpad.NotificationShowDays;
            }
            set
            {
                webclientlaunchpad.NotificationShowDays = value;
            }
        }
        public CylaLia.BaseLayer.DI.WebClientLaunchpadGroups WebClientLaunchpadGroups
        {
            get
            {
                // Wraps only once; every later read returns this same cached wrapper.
                if (webclientlaunchpadgroups == null)
                {
                    webclientlaunchpadgroups = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientLaunchpadGroups>(webclientlaunchpad.WebClientLaunchpadGroups, this);

                    // The lambda reads the field when it is invoked, so it yields whatever COM
                    // object this wrapper holds at that time rather than the one wrapped now.
                    disposables.Add(new DisposeDecriptor
                    {
                        BaseObject = webclientlaunchpadgroups,
                        GetOriginSAPValueMethod = () => webclientlaunchpad.WebClientLaunchpadGroups,
                        NameProperty = "WebClientLaunchpadGroups"
                    });
                }
                return webclientlaunchpadgroups;
            }
        }
        #endregion Properties

        #region Methods

        public void ToXMLFile(string bstrFileName)
        {
            webclientlaunchpad.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, receiving the wrapped object and the
            // method name; an exception from the COM call skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // The read-only XML methods return the COM result directly and do not call Execute.
            return webclientlaunchpad.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return webclientlaunchpad.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            webclientlaunchpad.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            webclientlaunchpad.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        #endregion Methods

        #region BaseSap Implementation

        public override void DisposeImp()
        {
            // The release comes before the reference is cleared, because it needs the object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails
            // here rather than at compile time.
            OriginalSapObject = (dynamic)newObject;
        }

        #endregion

    }
}
