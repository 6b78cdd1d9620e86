/*
 * Declares a disposable chart setting with a Guid and text fields for ChartType, two category
 * axes, TimeAxis, Color, Shape and BubbleWidth. It also has a BoYesNoEnum legend flag and three
 * child collections for Value1, Value2 and Size entries. The whole chart can be exported to and
 * loaded from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WebClientVariantMChart : IDisposable, IBaseSap
	{
		#region Public properties

		string Guid { get; set; }

		string ChartType { get; set; }

		BoYesNoEnum IsShowLegend { get; set; }

		string CategoryAxis1 { get; set; }

		string CategoryAxis2 { get; set; }

		string TimeAxis { get; set; }

		string Color { get; set; }

		string Shape { get; set; }

		string BubbleWidth { get; set; }

		/// <summary>
		/// These three collections have no setters, so entries are managed through each
		/// collection's own Add and Remove methods.
		/// </summary>
		WebClientVariantMChartValue1Collection WebClientVariantMChartValue1Collection { get; }

		WebClientVariantMChartValue2Collection WebClientVariantMChartValue2Collection { get; }

		WebClientVariantMChartSizeCollection WebClientVariantMChartSizeCollection { get; }

		#endregion

		#region Public methods

		/// <param name="bstrFileName">System.String</param>
		void ToXMLFile(string bstrFileName);

		/// <returns>System.String</returns>
		string ToXMLString();

		/// <returns>System.String</returns>
		string GetXMLSchema();

		/// <param name="bstrFileName">System.String</param>
		void FromXMLFile(string bstrFileName);

		/// <param name="bstrXML">System.String</param>
		void FromXMLString(string bstrXML);

		#endregion
	}
}
