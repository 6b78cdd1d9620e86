/*
 * Wraps an SAPbobsCOM.KPI COM object behind the KPI interface, passing each scalar property and
 * XML call straight to the held object. The KPI type is converted between the wrapper's
 * KPITypeEnum and the SAP enum in both directions. The item-lines collection is wrapped lazily on
 * first read and registered in the inherited disposables list. DisposeImp releases the COM object
 * and clears the reference, so members that read kpi cannot be used after it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using NLog;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.KPI))]
    internal class KPISap : BaseCOMBridge, KPI
    {
        /// <summary>
        /// Reads and writes the same kpi field that the forwarding members use, so
        /// SetOriginalSapObject changes the target of every later call.
        /// </summary>
        public SAPbobsCOM.KPI OriginalSapObject { get { return kpi; } private set { kpi = value; } }

        public KPISap(SAPbobsCOM.KPI __kpi)
        {
            OriginalSapObject = __kpi;
        }

        private SAPbobsCOM.KPI kpi;

        private string nuj;
        /// <summary>
        /// The value stays in this wrapper and is not passed to the SAP object.
        /// </summary>
        public string Token
        {
            get { return nuj; }
            set { nuj = value; }
        }

        public string KPICode { get => kpi.KPICode; set => kpi.KPICode = value; }
        public string KPIName { get => kpi.KPIName; set => kpi.KPIName = value; }
        public KPITypeEnum KPIType { get => CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<KPITypeEnum>((object)kpi.KPIType); set => kpi.KPIType = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.KPITypeEnum>((object)value); }
        public int NumberOfColumns { get => kpi.NumberOfColumns; set => kpi.NumberOfColumns = value; }

        private KPI_ItemLines kpi_itemlines;
        public KPI_ItemLines KPI_ItemLines
        {
            get
            {
                // The wrapper is created once and cached. The descriptor records how to fetch the
                // underlying collection again, under its property name.
                if (kpi_itemlines == null)
                {
                    kpi_itemlines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.KPI_ItemLines>(kpi.KPI_ItemLines, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = kpi_itemlines,
                        GetOriginSAPValueMethod = () => { return kpi.KPI_ItemLines; },
                        NameProperty = "KPI_ItemLines"
                    });

                }
                return kpi_itemlines;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            kpi.ToXMLFile(bstrFileName);
            // Execute gets the original SAP object and the method name only after the COM call
            // returns.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return kpi.ToXMLString();

        }

        public string GetXMLSchema()
        {
            return kpi.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            kpi.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            kpi.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The reference is cleared after release so the released COM object is not handed out
            // again.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            OriginalSapObject = (SAPbobsCOM.KPI)newObject;
        }
    }


}
