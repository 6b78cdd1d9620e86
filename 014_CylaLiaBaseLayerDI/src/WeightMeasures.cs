/*
 * Declares a disposable weight unit record with display text, a name, a double weight figure,
 * UserFields and a DataBrowser. Add, Update and Remove return an int, GetByKey returns a bool, and
 * SaveToFile, SaveXML and GetAsXML produce XML.
 */
namespace CylaLia.BaseLayer.DI
{
	[SAP]
	public interface WeightMeasures : System.IDisposable, IBaseSap
	{
		#region Public properties

		DataBrowser Browser { get; }

		UserFields UserFields { get; }

		/// <summary>
		/// UnitCode has no setter, and GetByKey is the only member here that takes a unit code, as
		/// an int.
		/// </summary>
		int UnitCode { get; }

		string UnitDisplay { get; set; }

		string UnitName { get; set; }

		double UnitWeightinmg { get; set; }

		#endregion

		#region Public methods

		/// <param name="bstrFileName">System.String</param>
		void SaveToFile(string bstrFileName);

		/// <param name="pbstrFileName">Object reference parameter</param>
		void SaveXML(ref string pbstrFileName);

		/// <returns>System.String</returns>
		string GetAsXML();

		/// <param name="lUnitCode">System.Int32</param>
		/// <returns>System.Boolean</returns>
		bool GetByKey(int lUnitCode);

		/// <returns>System.Int32</returns>
		int Add();

		/// <returns>System.Int32</returns>
		int Update();

		/// <returns>System.Int32</returns>
		int Remove();

		#endregion
	}
}
