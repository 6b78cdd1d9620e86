/*
 * Declares the list that the discount group service's GetList() returns, holding
 * EnhancedDiscountGroupParams keys. The first argument of its SAP attribute orders the words
 * differently from the C# type name.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI {
    [SAP("IEnhancedDiscountGroupParamsCollection", "N/A")]
    public interface EnhancedDiscountGroupCollectionParams: IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EnhancedDiscountGroupParams Item(Object vtIndex);
        EnhancedDiscountGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
