    /*
     * XML export modes numbered 0 to 3, with all nodes as the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoXmlExportTypes
        {
            xet_AllNodes = 0,
            xet_ValidNodesOnly = 1,
            xet_NodesAsProperties = 2,
            xet_ExportImportMode = 3,
        }
    }
