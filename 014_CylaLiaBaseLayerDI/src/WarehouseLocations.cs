using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface WarehouseLocations : IDisposable, IBaseSap
    {
        string County { get; set; }
        string Country { get; set; }
        string State { get; set; }
        string PANNumber { get; set; }
        string CERegisterNumber { get; set; }
        string BuildingFloorRoom { get; set; }
        string ManufacturerCode { get; set; }
        string Jurisdiction { get; set; }
        string Street { get; set; }
        string Block { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string CSTNumber { get; set; }
        string ExemptionNumber { get; set; }
        string TANNumber { get; set; }
        string ServiceTaxNumber { get; set; }
        string AssesseeType { get; set; }
        string CompanyType { get; set; }
        string GetAsXML();
        /// <summary>
        /// Lookup is by the int Code, which is read-only. There is Add and Update but no Remove.
        /// </summary>
        bool GetByKey(int lCode);
        int Add();
        int Update();
        /// <summary>
        /// GstType is an enum; the other tax-registration members are strings.
        /// </summary>
        string GSTIN { get; set; }
        BoGSTRegnTypeEnum GstType { get; set; }
        string GSTTDS { get; set; }
        string GSTISD { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string NatureOfBusiness { get; set; }
        string TINNumber { get; set; }
        /// <summary>
        /// RegistrationType is read-only, unlike the other registration members.
        /// </summary>
        string RegistrationType { get; }
        string EccNumber { get; set; }
        string CERange { get; set; }
        string CEDivision { get; set; }
        string CECommissionerate { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Code { get; }
        string Name { get; set; }
        string LSTVATNumber { get; set; }
    }
}
