using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;


namespace CylaLia.PDC.Data.Model
{
    // Members the class's callers read and set.
    public partial class PropertyLine
    {
        public bool ChangesBeenMade { get; set; }

        public string CurrentWordCode { get; set; }

        public string CurrentWordName { get; set; }

        public string Expression { get; set; }

        public bool HasReference { get; set; }

        public bool IsEnabledMultRslt { get; set; }

        public bool IsMasterLine { get; set; }

        public string ItemCode { get; set; }

        public string OprCode { get; set; }

        internal PropertiesModel Parent { get; set; }

        internal QCPropertiesModel QCParent { get; set; }

        public string PropertyName { get; set; }

        public string ReasonName { get; set; }

        public string Remarks { get; set; }

        public string RscCode { get; set; }

        public int RtgOprCode { get; set; }

        public bool Selected { get; set; }

        public string ToolCode { get; set; }

        public string ToolName { get; set; }

        public CylaLia.PDC.Data.Model.ReportType Type { get; set; }

        public UDFITems UDFItems { get; set; }

        public string UOM { get; set; }

        public string WordCode { get; set; }

        public string WordName { get; set; }

        public int lineNum { get; set; }

        public string PCode { get; set; }

        public int MorDE { get; set; }

        public string propertyCode { get; set; }

        public string RtgCode { get; set; }

        public int RtgOprRscCode { get; set; }

        public string BaseExpression { get; set; }

        public string Direction { get; set; }
    }
}
