namespace CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data
{
    /// <summary>
    /// The DI API XML of an inventory revaluation (oMaterialRevaluation, price change) that the
    /// roll-over loads with GetBusinessObjectFromXML: Header takes the remarks ({0}); Row takes
    /// the line number, item, warehouse, new price, the five distribution rules and the project
    /// ({0} to {9}).
    /// </summary>
    internal static class RevaluationXmlData
    {
        public const string Header =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<BOM><BO><AdmInfo><Object>162</Object></AdmInfo>" +
            "<OMRV><row><RevalType>P</RevalType><Comments>{0}</Comments></row></OMRV>" +
            "<MRV1>";

        public const string Row =
            "<row><LineNum>{0}</LineNum><ItemCode>{1}</ItemCode><WhsCode>{2}</WhsCode><Price>{3}</Price>" +
            "<OcrCode>{4}</OcrCode><OcrCode2>{5}</OcrCode2><OcrCode3>{6}</OcrCode3><OcrCode4>{7}</OcrCode4><OcrCode5>{8}</OcrCode5>" +
            "<Project>{9}</Project></row>";

        public const string Footer = "</MRV1></BO></BOM>";
    }
}
