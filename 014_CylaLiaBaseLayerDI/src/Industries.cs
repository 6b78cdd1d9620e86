/*
 * An industry record handled through its own methods. GetByKey loads it by an int code and returns
 * bool, Add and Update return int, and SaveXML, GetAsXML and SaveToFile export it. IndustryCode is
 * read-only, and there is no Remove.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface Industries : System.IDisposable, IBaseSap
    {
        string IndustryDescription { get; set; }
        string IndustryName { get; set; }
        int IndustryCode { get; }
        DI.UserFields UserFields { get; }
        DI.DataBrowser Browser { get; }

        int Add();
        int Update();
        bool GetByKey(int Code);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
}
