namespace CylaLia.BaseLayer.DI
{
    using System;

    /// <summary>
    /// Manages bookmark tiles through params objects. Add takes a tile and returns a
    /// WebClientBookmarkTileParams, the same type Get and Delete accept, so the result of Add can
    /// be passed straight to them. Update takes a whole tile, and GetList returns a params
    /// collection.
    /// </summary>
    [SAP()]
    public interface WebClientBookmarkTileService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// GetDataInterface returns object, so the caller must cast the result before use. The enum
        /// below offers three choices, numbered 0 to 2.
        /// </summary>
        object GetDataInterface(CylaLia.BaseLayer.DI.WebClientBookmarkTileServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        CylaLia.BaseLayer.DI.WebClientBookmarkTile Get(CylaLia.BaseLayer.DI.WebClientBookmarkTileParams pIWebClientBookmarkTileParams);

        CylaLia.BaseLayer.DI.WebClientBookmarkTileParams Add(CylaLia.BaseLayer.DI.WebClientBookmarkTile pIWebClientBookmarkTile);

        void Update(CylaLia.BaseLayer.DI.WebClientBookmarkTile pIWebClientBookmarkTile);

        void Delete(CylaLia.BaseLayer.DI.WebClientBookmarkTileParams pIWebClientBookmarkTileParams);

        CylaLia.BaseLayer.DI.WebClientBookmarkTileParamsCollection GetList();
    }
    
    public enum WebClientBookmarkTileServiceDataInterfaces
    {
        
        wcbtsWebClientBookmarkTile = 0,
        
        wcbtsWebClientBookmarkTileParamsCollection = 1,
        
        wcbtsWebClientBookmarkTileParams = 2,
    }
}
