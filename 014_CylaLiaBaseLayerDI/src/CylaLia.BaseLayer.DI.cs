/*
 * Declares contracts for data objects and services covering approval workflows (stages, templates,
 * requests), fixed assets (classes, depreciation groups, groups, asset documents), attachments and
 * attribute groups. Each entity comes with a Params type that carries its key, and a collection
 * type that exposes Count, Item, Add and an enumerator. Each service has a GetDataInterface method
 * that takes an enum and returns an object, which the caller casts to the matching interface. The
 * service's Get method takes a Params key and returns the full entity, and its Add method takes an
 * entity and returns a Params key. Every interface extends IDisposable and IBaseSap, and each enum
 * is a plain int-backed list of named values.
 */
using System;
using NLog;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A list of approval-request keys, used as the return type of the request service's three list
    /// methods. Add returns the new ApprovalRequestParams, so the caller can fill that entry
    /// directly without a separate Item lookup.
    /// </summary>
    [SAP]
    public interface ApprovalRequestsParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        /// <summary>
        /// The enumerator is non-generic and the interface declares no IEnumerable, yet foreach
        /// still compiles by finding this public GetEnumerator. Each element then arrives as object
        /// and has to be cast or declared with an explicit type in the loop.
        /// </summary>
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// The index parameter is typed object, so an int argument is boxed. Which kinds of keys
        /// are accepted, and what happens when an index is out of range, depend entirely on the
        /// implementation.
        /// </summary>
        CylaLia.BaseLayer.DI.ApprovalRequestParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalRequestParams Add();
        /// <summary>
        /// Collection types can write themselves to XML but, unlike the single-entity interfaces,
        /// declare no FromXMLFile or FromXMLString. A list therefore cannot be reloaded through its
        /// own interface.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        /// <summary>
        /// Returns schema text that describes the XML produced by ToXMLString and ToXMLFile.
        /// </summary>
        string GetXMLSchema();
    }

    /// <summary>
    /// The service for approval requests. It reads requests by key, updates them and returns key
    /// lists, but declares no Add or Remove, so requests cannot be created or deleted through this
    /// contract.
    /// </summary>
    [SAP]
    public interface ApprovalRequestsService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The return type is object. The caller casts it to the interface that the chosen enum
        /// member names, and a direct cast to the wrong interface throws InvalidCastException.
        /// </summary>
        object GetDataInterface(ApprovalRequestsServiceDataInterfaces enumMSDI);
        /// <summary>
        /// Builds a data object from XML rather than from an enum, so the caller must cast the
        /// result to whichever interface the XML describes.
        /// </summary>
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        /// <summary>
        /// Takes the full request object rather than a Params key. A request read with
        /// GetApprovalRequest can therefore be changed and passed straight back.
        /// </summary>
        void UpdateRequest(CylaLia.BaseLayer.DI.ApprovalRequest pIApprovalRequest);
        /// <summary>
        /// To look up one request, the caller first obtains an ApprovalRequestParams, for example
        /// from one of the lists below or through GetDataInterface, and then passes it here.
        /// </summary>
        CylaLia.BaseLayer.DI.ApprovalRequest GetApprovalRequest(CylaLia.BaseLayer.DI.ApprovalRequestParams pIApprovalRequestParams);
        /// <summary>
        /// All three list methods return the same ApprovalRequestsParams type. Which requests each
        /// one includes cannot be told from the signatures alone.
        /// </summary>
        CylaLia.BaseLayer.DI.ApprovalRequestsParams GetApprovalRequestList();
        CylaLia.BaseLayer.DI.ApprovalRequestsParams GetOpenApprovalRequestList();
        CylaLia.BaseLayer.DI.ApprovalRequestsParams GetAllApprovalRequestsList();
    }
    /// <summary>
    /// Here the full object is 0 and its Params is 2. ApprovalStagesServiceDataInterfaces puts
    /// Params at 0 instead, so the numbers do not carry over between services and each service must
    /// get its own enum.
    /// </summary>
    public enum ApprovalRequestsServiceDataInterfaces
    {
        arsApprovalRequest = 0,
        arsApprovalRequestsParams = 1,
        arsApprovalRequestParams = 2,
    }
    /// <summary>
    /// A single approval stage. Code has no setter, so a caller cannot choose the key of a new
    /// stage. AddApprovalStage returns an ApprovalStageParams whose settable Code is then used with
    /// GetApprovalStage and RemoveApprovalStage.
    /// </summary>
    [SAP]
    public interface ApprovalStage : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Code { get; }
        string Name { get; set; }
        string Remarks { get; set; }
        /// <summary>
        /// This is a plain int with a setter. Nothing in this interface ties it to
        /// ApprovalStageApprovers.Count or limits its range; for example, setting it to 3 with two
        /// approvers listed is not rejected at this level.
        /// </summary>
        int NoOfApproversRequired { get; set; }
        /// <summary>
        /// The property is get-only. Approvers are added by calling Add on the returned collection
        /// rather than by assigning a new collection.
        /// </summary>
        CylaLia.BaseLayer.DI.ApprovalStageApprovers ApprovalStageApprovers { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        /// <summary>
        /// FromXMLFile and FromXMLString return void, so they fill the existing object from XML
        /// instead of producing a new one.
        /// </summary>
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// An approver entry holding just one int user identifier.
    /// </summary>
    [SAP]
    public interface ApprovalStageApprover : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int UserID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// The approver list of a stage, with the same Count/Item/Add/XML shape used by all collections
    /// in this namespace.
    /// </summary>
    [SAP]
    public interface ApprovalStageApprovers : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalStageApprover Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalStageApprover Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// The key object for a stage. Code is settable and Name is read-only, so a lookup is built by
    /// setting only Code; Name can be read but not assigned.
    /// </summary>
    [SAP]
    public interface ApprovalStageParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// A list of full stage objects, not keys. It differs from ApprovalStagesParams only in the
    /// element type returned by Item and Add.
    /// </summary>
    [SAP]
    public interface ApprovalStages : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalStage Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalStage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// A list of stage keys, as returned by GetApprovalStageList.
    /// </summary>
    [SAP]
    public interface ApprovalStagesParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalStageParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalStageParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Provides full create, read, update, remove and list operations for approval stages. Add, Get
    /// and Remove work in terms of ApprovalStageParams, while Add and Update take the full
    /// ApprovalStage.
    /// </summary>
    [SAP]
    public interface ApprovalStagesService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        object GetDataInterface(ApprovalStagesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        /// <summary>
        /// Returns the new stage's key rather than the stage itself. Reading the stored stage back
        /// takes a further GetApprovalStage call with that key.
        /// </summary>
        CylaLia.BaseLayer.DI.ApprovalStageParams AddApprovalStage(CylaLia.BaseLayer.DI.ApprovalStage pApprovalStage);
        CylaLia.BaseLayer.DI.ApprovalStage GetApprovalStage(CylaLia.BaseLayer.DI.ApprovalStageParams pIApprovalStageParams);
        void UpdateApprovalStage(CylaLia.BaseLayer.DI.ApprovalStage pIApprovalStage);
        /// <summary>
        /// Needs only the key, so an ApprovalStageParams with Code set is enough to remove a stage
        /// without loading it first.
        /// </summary>
        void RemoveApprovalStage(CylaLia.BaseLayer.DI.ApprovalStageParams pIApprovalStageParams);
        CylaLia.BaseLayer.DI.ApprovalStagesParams GetApprovalStageList();
    }
    /// <summary>
    /// Params is 0 and the stage is 1, the reverse of the order in
    /// ApprovalTemplatesServiceDataInterfaces. Passing 0 here yields a key object, not a stage.
    /// </summary>
    public enum ApprovalStagesServiceDataInterfaces
    {
        assdiApprovalStageParams = 0,
        assdiApprovalStage = 1,
    }
    /// <summary>
    /// An approval template. It combines scalar settings with five get-only child collections:
    /// users, stages, document types, terms and queries. Each child collection is filled through
    /// its own Add.
    /// </summary>
    [SAP]
    public interface ApprovalTemplate : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Get-only, like ApprovalStage.Code. The key for a new template comes back in the
        /// ApprovalTemplateParams returned by AddApprovalTemplate.
        /// </summary>
        int Code { get; }
        string Name { get; set; }
        string Remarks { get; set; }
        /// <summary>
        /// Typed as BoYesNoEnum rather than bool. UseTerms, IsActive and
        /// IsActiveWhenUpdatingDocuments are each set independently, and this interface enforces no
        /// link between them.
        /// </summary>
        CylaLia.BaseLayer.DI.BoYesNoEnum UseTerms { get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum IsActive { get; set; }
        CylaLia.BaseLayer.DI.ApprovalTemplateUsers ApprovalTemplateUsers { get; }
        CylaLia.BaseLayer.DI.ApprovalTemplateStages ApprovalTemplateStages { get; }
        CylaLia.BaseLayer.DI.ApprovalTemplateDocuments ApprovalTemplateDocuments { get; }
        CylaLia.BaseLayer.DI.ApprovalTemplateTerms ApprovalTemplateTerms { get; }
        CylaLia.BaseLayer.DI.ApprovalTemplateQueries ApprovalTemplateQueries { get; }
        CylaLia.BaseLayer.DI.BoYesNoEnum IsActiveWhenUpdatingDocuments { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// The default value of this enum is 0, atctUndefined. A ConditionType that has never been
    /// assigned therefore reads as undefined rather than as any real condition.
    /// </summary>
    public enum ApprovalTemplateConditionTypeEnum
    {
        atctUndefined = 0,
        atctDeviationFromCreditLine = 1,
        atctDeviationFromObligo = 2,
        atctGrossProfitPercent = 3,
        atctDiscountPercent = 4,
        atctDeviationFromBudget = 5,
        atctTotalDocument = 6,
        atctItemCode = 7,
        atctTotalLine = 8,
        atctCountedQuantity = 9,
        atctQuantity = 10,
        atctVariance = 11,
        atctVariancePercent = 12,
    }
    /// <summary>
    /// One document type entry of a template, chosen from ApprovalTemplatesDocumentTypeEnum.
    /// </summary>
    [SAP]
    public interface ApprovalTemplateDocument : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        CylaLia.BaseLayer.DI.ApprovalTemplatesDocumentTypeEnum DocumentType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface ApprovalTemplateDocuments : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplateDocument Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplateDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Default 0 is opcodeUndefined. Two of the members describe ranges, yet
    /// ApprovalTemplateTerm.Value is a single string, so how range bounds are written into that
    /// text is left to the implementation.
    /// </summary>
    public enum ApprovalTemplateOperationTypeEnum
    {
        opcodeUndefined = 0,
        opcodeGreaterThan = 1,
        opcodeGreaterOrEqual = 2,
        opcodeLessThan = 3,
        opcodeLessOrEqual = 4,
        opcodeEqual = 5,
        opcodeDoesNotEqual = 6,
        opcodeInRange = 7,
        opcodeNotInRange = 8,
    }
    /// <summary>
    /// The template key object. As with stage keys, only Code can be set, and Name is read-only.
    /// </summary>
    [SAP]
    public interface ApprovalTemplateParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface ApprovalTemplateQueries : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplateQuery Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplateQuery Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Refers to a query by int identifier only. Whether that identifier exists is not checked in
    /// this interface.
    /// </summary>
    [SAP]
    public interface ApprovalTemplateQuery : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int QueryID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// A stage entry inside a template. ApprovalStageCode has the same int type as
    /// ApprovalStage.Code and ApprovalStageParams.Code, and SortID is a separate settable int.
    /// </summary>
    [SAP]
    public interface ApprovalTemplateStage : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// A settable int with no constraint declared here, so two entries can be given the same
        /// SortID.
        /// </summary>
        int SortID { get; set; }
        string Remarks { get; set; }
        int ApprovalStageCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface ApprovalTemplateStages : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplateStage Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplateStage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// One condition of a template. Value is a string whatever ConditionType and OperationType are,
    /// so a numeric threshold such as a discount percent travels as text.
    /// </summary>
    [SAP]
    public interface ApprovalTemplateTerm : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        CylaLia.BaseLayer.DI.ApprovalTemplateConditionTypeEnum ConditionType { get; set; }
        CylaLia.BaseLayer.DI.ApprovalTemplateOperationTypeEnum OperationType { get; set; }
        string Value { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface ApprovalTemplateTerms : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplateTerm Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplateTerm Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// A template user entry, holding only an int user identifier, just like ApprovalStageApprover.
    /// </summary>
    [SAP]
    public interface ApprovalTemplateUser : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int UserID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface ApprovalTemplateUsers : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplateUser Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplateUser Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    [SAP]
    public interface ApprovalTemplates : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplate Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplate Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// The values are sparse and not in a contiguous range, for example 23 and then 46, and the
    /// largest is 1470000065, still within int. No member is 0, so a default-initialised
    /// DocumentType matches no named value. Casting an arbitrary int, such as 24, also yields an
    /// unnamed value, which Enum.IsDefined would report as false.
    /// </summary>
    public enum ApprovalTemplatesDocumentTypeEnum
    {
        atdtArInvoice = 13,
        atdtArCreditMemo = 14,
        atdtDelivery = 15,
        atdtReturns = 16,
        atdtOrder = 17,
        atdtApInvoice = 18,
        atdtApCreditMemo = 19,
        atdtGoodsReceiptPO = 20,
        atdtGoodsReturns = 21,
        atdtPurchaseOrder = 22,
        atdtQuotation = 23,
        atdtOutgoingPayment = 46,
        atdtGoodsReceipt = 59,
        atdtGoodsIssue = 60,
        atdtInventoryTransfer = 67,
        atdtCorrectionInvoice = 132,
        atdtArDownPayment = 203,
        atdtApDownPayment = 204,
        atdtInventoryPosting = 10000071,
        atdtInventoryOpeningBalance = 310000001,
        atdtPurchaseQuotation = 540000006,
        atdtInventoryTransferRequest = 1250000001,
        atdtInventoryCounting = 1470000065,
    }
    [SAP]
    public interface ApprovalTemplatesParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.ApprovalTemplateParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.ApprovalTemplateParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Template service, with the same Add/Get/Update/Remove/List shape as ApprovalStagesService,
    /// keyed by ApprovalTemplateParams.
    /// </summary>
    [SAP]
    public interface ApprovalTemplatesService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// Template is 0 and Params is 1, so a cast on the result must follow this service's own
        /// order.
        /// </summary>
        object GetDataInterface(ApprovalTemplatesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CylaLia.BaseLayer.DI.ApprovalTemplateParams AddApprovalTemplate(CylaLia.BaseLayer.DI.ApprovalTemplate pApprovalTemplate);
        CylaLia.BaseLayer.DI.ApprovalTemplate GetApprovalTemplate(CylaLia.BaseLayer.DI.ApprovalTemplateParams pIApprovalTemplateParams);
        void UpdateApprovalTemplate(CylaLia.BaseLayer.DI.ApprovalTemplate pIApprovalTemplate);
        void RemoveApprovalTemplate(CylaLia.BaseLayer.DI.ApprovalTemplateParams pIApprovalTemplateParams);
        CylaLia.BaseLayer.DI.ApprovalTemplatesParams GetApprovalTemplateList();
    }
    public enum ApprovalTemplatesServiceDataInterfaces
    {
        atsdiApprovalTemplate = 0,
        atsdiApprovalTemplateParams = 1,
    }
    /// <summary>
    /// Three area kinds numbered 0 to 2, with atPostingtoGL as the default value.
    /// </summary>
    public enum AreaTypeEnum
    {
        atPostingtoGL = 0,
        atAdditionalArea = 1,
        atDerivedArea = 2,
    }
    /// <summary>
    /// Two assessee kinds; the default value is atCompany.
    /// </summary>
    public enum AssesseeTypeEnum
    {
        atCompany = 0,
        atOthers = 1,
    }
    /// <summary>
    /// A fixed asset class. Unlike the approval entities, Code is a settable string, so the caller
    /// supplies the key when adding.
    /// </summary>
    [SAP]
    public interface AssetClass : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; set; }
        string Description { get; set; }
        CylaLia.BaseLayer.DI.AssetTypeEnum AssetType { get; set; }
        /// <summary>
        /// ValueLimitFrom and ValueLimitTo are independent doubles. This interface does not require
        /// From ≤ To, so a class with From 500 and To 100 is not rejected here.
        /// </summary>
        double ValueLimitFrom { get; set; }
        double ValueLimitTo { get; set; }
        CylaLia.BaseLayer.DI.AssetClassCollection AssetClassCollection { get; }
        /// <summary>
        /// BPLID and AttributeGroup are plain ints. AttributeGroup has the same type as
        /// AttributeGroup.Code.
        /// </summary>
        int BPLID { get; set; }
        int AttributeGroup { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Holds AssetClassLine entries and is reached only through the get-only
    /// AssetClass.AssetClassCollection.
    /// </summary>
    [SAP]
    public interface AssetClassCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetClassLine Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetClassLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// A line of an asset class. Code and LineNumber are get-only, so a new line's position and
    /// owner code are not set by the caller. The depreciation fields and UseLife are settable.
    /// </summary>
    [SAP]
    public interface AssetClassLine : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; }
        int LineNumber { get; }
        string DepreciationAreaID { get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum ActiveStatus { get; set; }
        string AccountDetermination { get; set; }
        string DepreciationTypeID { get; set; }
        int UseLife { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// The asset class key. It is a string Code, unlike the int Codes of the approval keys;
    /// Description is read-only.
    /// </summary>
    [SAP]
    public interface AssetClassParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetClassParamsCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetClassParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetClassParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Uses the generic verbs Get, Add, Delete, Update and GetList instead of entity-named methods.
    /// Add still returns a Params key, and Delete takes a key, not the full object.
    /// </summary>
    [SAP]
    public interface AssetClassesService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        object GetDataInterface(AssetClassesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CylaLia.BaseLayer.DI.AssetClass Get(CylaLia.BaseLayer.DI.AssetClassParams pIAssetClassParams);
        CylaLia.BaseLayer.DI.AssetClassParams Add(CylaLia.BaseLayer.DI.AssetClass pIAssetClass);
        void Delete(CylaLia.BaseLayer.DI.AssetClassParams pIAssetClassParams);
        void Update(CylaLia.BaseLayer.DI.AssetClass pIAssetClass);
        CylaLia.BaseLayer.DI.AssetClassParamsCollection GetList();
    }
    /// <summary>
    /// Order is entity 0, key list 1, key 2. AssetDepreciationGroups, AssetDocument and AssetGroups
    /// share this order, and so does ApprovalRequests.
    /// </summary>
    public enum AssetClassesServiceDataInterfaces
    {
        acsAssetClass = 0,
        acsAssetClassParamsCollection = 1,
        acsAssetClassParams = 2,
    }
    /// <summary>
    /// A depreciation group with three settable strings. Code is the caller-chosen key used by
    /// AssetDepreciationGroupParams.
    /// </summary>
    [SAP]
    public interface AssetDepreciationGroup : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; set; }
        string Description { get; set; }
        string Group { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetDepreciationGroupParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetDepreciationGroupParamsCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetDepreciationGroupParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetDepreciationGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Same Get/Add/Delete/Update/GetList contract as AssetClassesService, for depreciation groups.
    /// </summary>
    [SAP]
    public interface AssetDepreciationGroupsService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        object GetDataInterface(AssetDepreciationGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CylaLia.BaseLayer.DI.AssetDepreciationGroup Get(CylaLia.BaseLayer.DI.AssetDepreciationGroupParams pIAssetDepreciationGroupParams);
        CylaLia.BaseLayer.DI.AssetDepreciationGroupParams Add(CylaLia.BaseLayer.DI.AssetDepreciationGroup pIAssetDepreciationGroup);
        void Delete(CylaLia.BaseLayer.DI.AssetDepreciationGroupParams pIAssetDepreciationGroupParams);
        void Update(CylaLia.BaseLayer.DI.AssetDepreciationGroup pIAssetDepreciationGroup);
        CylaLia.BaseLayer.DI.AssetDepreciationGroupParamsCollection GetList();
    }
    public enum AssetDepreciationGroupsServiceDataInterfaces
    {
        adgsAssetDepreciationGroup = 0,
        adgsAssetDepreciationGroupParamsCollection = 1,
        adgsAssetDepreciationGroupParams = 2,
    }
    /// <summary>
    /// A fixed-asset document. DocEntry, Status, Origin, OriginalType, BaseReference and the three
    /// DocumentTotal values are get-only, so they can be read after a Get but cannot be assigned,
    /// while DocNum and Series can be set.
    /// </summary>
    [SAP]
    public interface AssetDocument : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int DocEntry { get; }
        int DocNum { get; set; }
        int Series { get; set; }
        /// <summary>
        /// The DateTime properties are non-nullable, so an unset date cannot be null. It reads as
        /// default(DateTime), the same as DateTime.MinValue, which is what a check for a missing
        /// value must compare against.
        /// </summary>
        System.DateTime PostingDate { get; set; }
        System.DateTime DocumentDate { get; set; }
        CylaLia.BaseLayer.DI.AssetDocumentStatusEnum Status { get; }
        string Remarks { get; set; }
        string Reference { get; set; }
        string Currency { get; set; }
        double DocumentRate { get; set; }
        /// <summary>
        /// The totals in local, foreign and third currency have no setter, whereas
        /// AssetDocumentLine lets TotalLC and TotalFC be set. Amounts are therefore entered per
        /// line.
        /// </summary>
        double DocumentTotal { get; }
        double DocumentTotalFC { get; }
        double DocumentTotalSC { get; }
        System.DateTime AssetValueDate { get; set; }
        CylaLia.BaseLayer.DI.AssetDocumentTypeEnum DocumentType { get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum SummerizeByProjects { get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum SummerizeByDistributionRules { get; set; }
        string ManualDepreciationType { get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum HandWritten { get; set; }
        System.DateTime CancellationDate { get; set; }
        string DepreciationArea { get; set; }
        int BPLID { get; set; }
        /// <summary>
        /// Origin is a raw int, while OriginalType is a typed enum. They are separate members, and
        /// no mapping between them is declared here.
        /// </summary>
        int Origin { get; }
        CylaLia.BaseLayer.DI.BoYesNoEnum LowValueAssetRetirement { get; set; }
        /// <summary>
        /// Both child collections are get-only. Lines and area journals are added through each
        /// collection's Add.
        /// </summary>
        CylaLia.BaseLayer.DI.AssetDocumentLineCollection AssetDocumentLineCollection { get; }
        CylaLia.BaseLayer.DI.AssetDocumentAreaJournalCollection AssetDocumentAreaJournalCollection { get; }
        CylaLia.BaseLayer.DI.ClosingOptionEnum CancellationOption { get; set; }
        CylaLia.BaseLayer.DI.AssetOriginalTypeEnum OriginalType { get; }
        string BaseReference { get; }
        string BPLName { get; set; }
        string VATRegNum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Journal data for one depreciation area of a document. TransactionNumber and
    /// CancellationTransactionNumber are get-only, while the remark texts for posting and
    /// cancellation are settable.
    /// </summary>
    [SAP]
    public interface AssetDocumentAreaJournal : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        string DepreciationArea { get; set; }
        string JournalRemarks { get; set; }
        int TransactionNumber { get; }
        string CancellationJournalRemarks { get; set; }
        int CancellationTransactionNumber { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetDocumentAreaJournalCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetDocumentAreaJournal Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetDocumentAreaJournal Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// A line of an asset document. DepreciationArea is get-only here but settable on AssetDocument
    /// and AssetDocumentAreaJournal, so the area cannot be chosen per line.
    /// </summary>
    [SAP]
    public interface AssetDocumentLine : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        string AssetNumber { get; set; }
        string GLAccount { get; set; }
        double Quantity { get; set; }
        /// <summary>
        /// TotalLC and TotalFC are settable, but TotalSC is read-only, so the third-currency amount
        /// cannot be supplied by the caller.
        /// </summary>
        double TotalLC { get; set; }
        double TotalFC { get; set; }
        double TotalSC { get; }
        string DepreciationArea { get; }
        string Remarks { get; set; }
        string NewAssetNumber { get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum Partial { get; set; }
        double APC { get; set; }
        string NewAssetClass { get; set; }
        /// <summary>
        /// Five separate distribution-rule strings plus Project. Each is set on its own, and none
        /// is checked against the others in this interface.
        /// </summary>
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        string Project { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetDocumentLineCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetDocumentLine Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetDocumentLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Besides the int Code, this key carries CancellationOption and CancellationDate. Cancel
    /// accepts only this object, so these two fields are the only place in its argument where
    /// cancellation settings can go.
    /// </summary>
    [SAP]
    public interface AssetDocumentParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Code { get; set; }
        CylaLia.BaseLayer.DI.ClosingOptionEnum CancellationOption { get; set; }
        System.DateTime CancellationDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetDocumentParamsCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetDocumentParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetDocumentParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Unlike the other asset services, it has both Delete and Cancel taking the same key type.
    /// Which settings of the key each one reads cannot be told from the signature.
    /// </summary>
    [SAP]
    public interface AssetDocumentService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        object GetDataInterface(AssetDocumentServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CylaLia.BaseLayer.DI.AssetDocument Get(CylaLia.BaseLayer.DI.AssetDocumentParams pIAssetDocumentParams);
        CylaLia.BaseLayer.DI.AssetDocumentParams Add(CylaLia.BaseLayer.DI.AssetDocument pIAssetDocument);
        void Update(CylaLia.BaseLayer.DI.AssetDocument pIAssetDocument);
        void Delete(CylaLia.BaseLayer.DI.AssetDocumentParams pIAssetDocumentParams);
        void Cancel(CylaLia.BaseLayer.DI.AssetDocumentParams pIAssetDocumentParams);
        CylaLia.BaseLayer.DI.AssetDocumentParamsCollection GetList();
    }
    public enum AssetDocumentServiceDataInterfaces
    {
        adsAssetDocument = 0,
        adsAssetDocumentParamsCollection = 1,
        adsAssetDocumentParams = 2,
    }
    /// <summary>
    /// Default 0 is adsPosted. A value that was never assigned therefore reads as posted, not as
    /// draft.
    /// </summary>
    public enum AssetDocumentStatusEnum
    {
        adsPosted = 0,
        adsDraft = 1,
        adsCancelled = 2,
    }
    /// <summary>
    /// Eight document kinds numbered 0 to 7. Default 0 is adtOrdinaryDepreciation, which is also
    /// the value of an unassigned DocumentType.
    /// </summary>
    public enum AssetDocumentTypeEnum
    {
        adtOrdinaryDepreciation = 0,
        adtUnplannedDepreciation = 1,
        adtSpecialDepreciation = 2,
        adtAppreciation = 3,
        adtAssetTransfer = 4,
        adtSales = 5,
        adtScrapping = 6,
        adtAssetClassTransfer = 7,
    }
    /// <summary>
    /// An asset group with a string key and a description. It matches AssetDepreciationGroup but
    /// has no Group field.
    /// </summary>
    [SAP]
    public interface AssetGroup : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetGroupParams : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AssetGroupParamsCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AssetGroupParams Item(object vtIndex);
        CylaLia.BaseLayer.DI.AssetGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Same Get/Add/Delete/Update/GetList contract as the other asset services, keyed by
    /// AssetGroupParams.
    /// </summary>
    [SAP]
    public interface AssetGroupsService : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        object GetDataInterface(AssetGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        CylaLia.BaseLayer.DI.AssetGroup Get(CylaLia.BaseLayer.DI.AssetGroupParams pIAssetGroupParams);
        CylaLia.BaseLayer.DI.AssetGroupParams Add(CylaLia.BaseLayer.DI.AssetGroup pIAssetGroup);
        void Delete(CylaLia.BaseLayer.DI.AssetGroupParams pIAssetGroupParams);
        void Update(CylaLia.BaseLayer.DI.AssetGroup pIAssetGroup);
        CylaLia.BaseLayer.DI.AssetGroupParamsCollection GetList();
    }
    public enum AssetGroupsServiceDataInterfaces
    {
        agsAssetGroup = 0,
        agsAssetGroupParamsCollection = 1,
        agsAssetGroupParams = 2,
    }
    /// <summary>
    /// The type behind AssetDocument.OriginalType, numbered 0 to 10 with aotARInvoice as the
    /// default value.
    /// </summary>
    public enum AssetOriginalTypeEnum
    {
        aotARInvoice = 0,
        aotAPCreditMemo = 1,
        aotAPInvoice = 2,
        aotOutgoingPayment = 3,
        aotAPCorrectionInvoice = 4,
        aotCapitalization = 5,
        aotFixedAssetsCreditMemo = 6,
        aotAllTransactions = 7,
        aotManualDepreciation = 8,
        aotFixedAssetsTransfer = 9,
        aotRetirement = 10,
    }
    /// <summary>
    /// Default 0 is asNew.
    /// </summary>
    public enum AssetStatusEnum
    {
        asNew = 0,
        asActive = 1,
        asInActive = 2,
    }
    /// <summary>
    /// Nine transaction kinds numbered 0 to 8. The member names are used exactly as spelled.
    /// </summary>
    public enum AssetTransactionTypeEnum
    {
        attBeginningOfYear = 0,
        attAcquistion = 1,
        attRetirement = 2,
        attTransfer = 3,
        attWriteUp = 4,
        attOrdinaryDepreciation = 5,
        attUplannedDepreciation = 6,
        attSpecialDepreciation = 7,
        attEndOfYear = 8,
    }
    /// <summary>
    /// Two asset types; the default value is atAssetTypeGeneral. This is the type of
    /// AssetClass.AssetType.
    /// </summary>
    public enum AssetTypeEnum
    {
        atAssetTypeGeneral = 0,
        atAssetTypeLowValueAsset = 1,
    }
    /// <summary>
    /// A bare attachment holding only FileName. Unlike most interfaces above, it has no XML
    /// members.
    /// </summary>
    [SAP]
    public interface Attachment : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        string FileName { get; set; }
    }

    /// <summary>
    /// Older-style list. Add returns void, so the new entry has to be fetched afterwards through
    /// Item, with Count used to locate it. The index parameter is named Index rather than vtIndex
    /// but is still typed object.
    /// </summary>
    [SAP]
    public interface Attachments : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        CylaLia.BaseLayer.DI.Attachment Item(object Index);
        /// <summary>
        /// Adds a new Attachment.
        /// </summary>
        void Add();
        /// <summary>
        /// Refreshes the list of Attachments.
        /// </summary>
        void Refresh();
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Uses a current-object style instead of the service style. GetByKey loads data into this same
    /// instance, Add and Update write it, and Lines exposes the rows through a cursor rather than
    /// an indexed Item.
    /// </summary>
    [SAP]
    public interface Attachments2 : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        CylaLia.BaseLayer.DI.DataBrowser Browser { get; }
        CylaLia.BaseLayer.DI.UserFields UserFields { get; }
        /// <summary>
        /// Gets the attachment's internal key.
        /// </summary>
        /// <value>
        /// An integer representing the AbsoluteEntry property.
        /// </value>
        int AbsoluteEntry { get; }
        /// <summary>
        /// The lines collection; each line holds one attachment.
        /// </summary>
        /// <value>
        /// A type that implements the Attachments2_Lines interface.
        /// </value>
        CylaLia.BaseLayer.DI.Attachments2_Lines Lines { get; }
        /// <summary>
        /// Saves the Attachments2 object in binary format (not in XML format) to the file.
        /// </summary>
        /// <param name="bstrFileName">The name of the file (.attdef) to store the Attachments2 data to; for example, "C:\_attdefs\uattdef".</param>
        void SaveToFile(string bstrFileName);
        /// <summary>
        /// Saves the Attachments2 object an XML serialized file to a specified location and filename.
        /// </summary>
        /// <param name="pbstrFileName">The location and filename where the .attdefuxml file is created.</param>
        void SaveXML(ref string pbstrFileName);
        /// <summary>
        /// Returns the attachment information of the Attachments2 object in XML format. The string contains all of the information stored in an .attdefuxml file, in the same order.
        /// </summary>
        /// <returns>
        /// A string representing the XML data.
        /// </returns>
        string GetAsXML();
        /// <summary>
        /// Gets an Attachments2 object with the internal code as a key value.
        /// </summary>
        /// <param name="lAbsoluteEntry">Attachments2.AbsoluteEntry (internal key, type int).</param>
        /// <returns>
        ///   <see langword="true" />, if the attachment is available; otherwise, <see langword="false" />.
        /// </returns>
        bool GetByKey(int lAbsoluteEntry);
        /// <summary>
        /// Adds an Attachments2 object to the Content Management database.
        /// </summary>
        /// <returns>
        /// An integer representing the method result.
        /// </returns>
        int Add();
        /// <summary>
        /// Updates an Attachments2 object in the Content Management database.
        /// </summary>
        /// <returns>
        /// An integer representing the method result.
        /// </returns>
        int Update();
    }

    /// <summary>
    /// The properties here take no index, so each one can refer to only one line at a time, the
    /// line chosen by SetCurrentLine. With Count 3, valid calls are SetCurrentLine(0) to
    /// SetCurrentLine(2), and after SetCurrentLine(1) a write to FreeText applies to the second
    /// line.
    /// </summary>
    [SAP]
    public interface Attachments2_Lines : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        CylaLia.BaseLayer.DI.UserFields UserFields { get; }
        /// <summary>
        /// Gets or sets the full source path to the file.
        /// </summary>
        /// <value>
        /// A string representing the SourcePath property.
        /// </value>
        string SourcePath { get; set; }
        /// <summary>
        /// Gets or sets the filename without the file extension.
        /// </summary>
        /// <value>
        /// A string representing the FileName property.
        /// </value>
        string FileName { get; set; }
        /// <summary>
        /// Gets or sets the file extension.
        /// </summary>
        /// <value>
        /// A string representing the FileExtension property.
        /// </value>
        string FileExtension { get; set; }
        /// <summary>
        /// Gets the date when the attachment was loaded to the Content Management system.
        /// </summary>
        /// <value>
        /// A <see cref="DateTime" /> value representing the AttachmentDate property.
        /// </value>
        System.DateTime AttachmentDate { get; }
        /// <summary>
        /// Gets the internal code of the user who loaded the attachment to the Content Management system.
        /// </summary>
        /// <value>
        /// An integer representing the UserID property.
        /// </value>
        int UserID { get; }
        /// <summary>
        /// Gets or sets the override attachment (locks the attachment).
        /// </summary>
        /// <value>
        /// A BoYesNoEnum value representing the Override property.
        /// </value>
        CylaLia.BaseLayer.DI.BoYesNoEnum Override { get; set; }
        /// <summary>
        /// Gets or sets a short text line to remind the user of the purpose of the attachment.
        /// </summary>
        /// <value>
        /// A string representing the FreeText property.
        /// </value>
        string FreeText { get; set; }
        /// <summary>
        /// Adds a new Attachments2_Lines object.
        /// </summary>
        void Add();
        /// <summary>
        /// Sets the current Attachments2 line.
        /// </summary>
        /// <param name="LineNum">The ordinal number of the line to set as the current line; this number is zero-based.</param>
        void SetCurrentLine(int LineNum);
    }

    /// <summary>
    /// An attribute group. Code and Locked are get-only, so neither can be changed through this
    /// interface. Its attribute lines live in the get-only AttributeGroupCollection.
    /// </summary>
    [SAP]
    public interface AttributeGroup : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Code { get; }
        string Name { get; set; }
        CylaLia.BaseLayer.DI.AttributeGroupCollection AttributeGroupCollection { get; }
        CylaLia.BaseLayer.DI.BoYesNoEnum Locked { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface AttributeGroupCollection : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CylaLia.BaseLayer.DI.AttributeGroupLine Item(object vtIndex);
        CylaLia.BaseLayer.DI.AttributeGroupLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Default 0 is agftText, which is also how an unassigned AttributeGroupFieldTypeEnum reads.
    /// </summary>
    public enum AttributeGroupFieldTypeEnum
    {
        agftText = 0,
        agftNumeric = 1,
        agftDate = 2,
        agftAmount = 3,
        agftPrice = 4,
        agftQuantity = 5,
    }
    /// <summary>
    /// One attribute of a group. FieldType is get-only while AttributeName and DefaultValue are
    /// settable. DefaultValue is a string whatever the field type, so a numeric or date attribute
    /// still has its default passed as text.
    /// </summary>
    [SAP]
    public interface AttributeGroupLine : System.IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        int Code { get; }
        int SortNumber { get; set; }
        int AttributeID { get; set; }
        string AttributeName { get; set; }
        CylaLia.BaseLayer.DI.AttributeGroupFieldTypeEnum FieldType { get; }
        string DefaultValue { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
