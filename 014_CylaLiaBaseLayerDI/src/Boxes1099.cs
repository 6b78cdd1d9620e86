/*
 * Declares a line set with a read-only Count and FormCode and editable box fields. No property is
 * indexed, so SetCurrentLine(int) is the only member that chooses a line.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Boxes1099 : IBaseSap, System.IDisposable
    {
        int Count { get; }
        UserFields UserFields { get; }
        int FormCode { get; }
        string Box1099 { get; set; }
        string BoxDescription { get; set; }
        double Minimum1099Amount { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }
}
