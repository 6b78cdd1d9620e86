/*
 * Declares a countable, enumerable list of EmailGroupParams. Add() takes no argument and returns
 * an EmailGroupParams; the list can be written out as XML but has no method to load it back.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEmailGroupParamsCollection", "Purchase Opertations Layer N/A")]
    public interface EmailGroupParamsCollection : IDisposable, IBaseSap {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmailGroupParams Item(Object vtIndex);
        EmailGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
