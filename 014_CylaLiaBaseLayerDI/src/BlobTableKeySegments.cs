/*
 * Collection of key segment pairs that can be enumerated, counted, indexed by object key and
 * extended with Add; it has no Remove and exports XML only.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP()]
    public interface BlobTableKeySegments: System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
	    IEnumerator GetEnumerator();
	    int Count{ get; }
	    CylaLia.BaseLayer.DI.BlobTableKeySegment Item(object vtIndex);
	    CylaLia.BaseLayer.DI.BlobTableKeySegment Add();
		void ToXMLFile(string bstrFileName);
		string ToXMLString();
		string GetXMLSchema();
    }
}
