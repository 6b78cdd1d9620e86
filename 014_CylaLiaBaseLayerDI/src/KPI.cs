namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


	/// <summary>
	/// Defines the type of a KPI
	/// </summary>
	public enum KPITypeEnum: int
	{
		/// <summary>
		/// As a single
		/// </summary>
		asSingle,
		/// <summary>
		/// Quarterly KPI
		/// </summary>
		asQuarterly,
		/// <summary>
		/// Monthly KPI
		/// </summary>
		asMonthly,
		/// <summary>
		/// Multiple KPI
		/// </summary>
		asMultiple
	};

    /// <summary>
    /// KPI definition. KPIType picks single, quarterly, monthly or multiple, and item lines are
    /// held in KPI_ItemLines.
    /// </summary>
    [SAP()]
	public interface KPI: System.IDisposable, IBaseSap
	{
		string KPICode
		{
			get;
			set;
		}
		string KPIName
		{
			get;
			set;
		}
		KPITypeEnum KPIType
		{
			get;
			set;
		}
		int NumberOfColumns
		{
			get;
			set;
		}
		KPI_ItemLines KPI_ItemLines {get;}
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void FromXMLFile(string bstrFileName);
		void FromXMLString(string bstrXML);
	}
}
