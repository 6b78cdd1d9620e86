/*
 * Collection of item rows that can be enumerated, counted, indexed by an object key, grown with
 * Add and shrunk with Remove; it exports XML but has no XML import.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP()]
    public interface BlanketAgreements_ItemsLines: System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
	    IEnumerator GetEnumerator();
	    int Count{ get; }
	    CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine Item(object vtIndex);
	    CylaLia.BaseLayer.DI.BlanketAgreements_ItemsLine Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
		void Remove(object vtIndex);
    }
}
