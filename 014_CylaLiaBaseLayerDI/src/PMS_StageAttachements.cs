/*
 * Collection of PMS_StageAttachement lines; foreach works through GetEnumerator, and Add appends a
 * new line.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_StageAttachements : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_StageAttachement Item(object vtIndex);
        PMS_StageAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
