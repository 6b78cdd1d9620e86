/*
 * Exposes part of a SAP Business One service call COM object through the CylaLia DI ServiceCalls
 * interface. Most properties read and write the wrapped servicecalls object directly. Schedulings
 * is wrapped once on first read and recorded in disposables. ServiceBPType converts the enum
 * between the two libraries in both directions.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    /// <summary>
    /// 
    /// Wrapper for ServiceCalls Object from COM
    /// </summary>
    internal partial class ServiceCallsSap : BaseCOMBridge,
        CylaLia.BaseLayer.DI.ServiceCalls
    {
        public int AttachmentEntry { get => servicecalls.AttachmentEntry; set => servicecalls.AttachmentEntry = value; }
        public DateTime ClosingTimeEx { get => servicecalls.ClosingTimeEx; set => servicecalls.ClosingTimeEx = value; }
        public CylaLia.BaseLayer.DI.ServiceCallSchedulings Schedulings
        {
            get
            {
                // The wrapper is built only on the first read and cached in the schedulings field,
                // so later reads return the same instance.
                if (schedulings == null)
                {
                    this.schedulings = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallSchedulings>(servicecalls.Schedulings, this);
                    // Records the wrapper with a delegate that re-reads the COM Schedulings object
                    // and with the property name.
                    this.disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = this.schedulings,
                        GetOriginSAPValueMethod = () => this.servicecalls.Schedulings,
                        NameProperty = "Schedulings"
                    });
                }
                return schedulings;
            }
        }
        public CylaLia.BaseLayer.DI.ServiceTypeEnum ServiceBPType
        {
            // Maps the SAPbobsCOM enum value to the CylaLia enum.
            get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ServiceTypeEnum>(servicecalls.ServiceBPType);
            set
            {
                // Converts back to the SAPbobsCOM enum before assigning it to the COM object.
                servicecalls.ServiceBPType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceTypeEnum>(value);
            }
        }
        public string BPContactPerson { get => servicecalls.BPContactPerson; set => servicecalls.BPContactPerson = value; }
        public string BPPhone1 { get => servicecalls.BPPhone1; set => servicecalls.BPPhone1 = value; }

    }
}
