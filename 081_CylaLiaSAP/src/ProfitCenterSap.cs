/*
 * Adapts an SAP Business One COM profit center to the base layer's ProfitCenter interface, so
 * callers never touch the SAPbobsCOM type directly. Most properties read and write the wrapped COM
 * object on every access, with enums converted between the two libraries. UserFields is wrapped
 * once on first use and recorded for later disposal. The XML file calls and FromXMLString pass the
 * original object to Execute after the COM call, and DisposeImp releases the COM object.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;

    [Wraps(WrapperType = typeof(SAPbobsCOM.ProfitCenter))]
    internal class ProfitCenterSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ProfitCenter
    {
        /// <summary>
        /// Backing object for every forwarding member; values are not copied, so each get or set
        /// goes straight to COM.
        /// </summary>
        private SAPbobsCOM.ProfitCenter profitcenter;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;
        /// <summary>
        /// Cache for the UserFields wrapper; it stays null until UserFields is first read.
        /// </summary>
        private CylaLia.BaseLayer.DI.Fields userfields;
        public SAPbobsCOM.ProfitCenter OriginalSapObject
        {
            [Log(AttributeExclude = true)]
            get { return profitcenter; }
            private set { profitcenter = value; }
        }

        public ProfitCenterSap(SAPbobsCOM.ProfitCenter __profitcenter)
        {
            profitcenter = __profitcenter;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string CenterCode
        {
            get { return profitcenter.CenterCode; }
            set { profitcenter.CenterCode = value; }
        }

        public string CenterName
        {
            get { return profitcenter.CenterName; }
            set { profitcenter.CenterName = value; }
        }

        public string GroupCode
        {
            get { return profitcenter.GroupCode; }
            set { profitcenter.GroupCode = value; }
        }

        public int InWhichDimension
        {
            get { return profitcenter.InWhichDimension; }
            set { profitcenter.InWhichDimension = value; }
        }
        /// <summary>
        /// The first read wraps the COM field collection and registers it in disposables, together
        /// with a delegate that fetches the current UserFields from the COM object. Later reads
        /// return the same wrapper.
        /// </summary>
        public CylaLia.BaseLayer.DI.Fields UserFields { get { if (userfields == null) { userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(profitcenter.UserFields, this); disposables.Add(new DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return profitcenter.UserFields; }, NameProperty = nameof(UserFields) }); } return userfields; } }

        public string CostCenterType
        {
            get { return profitcenter.CostCenterType; }
            set { profitcenter.CostCenterType = value; }
        }

        public DateTime Effectivefrom
        {
            get { return profitcenter.Effectivefrom; }
            set { profitcenter.Effectivefrom = value; }
        }

        public DateTime EffectiveTo
        {
            get { return profitcenter.EffectiveTo; }
            set { profitcenter.EffectiveTo = value; }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum Active
        {
            // The enum is converted in both directions, so the base-layer and SAPbobsCOM enums
            // need matching members.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(profitcenter.Active); }
            set { profitcenter.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }

        public int CenterOwner
        {
            get { return profitcenter.CenterOwner; }
            set { profitcenter.CenterOwner = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            // The COM call runs first, and Execute then receives the original object with the
            // operation name.
            profitcenter.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return profitcenter.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return profitcenter.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            profitcenter.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            profitcenter.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After release the backing field is null, so the wrapper must not be used again.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return profitcenter;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Throws InvalidCastException when given anything other than an
            // SAPbobsCOM.ProfitCenter.
            profitcenter = (SAPbobsCOM.ProfitCenter)newObject;
        }
    }
}
