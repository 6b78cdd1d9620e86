namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.Models
{
    /// <summary>
    /// A request query (@CT_LP_RQRY) as the automatic triggers' combo lists it: the auto trigger screen fills both
    /// with the query's DocEntry as text, which a trigger's U_RequestQueryCode holds.
    /// </summary>
    public class RequestsQ
    {
        public string U_Name { get; set; }
        public string U_Description { get; set; }
    }
}
