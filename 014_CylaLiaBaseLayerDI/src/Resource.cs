/*
 * Declares a resource master record with identity fields, ten costs, active and inactive periods,
 * 64 yes/no property flags, scheduling settings and four child collections, plus XML export and
 * import. Code, Number and LinkedItem are read-only, while Series and VisCode can be set. Child
 * lists are get-only collections, so callers change them through the collections' own Add and
 * Remove instead of assigning new ones. ResourcesService gets, adds, updates and deletes these
 * records, keyed by ResourceParams.Code.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Resource : System.IDisposable , IBaseSap
    {
        /// <summary>
        /// Read-only; ResourcesService.Get looks a resource up by the Code set on a ResourceParams.
        /// </summary>
        string Code { get; }
        string VisCode { get; set; }
        /// <summary>
        /// Settable, whereas Number on the next line is get-only and can only be read.
        /// </summary>
        int Series { get; set; }
        int Number { get; }
        string CodeBar { get; set; }
        string Name { get; set; }
        string ForeignName { get; set; }
        /// <summary>
        /// Uses the same ResourceTypeEnum as ResourceGroup.Type: rtMachine is 0, rtLabor is 1 and
        /// rtOther is 2.
        /// </summary>
        ResourceTypeEnum Type { get; set; }
        /// <summary>
        /// An int, the same type as the Code of ResourceGroup and ResourceGroupParams.
        /// </summary>
        int Group { get; set; }
        string UnitOfMeasure { get; set; }
        /// <summary>
        /// rimBackflush has the value 0 and rimManual has 1.
        /// </summary>
        ResourceIssueMethodEnum IssueMethod { get; set; }
        /// <summary>
        /// Ten numbered cost slots, numbered like ResourceGroup's Cost1 to Cost10 and CostName1 to
        /// CostName10.
        /// </summary>
        double Cost1 { get; set; }
        double Cost2 { get; set; }
        double Cost3 { get; set; }
        double Cost4 { get; set; }
        double Cost5 { get; set; }
        double Cost6 { get; set; }
        double Cost7 { get; set; }
        double Cost8 { get; set; }
        double Cost9 { get; set; }
        double Cost10 { get; set; }
        /// <summary>
        /// Active and Inactive are separate flags, and each has its own date range and remarks
        /// field.
        /// </summary>
        BoYesNoEnum Active { get; set; }
        System.DateTime ActiveFrom { get; set; }
        System.DateTime ActiveTo { get; set; }
        BoYesNoEnum Inactive { get; set; }
        System.DateTime InactiveFrom { get; set; }
        System.DateTime InactiveTo { get; set; }
        string DefaultWarehouse { get; set; }
        string Picture { get; set; }
        string Remarks { get; set; }
        /// <summary>
        /// Sixty-four numbered BoYesNoEnum flags, Property1 through Property64, each of which can
        /// be set on its own.
        /// </summary>
        BoYesNoEnum Property1 { get; set; }
        BoYesNoEnum Property2 { get; set; }
        BoYesNoEnum Property3 { get; set; }
        BoYesNoEnum Property4 { get; set; }
        BoYesNoEnum Property5 { get; set; }
        BoYesNoEnum Property6 { get; set; }
        BoYesNoEnum Property7 { get; set; }
        BoYesNoEnum Property8 { get; set; }
        BoYesNoEnum Property9 { get; set; }
        BoYesNoEnum Property10 { get; set; }
        BoYesNoEnum Property11 { get; set; }
        BoYesNoEnum Property12 { get; set; }
        BoYesNoEnum Property13 { get; set; }
        BoYesNoEnum Property14 { get; set; }
        BoYesNoEnum Property15 { get; set; }
        BoYesNoEnum Property16 { get; set; }
        BoYesNoEnum Property17 { get; set; }
        BoYesNoEnum Property18 { get; set; }
        BoYesNoEnum Property19 { get; set; }
        BoYesNoEnum Property20 { get; set; }
        BoYesNoEnum Property21 { get; set; }
        BoYesNoEnum Property22 { get; set; }
        BoYesNoEnum Property23 { get; set; }
        BoYesNoEnum Property24 { get; set; }
        BoYesNoEnum Property25 { get; set; }
        BoYesNoEnum Property26 { get; set; }
        BoYesNoEnum Property27 { get; set; }
        BoYesNoEnum Property28 { get; set; }
        BoYesNoEnum Property29 { get; set; }
        BoYesNoEnum Property30 { get; set; }
        BoYesNoEnum Property31 { get; set; }
        BoYesNoEnum Property32 { get; set; }
        BoYesNoEnum Property33 { get; set; }
        BoYesNoEnum Property34 { get; set; }
        BoYesNoEnum Property35 { get; set; }
        BoYesNoEnum Property36 { get; set; }
        BoYesNoEnum Property37 { get; set; }
        BoYesNoEnum Property38 { get; set; }
        BoYesNoEnum Property39 { get; set; }
        BoYesNoEnum Property40 { get; set; }
        BoYesNoEnum Property41 { get; set; }
        BoYesNoEnum Property42 { get; set; }
        BoYesNoEnum Property43 { get; set; }
        BoYesNoEnum Property44 { get; set; }
        BoYesNoEnum Property45 { get; set; }
        BoYesNoEnum Property46 { get; set; }
        BoYesNoEnum Property47 { get; set; }
        BoYesNoEnum Property48 { get; set; }
        BoYesNoEnum Property49 { get; set; }
        BoYesNoEnum Property50 { get; set; }
        BoYesNoEnum Property51 { get; set; }
        BoYesNoEnum Property52 { get; set; }
        BoYesNoEnum Property53 { get; set; }
        BoYesNoEnum Property54 { get; set; }
        BoYesNoEnum Property55 { get; set; }
        BoYesNoEnum Property56 { get; set; }
        BoYesNoEnum Property57 { get; set; }
        BoYesNoEnum Property58 { get; set; }
        BoYesNoEnum Property59 { get; set; }
        BoYesNoEnum Property60 { get; set; }
        BoYesNoEnum Property61 { get; set; }
        BoYesNoEnum Property62 { get; set; }
        BoYesNoEnum Property63 { get; set; }
        BoYesNoEnum Property64 { get; set; }
        string ActiveRemarks { get; set; }
        string InactiveRemarks { get; set; }
        string AttachmentEntry { get; set; }
        /// <summary>
        /// Two separate int settings; the interface does not derive one from the other.
        /// </summary>
        int UnitsPerTime { get; set; }
        int TimePerUnits { get; set; }
        /// <summary>
        /// raOnStartDate is 0, raOnEndDate is 1, raStartDateForwards is 2 and raEndDateBackwards is
        /// 3.
        /// </summary>
        ResourceAllocationEnum Allocation { get; set; }
        /// <summary>
        /// Get-only child list of ResourceWarehouse rows; add or remove rows through it, because
        /// the interface allows no assignment of a new collection.
        /// </summary>
        ResourceWarehouses Warehouses { get; }
        ResourceFixedAssets FixedAssets { get; }
        ResourceEmployees Employees { get; }
        ResourceDailyCapacities DailyCapacities { get; }
        /// <summary>
        /// A get-only Fields object, also exposed by ResourceWarehouse.UserFields.
        /// </summary>
        Fields UserFields { get; }
        /// <summary>
        /// Get-only; ResourcesService.CreateLinkedItem, which takes a ResourceParams, is the
        /// operation named after it.
        /// </summary>
        string LinkedItem { get; }
        /// <summary>
        /// Four single-run flags, separate from Property1 to Property64.
        /// </summary>
        BoYesNoEnum RelevantForSingleRun1 { get; set; }
        BoYesNoEnum RelevantForSingleRun2 { get; set; }
        BoYesNoEnum RelevantForSingleRun3 { get; set; }
        BoYesNoEnum RelevantForSingleRun4 { get; set; }
        /// <summary>
        /// The entity interfaces here pair XML export and GetXMLSchema with FromXMLFile and
        /// FromXMLString import, while the collection interfaces lack the import pair.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
