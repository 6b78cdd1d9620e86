/*
 * Wraps a SAPbobsCOM KPI item line so callers can use it through the KPI_ItemLine interface. The
 * constructor stores the COM object, and each KPI property then reads or writes straight through
 * to it, so changes reach that object at once. Only Token is kept in the wrapper itself.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{  
        [Wraps(WrapperType = typeof(SAPbobsCOM.KPI_ItemLine))]
        internal partial class KPI_ItemLineSap : BaseCOMBridge, KPI_ItemLine
        {

            #region Fields

	        /// <summary>
	        /// The wrapped object that each KPI property dereferences, so it must be set before any
	        /// of them is read.
	        /// </summary>
	        private SAPbobsCOM.KPI_ItemLine kpi_itemline;
            /// <summary>
            /// Stored only in the wrapper and never passed to the SAP object.
            /// </summary>
            private string tokenValue;
	        #endregion

            /// <summary>
            /// Returns the same instance the properties forward to, for code that needs the raw
            /// SAPbobsCOM type.
            /// </summary>
            public SAPbobsCOM.KPI_ItemLine OriginalSapObject
            {
                get {  return kpi_itemline; }
                private set {  kpi_itemline = value;; }
            }

            #region Constructors
            /// <summary>
            /// No null check is made, so a null argument fails only later, with a
            /// NullReferenceException on the first KPI property access.
            /// </summary>
            public KPI_ItemLineSap(SAPbobsCOM.KPI_ItemLine __kpi_itemline)
            {
                kpi_itemline = __kpi_itemline;
            }

           
            #endregion
            #region Properties
            

   
            public string Token
            {
                get
                {
                    return tokenValue;
                }
                set
                {
                    tokenValue = value;
                }
            }
   
            /// <summary>
            /// KPICode and KPILineNumber expose only getters, so neither can be changed through
            /// this wrapper.
            /// </summary>
            public string KPICode
            {
                get
                {
                    return kpi_itemline.KPICode;
                }
            }
   
            public int KPILineNumber
            {
                get
                {
                    return kpi_itemline.KPILineNumber;
                }
            }
   
            public string KPIName
            {
                get
                {
                    return kpi_itemline.KPIName;
                }
                set
                {
                    kpi_itemline.KPIName = value;
                }
            }
   
            /// <summary>
            /// Both values pass through unchanged, with no rounding or validation in the wrapper.
            /// </summary>
            public double KPIValue1
            {
                get
                {
                    return kpi_itemline.KPIValue1;
                }
                set
                {
                    kpi_itemline.KPIValue1 = value;
                }
            }
   
            public double KPIValue2
            {
                get
                {
                    return kpi_itemline.KPIValue2;
                }
                set
                {
                    kpi_itemline.KPIValue2 = value;
                }
            }
            #endregion
        } 
}
