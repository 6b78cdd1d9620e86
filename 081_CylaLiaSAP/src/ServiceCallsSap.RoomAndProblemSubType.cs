#pragma warning disable CS1591

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls
	{  
#pragma warning restore CS1591
		/// <summary>
        /// Gets or sets Room
        /// </summary>
		public string Room
        {
			get
			{
				
				// Reads and writes go straight to the wrapped servicecalls object with no caching,
				// so every access reflects its current value.
				return servicecalls.Room;
			}
			set
			{
				servicecalls.Room = value;
			}
		}
		/// <summary>
        /// Gets or sets State
        /// </summary>
		public string State
        {
			get
			{
				
				return servicecalls.State;
			}
			set
			{
				servicecalls.State = value;
			}
		}
		/// <summary>
        /// Gets or sets Country
        /// </summary>
		public string Country
        {
			get
			{
				
				return servicecalls.Country;
			}
			set
			{
				servicecalls.Country = value;
			}
		}
		/// <summary>
        /// Gets or sets DisplayInCalendar
        /// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum DisplayInCalendar
        {
			get
			{
				
				// Each read maps the ERP's yes/no value onto the program's own BoYesNoEnum, so
				// callers never depend on SAPbobsCOM types.
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(servicecalls.DisplayInCalendar);
			}
			set
			{
				
				// The reverse mapping back to SAPbobsCOM.BoYesNoEnum must stay symmetric with the
				// getter, or a value read and written back would change.
				servicecalls.DisplayInCalendar = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		/// <summary>
        /// Gets or sets CustomerRefNo
        /// </summary>
		public string CustomerRefNo
        {
			get
			{
				
				return servicecalls.CustomerRefNo;
			}
			set
			{
				servicecalls.CustomerRefNo = value;
			}
		}
		/// <summary>
        /// Gets or sets ProblemSubType
        /// </summary>
		public int ProblemSubType
        {
			get
			{
				
				return servicecalls.ProblemSubType;
			}
			set
			{
				servicecalls.ProblemSubType = value;
			}
		}
	}
}
