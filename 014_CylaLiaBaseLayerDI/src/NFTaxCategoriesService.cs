/*
 * The service reads and changes NFTaxCategory records. Add takes a record and returns its
 * NFTaxCategoryParams, Get and Delete take such a Params, and GetList returns them as an
 * enumerable collection.
 */
namespace CylaLia.BaseLayer.DI {
	using System;

	[SAP]
	public interface NFTaxCategoriesService : IDisposable, IBaseSap {
		object GetDataInterface(NFTaxCategoriesServiceDataInterfaces enumMSDI);
		object GetDataInterfaceFromXMLFile(string bstrFileName);
		object GetDataInterfaceFromXMLString(string bstrXMLString);

		NFTaxCategoryParams Add(NFTaxCategory pINFTaxCategory);

		void Update(NFTaxCategory pINFTaxCategory);

		void Delete(NFTaxCategoryParams pINFTaxCategoryParams);

		NFTaxCategory Get(NFTaxCategoryParams pINFTaxCategoryParams);

		NFTaxCategoryParamsCollection GetList();
	}

	public enum NFTaxCategoriesServiceDataInterfaces {
		nftcsNFTaxCategory,
		nftcsNFTaxCategoryParamsCollection,
		nftcsNFTaxCategoryParams
	}
}
