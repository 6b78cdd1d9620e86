/*
 * Exposes a report layout's paper and grid settings as properties that pass straight through to
 * the underlying reportlayout object, keeping no state of their own here. Enum settings are
 * converted both ways between this library's enums and the SAPbobsCOM ones through
 * Wrapper.Wrapper.ConvertEnum, while paper size and grid size pass unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ReportLayoutSap : BaseCOMBridge, ReportLayout
    {
        public string PaperSize
        {
            get
            {
                return reportlayout.PaperSize;
            }
            set
            {
                reportlayout.PaperSize = value;
            }
        }

        public BoOrientationEnum Orientation
        {
            get
            {
                // Each read converts the current COM value afresh, so changes made on reportlayout
                // elsewhere show up here.
                return Wrapper.Wrapper.ConvertEnum<BoOrientationEnum>(reportlayout.Orientation);
            }
            set
            {
                // The SAPbobsCOM enum is named in full because the unqualified name resolves to
                // the wrapper enum of the same name.
                reportlayout.Orientation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoOrientationEnum>(value);
            }
        }

        public int GridSize
        {
            get
            {
                return reportlayout.GridSize;
            }
            set
            {
                reportlayout.GridSize = value;
            }
        }

        public BoGridTypeEnum GridType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoGridTypeEnum>(reportlayout.GridType);
            }
            set
            {
                reportlayout.GridType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGridTypeEnum>(value);
            }
        }

        public BoYesNoEnum ShowGrid
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayout.ShowGrid);
            }
            set
            {
                reportlayout.ShowGrid = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
    }
}
