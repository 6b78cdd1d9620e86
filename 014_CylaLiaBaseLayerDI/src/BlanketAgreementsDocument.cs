/*
 * Declares a row that links a blanket agreement row to a document row. It gives the document's
 * type, number, date, item, price, quantity, units, discount and statuses. Every property is
 * get-only, even though XML loading is declared.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BlanketAgreementsDocument : System.IDisposable, IBaseSap
    {
        int AgreementRowNumber { get; }

        BlanketAgreementDocTypeEnum DocumentType { get; }

        int DocumentNo { get; }

        int DocumentRowNumber { get; }

        DateTime DocumentDate { get; }

        string ItemNo { get; }

        string ItemDescription { get; }

        double UnitPrice { get; }

        double Quantity { get; }

        string UoM { get; }

        BoStatus RowStatus { get; }

        double Discount { get; }

        string UoMCode { get; }

        double UnitsOfMeasurement { get; }

        BADocumentStatus DocStatus { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
