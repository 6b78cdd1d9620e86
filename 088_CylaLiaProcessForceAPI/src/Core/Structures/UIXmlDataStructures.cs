namespace CylaLia.ProcessForce.API.Core.Structures
{
    /// <summary>
    /// The pieces of the XML a form's DBDataSource gives (GetAsXML) and takes (LoadFromXML): the data
    /// source with its rows ({0} its uid, {1} the rows), one row ({0} its cells) and one cell ({0} the
    /// field, {1} the value as it stands in the XML).
    /// </summary>
    internal static class UIXmlDataStructures
    {
        internal const string Header = "<?xml version=\"1.0\" encoding=\"UTF-16\"?><dbDataSources uid=\"{0}\"><rows>{1}</rows></dbDataSources>";

        internal const string Row = "<row><cells>{0}</cells></row>";

        internal const string Cell = "<cell><uid>{0}</uid><value>{1}</value></cell>";
    }
}
