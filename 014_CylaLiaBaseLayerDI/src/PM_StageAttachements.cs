/*
 * Collection of PM_StageAttachement lines; foreach works through GetEnumerator, and Add appends a
 * new line.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_StageAttachements : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_StageAttachement Item(object vtIndex);
        PM_StageAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
