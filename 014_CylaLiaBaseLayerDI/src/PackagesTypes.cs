/*
 * Declares a package type record that is loaded with GetByKey, changed through its settable
 * properties, and written back with Add, Update or Remove.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PackagesTypes : IDisposable, IBaseSap
    {
        int Code { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lCode);
        string Type { get; set; }
        /// <summary>
        /// SaveXML takes the file name by ref, whereas SaveToFile takes it by value.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        UserFields UserFields { get; }
        /// <summary>
        /// Each measure is a double value paired with an int unit; there are two lengths, two
        /// widths, two heights and two weights, but only one volume.
        /// </summary>
        double Length1 { get; set; }
        int Length1Unit { get; set; }
        double Length2 { get; set; }
        int Length2Unit { get; set; }
        double Width1 { get; set; }
        int Width1Unit { get; set; }
        double Width2 { get; set; }
        int Width2Unit { get; set; }
        double Height1 { get; set; }
        int Height1Unit { get; set; }
        double Height2 { get; set; }
        int Height2Unit { get; set; }
        double Volume { get; set; }
        int VolumeUnit { get; set; }
        double Weight1 { get; set; }
        int Weight1Unit { get; set; }
        double Weight2 { get; set; }
        int Weight2Unit { get; set; }
        DataBrowser Browser { get; }
    }
}
