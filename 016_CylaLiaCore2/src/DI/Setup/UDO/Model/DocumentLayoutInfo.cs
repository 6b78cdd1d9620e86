/*
 * Holds a layout's name, its RptFileName value and a Default flag; the constructor sets all three,
 * and each stays writable afterwards.
 */
#nullable enable

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Setup.UDO.Model;

public class DocumentLayoutInfo
{
    public string LayoutName { get; set; }
    public string RptFileName { get; set; }
    public bool Default { get; set; }

    public DocumentLayoutInfo(string _layoutName,
        string _rptFileName,
        bool _default)
    {
        LayoutName = _layoutName;
        RptFileName = _rptFileName;
        Default = _default;
    }
}
