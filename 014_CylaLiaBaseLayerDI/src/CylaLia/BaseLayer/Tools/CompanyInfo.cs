/*
 * Holds a company's database and name, both readonly and set only at construction.
 */
namespace CylaLia.BaseLayer.Tools {
	public class CompanyInfo {
		public readonly string CompanyDB;
		public readonly string CompanyName;
		public CompanyInfo(string db, string name) {
			CompanyDB = db;
			CompanyName = name;
		}
	}
}
