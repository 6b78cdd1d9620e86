/*
 * Exposes report layout settings by forwarding each property to the reportlayout object, with no
 * local copy of any value. Yes/no settings are converted between the wrapper's BoYesNoEnum and
 * SAPbobsCOM.BoYesNoEnum through Wrapper.ConvertEnum, while string settings pass through
 * unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
    internal partial class ReportLayoutSap : BaseCOMBridge, ReportLayout {
        public BoYesNoEnum SnapToGrid
        {
            get
            {
                // Maps the COM enum to the wrapper's BoYesNoEnum, so callers of this getter do not
                // handle SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayout.SnapToGrid);
            }
            set
            {
                // Converts in the opposite direction, turning the wrapper value into the
                // SAPbobsCOM enum the COM object accepts.
                reportlayout.SnapToGrid = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string Picture 
        {
          get
          {
            return this.reportlayout.Picture;
          }
          set
          {
            this.reportlayout.Picture = value;
          }
        }

        public string TypeCode 
        {
          get
          {
            return this.reportlayout.TypeCode;
          }
          set
          {
            this.reportlayout.TypeCode = value;
          }
        }

        public BoYesNoEnum ForeignLanguageReport
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayout.ForeignLanguageReport);
            }
            set 
            {
                reportlayout.ForeignLanguageReport = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);            
            }
        }

        /// <summary>
        /// Only a getter is defined, so this property offers no way to change the sort setting.
        /// </summary>
        public BoYesNoEnum Sortable
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(reportlayout.Sortable);
            }
        }

        public string LeaderReport
        {
            get
            {
                return reportlayout.LeaderReport;
            }
            set 
            {
                reportlayout.LeaderReport = value;            
            }
        }
    }
}
