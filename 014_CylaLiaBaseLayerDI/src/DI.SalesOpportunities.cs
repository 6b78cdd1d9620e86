/*
 * Declares interface and enum contracts for a set of business objects, lookup setups and helper
 * services, with no method bodies of its own. The services share one shape: GetDataInterface and
 * its two XML variants produce data objects from an enum selector, a file or an XML string. Add
 * takes a full record and returns a Params object, Get and Delete take that Params, Update takes
 * the full record, and a list call returns a collection of Params. The document-style objects
 * SalesForecast, SalesOpportunities, SalesPersons and SalesStages work differently: they load
 * through a bool GetByKey, write through int-returning methods, and reach child rows through line
 * interfaces that take a line number only in SetCurrentLine. Every interface extends IDisposable
 * and IBaseSap. Every type, enums included, carries a PostSharp LogAttribute with AttributeExclude
 * set.
 */
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// RetornoCode records are reached only by way of their Params. Add returns the Params for the
    /// new record, and Get and Delete take a Params back, so callers keep that object to find the
    /// record again. AttributeExclude=true on PostSharp's LogAttribute keeps this type out of any
    /// logging aspect multicast over the assembly. The same attribute pair recurs on each interface
    /// below.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RetornoCodesService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// The return type is object, so the caller casts the result to the interface that matches
        /// the enum member passed. For example, rcsRetornoCodeParams (2) is cast to
        /// RetornoCodeParams.
        /// </summary>
        object GetDataInterface(RetornoCodesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        /// <summary>
        /// The argument is the full record and the result is only its Params. Update takes the full
        /// record as well, while Delete takes the Params.
        /// </summary>
        RetornoCodeParams Add(RetornoCode pIRetornoCode);
        void Update(RetornoCode pIRetornoCode);
        void Delete(RetornoCodeParams pIRetornoCodeParams);
        RetornoCode Get(RetornoCodeParams pIRetornoCodeParams);
        /// <summary>
        /// Takes no filter and returns Params entries rather than full records. Each entry can be
        /// passed to Get to load the matching RetornoCode.
        /// </summary>
        RetornoCodeParamsCollection GetList();
    }
    /// <summary>
    /// Selector for RetornoCodesService.GetDataInterface: 0 is the record, 1 the Params collection
    /// and 2 a single Params. This same record, collection, params order holds for every
    /// three-member service selector in this file. The values are explicit, so renumbering a member
    /// would change the meaning of any integer already stored or passed along.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RetornoCodesServiceDataInterfaces
    {
        rcsRetornoCode = 0,
        rcsRetornoCodeParamsCollection = 1,
        rcsRetornoCodeParams = 2,
    }
    /// <summary>
    /// Two members, 0 and 1. Enums default to 0, so an unset field of this type equals rt26Q.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum ReturnTypeEnum
    {
        rt26Q = 0,
        rt27Q = 1,
    }
    /// <summary>
    /// Values rise from 0 to 2 in the order low, medium, high, so a comparison such as level &gt;=
    /// rlt_Medium also matches rlt_High. An unset field equals rlt_Low.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RiskLevelTypeEnum
    {
        rlt_Low = 0,
        rlt_Medium = 1,
        rlt_High = 2,
    }
    /// <summary>
    /// Value has only a getter, so code holding this interface cannot change the number through it.
    /// Apart from the XML methods, it is the only member.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RoundedData : System.IDisposable, IBaseSap
    {
        double Value
        {
            get;
        }
        /// <summary>
        /// This XML set recurs on most data interfaces here. ToXMLFile and ToXMLString write,
        /// GetXMLSchema returns a schema string, and FromXMLFile and FromXMLString read.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// Values start at 7 and skip 15. default(RoundingContextEnum) is therefore 0, which matches no
    /// named member. A cast from an int such as 15 also gives an unnamed value rather than an
    /// error.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RoundingContextEnum
    {
        rcSum = 7,
        rcPrice = 8,
        rcRate = 9,
        rcQuantity = 10,
        rcMeasure = 11,
        rcPercent = 12,
        rcTax = 13,
        rcTaxPerGroup = 14,
        rcBudgetSum = 16,
        rcPriceListSum = 17,
        rcRealAmountInPayment = 18,
        rcStockSumRoundUp = 19,
        rcDocHeaderTotal = 20,
        rcVatReportAmount = 21,
        rcLineGrossTotal = 22,
        rcExpenseTotal = 23,
        rcWTax = 24,
        rcBASCode = 25,
        rcTaxForPrice = 26,
    }
    /// <summary>
    /// Five modes are numbered 0 to 4. rsNoRounding is 0, so an unset field of this type equals
    /// rsNoRounding.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RoundingSysEnum
    {
        rsNoRounding = 0,
        rsRoundToTenHundredth = 1,
        rsRoundToOne = 2,
        rsRoundToTen = 3,
        rsRoundToFiveHundredth = 4,
    }
    /// <summary>
    /// Here the no-rounding member is 2, not 0, so an unset field equals rt_TruncatedAU. Converting
    /// between this enum and RoundingSysEnum by integer would therefore mismatch the members, and a
    /// mapping has to go by name.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RoundingTypeEnum
    {
        rt_TruncatedAU = 0,
        rt_CommercialValues = 1,
        rt_NoRounding = 2,
    }
    /// <summary>
    /// In the full record, InternalNumber and the three dates are get-only. Code and Description
    /// are the only members with setters, so they are what a caller can fill before passing the
    /// record to RouteStagesService.Add or Update.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RouteStage : System.IDisposable, IBaseSap
    {
        int InternalNumber
        {
            get;
        }
        string Code
        {
            get;
            set;
        }
        string Description
        {
            get;
            set;
        }
        System.DateTime CreationDate
        {
            get;
        }
        System.DateTime GenerationTime
        {
            get;
        }
        System.DateTime DateOfUpdate
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// Settability is the reverse of RouteStage: only InternalNumber has a setter. To address an
    /// existing stage, a caller sets InternalNumber and passes this object to Get or Delete.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RouteStageParams : System.IDisposable, IBaseSap
    {
        int InternalNumber
        {
            get;
            set;
        }
        string Code
        {
            get;
        }
        string Description
        {
            get;
        }
        System.DateTime CreationDate
        {
            get;
        }
        System.DateTime GenerationTime
        {
            get;
        }
        System.DateTime DateOfUpdate
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// GetList returns this collection. Count gives the number of entries and Item takes its index
    /// as object. GetEnumerator is non-generic, so a foreach yields object unless the loop variable
    /// is typed as RouteStageParams, which makes each element cast. The collection can write XML
    /// and give a schema, but it declares no FromXML methods.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RouteStageParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        System.Collections.IEnumerator GetEnumerator();
        RouteStageParams Item(object vtIndex);
        /// <summary>
        /// Takes no argument and returns the new entry. Any key on it is set afterwards through
        /// InternalNumber.
        /// </summary>
        RouteStageParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Typical edit sequence: get a Params with InternalNumber set, call Get to obtain the
    /// RouteStage, change Code or Description, then pass that same object to Update. Update and
    /// Delete return void, so there is no result value to inspect.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RouteStagesService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(RouteStagesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        /// <summary>
        /// Get comes before Add in this interface, unlike RetornoCodesService. Callers bind by
        /// name, so the order has no effect on them.
        /// </summary>
        RouteStage Get(RouteStageParams pIRouteStageParams);
        RouteStageParams Add(RouteStage pIRouteStage);
        void Update(RouteStage pIRouteStage);
        void Delete(RouteStageParams pIRouteStageParams);
        RouteStageParamsCollection GetList();
    }
    /// <summary>
    /// Selector for RouteStagesService.GetDataInterface, using the shared 0 record, 1 collection, 2
    /// params order.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RouteStagesServiceDataInterfaces
    {
        rstdiRouteStage = 0,
        rstdiRouteStageParamsCollection = 1,
        rstdiRouteStageParams = 2,
    }
    /// <summary>
    /// Input to RoutingDateCalculationService.Calculate. Every member has a setter: a resource and
    /// warehouse code, a from and an until date, a capacity sum, a first-date proportion, an
    /// allocation mode of type ResourceAllocationEnum, and a WORObjAbs and WORLine pair.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RoutingDateCalculationInput : System.IDisposable, IBaseSap
    {
        string ResourceCode
        {
            get;
            set;
        }
        string WarehouseCode
        {
            get;
            set;
        }
        System.DateTime CalculateFromDate
        {
            get;
            set;
        }
        System.DateTime CalculateUntilDate
        {
            get;
            set;
        }
        double CapacitySum
        {
            get;
            set;
        }
        double FirstDateProportion
        {
            get;
            set;
        }
        ResourceAllocationEnum ResourceAlloc
        {
            get;
            set;
        }
        int WORObjAbs
        {
            get;
            set;
        }
        int WORLine
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// Both members, ResultDate and Proportion, are get-only. A caller can read what Calculate
    /// returns but cannot change it through this interface.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RoutingDateCalculationOutput : System.IDisposable, IBaseSap
    {
        System.DateTime ResultDate
        {
            get;
        }
        double Proportion
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// This service declares no Add, Get, Update, Delete or list method. Calculate is its only
    /// operation: it takes an input object and returns an output object.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface RoutingDateCalculationService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(RoutingDateCalculationServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        RoutingDateCalculationOutput Calculate(RoutingDateCalculationInput pIRoutingDateCalculationInput);
    }
    /// <summary>
    /// Two-member selector: 0 gives the input object and 1 the output object. The object
    /// GetDataInterface returns is cast to match.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum RoutingDateCalculationServiceDataInterfaces
    {
        rdcsdiCalculationInput = 0,
        rdcsdiCalculationOutput = 1,
    }
    /// <summary>
    /// SBObob groups lookup and formatting helpers. Most members return a Recordset instead of a
    /// typed value, and that includes the three Format_ methods. Even a formatted date or money
    /// string is therefore read out of the returned Recordset.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SBObob : System.IDisposable, IBaseSap
    {
        Recordset GetBPList(BoCardTypes CardType);
        Recordset GetDueDate(string CardCode, System.DateTime refDate);
        Recordset GetSystemCurrency();
        Recordset GetLocalCurrency();
        Recordset GetCurrencyRate(string Currency, System.DateTime Date);
        Recordset GetIndexRate(string Index, System.DateTime Date);
        /// <summary>
        /// GetItemPrice takes a business-partner code, an item code, an amount and a date. Like its
        /// neighbours, it returns its answer inside a Recordset.
        /// </summary>
        Recordset GetItemPrice(string CardCode, string ItemCode, double amount, System.DateTime Date);
        Recordset GetItemList();
        Recordset GetUserList();
        Recordset GetWareHouseList();
        /// <summary>
        /// SetCurrencyRate, SetSystemPermission and PutEwaParameters are the void members. None of
        /// them returns a status value to check.
        /// </summary>
        void SetCurrencyRate(string Currency, System.DateTime Date, double Value, bool Update);
        Recordset GetContactEmployees(string CardCode);
        Recordset Format_DateToString(System.DateTime inDate);
        Recordset Format_StringToDate(string inStr);
        Recordset Format_MoneyToString(double inMoney, BoMoneyPrecisionTypes inPrecision);
        /// <summary>
        /// Takes an object type, a property name, a value and a BoQueryConditions value, and
        /// returns the matching keys in a Recordset.
        /// </summary>
        Recordset GetObjectKeyBySingleValue(BoObjectTypes ObjNum, string PropName, string Value, BoQueryConditions Condition);
        /// <summary>
        /// ConvertEnumValueToValidValue maps (enumName, int) to string, and
        /// ConvertValidValueToEnumValue maps (enumName, string) to int, so by signature the two run
        /// in opposite directions. Together with GetValidValueDescription, they are the only
        /// members returning neither a Recordset nor void.
        /// </summary>
        string ConvertEnumValueToValidValue(string enumName, int enumValue);
        int ConvertValidValueToEnumValue(string enumName, string ValidValue);
        string GetValidValueDescription(BoObjectTypes ObjNum, string ObjectName, string PropertyName, int enumValue);
        Recordset GetAccountSegmentsByCode(string AccountCode, bool AddSeperator);
        Recordset GetTableFieldList(string TableName);
        Recordset GetFieldValidValues(string TableName, string FieldName);
        Recordset GetObjectPermission(BoObjectTypes Object);
        Recordset GetTableList();
        Recordset GetSystemPermission(string UserName, string PermissionID);
        void SetSystemPermission(string UserName, string PermissionID, int Permission);
        /// <summary>
        /// Results come back through two out parameters, so the caller supplies two string
        /// variables. PutEwaParameters takes the same key and both values as plain inputs.
        /// </summary>
        void GetEwaParameters(string bstrKey, out string pbstrRsltEwaUserName, out string pbstrRsltEwaPassword);
        void PutEwaParameters(string bstrKey, string bstrEwaUserName, string bstrEwaPassword);
    }
    /// <summary>
    /// The member names match the four SEPA direct-debit sequence types: one-off, first, recurrent
    /// and final, numbered 0 to 3. An unset field equals sstOOFF.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SEPASequenceTypeEnum
    {
        sstOOFF = 0,
        sstFRST = 1,
        sstRCUR = 2,
        sstFNAL = 3,
    }
    /// <summary>
    /// SnbAbsEntry, NewCost, DebitCredit and BaseLine have setters. SystemNumber, LotNumber,
    /// ManufactureNumber and both dates are get-only. The row properties take no index, and
    /// SetCurrentLine is the only member taking a line number. Add takes no argument, and no Delete
    /// is declared.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SNBLines : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        int SnbAbsEntry
        {
            get;
            set;
        }
        double NewCost
        {
            get;
            set;
        }
        double DebitCredit
        {
            get;
            set;
        }
        int SystemNumber
        {
            get;
        }
        string LotNumber
        {
            get;
        }
        string ManufactureNumber
        {
            get;
        }
        System.DateTime AdmissionDate
        {
            get;
        }
        System.DateTime ExpirationDate
        {
            get;
        }
        int BaseLine
        {
            get;
            set;
        }
        void Add();
        void SetCurrentLine(int LineNum);
    }
    /// <summary>
    /// Numbering starts at 1, so 0 has no member and default(SOIExcisableTypeEnum) is an unnamed
    /// value. Code reading an unset field has to treat 0 as outside the four named cases.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SOIExcisableTypeEnum
    {
        se_Excisable = 1,
        se_Exemption = 2,
        se_PaidToOther = 3,
        se_NotExcisable = 4,
    }
    /// <summary>
    /// The values 0 to 5 are consecutive, so the check v &gt;= 0 &amp;&amp; v &lt;= 5 covers every
    /// named member.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SPEDContabilAccountPurposeCode
    {
        spedContasDeAtivo = 0,
        spedContasDePassivo = 1,
        spedPatrimonioLiquido = 2,
        spedContasDeResultado = 3,
        spedContasDeCompensacao = 4,
        spedOutras = 5,
    }
    /// <summary>
    /// Seventeen consecutive members run from 0 to 16. An unset field equals spedNA (0), and
    /// spedOutros (16) is the highest defined value.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SPEDContabilQualificationCodeEnum
    {
        spedNA = 0,
        spedDiretor = 1,
        spedConselheiroDeAdministracao = 2,
        spedAdministrador = 3,
        spedAdministradorDoGrupo = 4,
        spedAdministradorDeSociedadeFiliada = 5,
        spedAdministradorJudicialPessoaFisica = 6,
        spedAdministradorJudicialPessoaJuridicaProfissionalResponsavel = 7,
        spedAdministradorJudicialGestor = 8,
        spedGestorJudicial = 9,
        spedProcurador = 10,
        spedInventariante = 11,
        spedLiquidante = 12,
        spedInterventor = 13,
        spedEmpresario = 14,
        spedContador = 15,
        spedOutros = 16,
    }
    /// <summary>
    /// Code is get-only. Name, AdvancedDashBoard and CustomerAdvancedDashBoard have setters.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesAppSetting : System.IDisposable, IBaseSap
    {
        int Code
        {
            get;
        }
        string Name
        {
            get;
            set;
        }
        int AdvancedDashBoard
        {
            get;
            set;
        }
        int CustomerAdvancedDashBoard
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// Both Code and Name are settable here. In the other Params interfaces in this file, only the
    /// key property can be set.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesAppSettingParams : System.IDisposable, IBaseSap
    {
        int Code
        {
            get;
            set;
        }
        string Name
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// A SalesForecast is loaded with GetByKey, which returns bool, and written with Add, Update
    /// and Remove, which return int. It does not go through a service. The start and end dates,
    /// code, name and View are settable, while Numerator, UserFields, Browser and Lines are
    /// get-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesForecast : System.IDisposable, IBaseSap
    {
        System.DateTime ForecastStartDate
        {
            get;
            set;
        }
        System.DateTime ForecastEndDate
        {
            get;
            set;
        }
        string ForecastCode
        {
            get;
            set;
        }
        string ForecastName
        {
            get;
            set;
        }
        UserFields UserFields
        {
            get;
        }
        DataBrowser Browser
        {
            get;
        }
        SalesForecast_Lines Lines
        {
            get;
        }
        int Numerator
        {
            get;
        }
        ForecastViewTypeEnum View
        {
            get;
            set;
        }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lID);
        /// <summary>
        /// FileName is passed by ref, so the argument must be an assignable string variable, and
        /// the callee may leave a different value in it. SaveToFile takes its path by value, and
        /// GetAsXML returns the XML as a string.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }
    /// <summary>
    /// Rows of a SalesForecast. The row properties take no index, so SetCurrentLine is the only way
    /// to choose which row Quantity, ForecastedDay, ItemNo and Warehouse refer to, and Count gives
    /// the upper bound. This is the only line interface in the file that declares Delete.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesForecast_Lines : System.IDisposable, IBaseSap
    {
        double Quantity
        {
            get;
            set;
        }
        System.DateTime ForecastedDay
        {
            get;
            set;
        }
        string ItemNo
        {
            get;
            set;
        }
        UserFields UserFields
        {
            get;
        }
        int Count
        {
            get;
        }
        string Warehouse
        {
            get;
            set;
        }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }
    /// <summary>
    /// Opportunity header. It is loaded with GetByKey(OpprId) and written with Add, Update, Remove
    /// and Close, each returning int. Its child rows are reached through Lines, Competition,
    /// Partners, Interests and Reasons.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunities : System.IDisposable, IBaseSap
    {
        UserFields UserFields
        {
            get;
        }
        DataBrowser Browser
        {
            get;
        }
        int SequentialNo
        {
            get;
        }
        string CardCode
        {
            get;
            set;
        }
        int SalesPerson
        {
            get;
            set;
        }
        int ContactPerson
        {
            get;
            set;
        }
        int Source
        {
            get;
            set;
        }
        int InterestField1
        {
            get;
            set;
        }
        int InterestField2
        {
            get;
            set;
        }
        int InterestField3
        {
            get;
            set;
        }
        int InterestLevel
        {
            get;
            set;
        }
        System.DateTime StartDate
        {
            get;
            set;
        }
        System.DateTime PredictedClosingDate
        {
            get;
            set;
        }
        /// <summary>
        /// MaxLocalTotal, MaxSystemTotal, WeightedSumLC and WeightedSumSC are get-only on the
        /// header. SalesOpportunitiesLines.MaxLocalTotal has a setter, so a maximum can be written
        /// only at line level.
        /// </summary>
        double MaxLocalTotal
        {
            get;
        }
        double MaxSystemTotal
        {
            get;
        }
        double WeightedSumLC
        {
            get;
        }
        double WeightedSumSC
        {
            get;
        }
        double GrossProfit
        {
            get;
            set;
        }
        /// <summary>
        /// GrossProfitTotalLocal and TotalAmountLocal have setters. Their System counterparts,
        /// GrossProfitTotalSystem and TotalAmounSystem, are get-only.
        /// </summary>
        double GrossProfitTotalLocal
        {
            get;
            set;
        }
        double GrossProfitTotalSystem
        {
            get;
        }
        string Remarks
        {
            get;
            set;
        }
        BoSoOsStatus Status
        {
            get;
            set;
        }
        int ReasonForClosing
        {
            get;
            set;
        }
        double TotalAmountLocal
        {
            get;
            set;
        }
        double TotalAmounSystem
        {
            get;
        }
        /// <summary>
        /// ClosingGrossProfitLocal, ClosingGrossProfitSystem and ClosingPercentage are get-only,
        /// and so are both stage-number members below.
        /// </summary>
        double ClosingGrossProfitLocal
        {
            get;
        }
        double ClosingGrossProfitSystem
        {
            get;
        }
        double ClosingPercentage
        {
            get;
        }
        /// <summary>
        /// CurrentStageNo is a double, while CurrentStageNumber further down is an int. To compare
        /// with an int such as a line's StageKey without a floating-point conversion, use
        /// CurrentStageNumber.
        /// </summary>
        double CurrentStageNo
        {
            get;
        }
        SalesOpportunitiesLines Lines
        {
            get;
        }
        SalesOpportunitiesCompetition Competition
        {
            get;
        }
        SalesOpportunitiesPartners Partners
        {
            get;
        }
        string OpportunityName
        {
            get;
            set;
        }
        int Industry
        {
            get;
            set;
        }
        /// <summary>
        /// LinkedDocumentType, DocumentCheckbox and LinkedDocumentNumber are get-only on the
        /// header. On SalesOpportunitiesLines, DocumentType, DocumentNumber and DocumentCheckbox
        /// have setters, and DocumentCheckbox there is a BoYesNoEnum rather than a string.
        /// </summary>
        int LinkedDocumentType
        {
            get;
        }
        int DataOwnershipfield
        {
            get;
            set;
        }
        string StatusRemarks
        {
            get;
            set;
        }
        string ProjectCode
        {
            get;
            set;
        }
        string BPChanelName
        {
            get;
            set;
        }
        int UserSignature
        {
            get;
        }
        string CustomerName
        {
            get;
            set;
        }
        string DocumentCheckbox
        {
            get;
        }
        string LinkedDocumentNumber
        {
            get;
        }
        int Territory
        {
            get;
            set;
        }
        System.DateTime ClosingDate
        {
            get;
            set;
        }
        int BPChannelContact
        {
            get;
            set;
        }
        string BPChanelCode
        {
            get;
            set;
        }
        /// <summary>
        /// ClosingType has a setter, as do Status, ReasonForClosing and ClosingDate above. Close is
        /// declared as a separate method from Update.
        /// </summary>
        BoSoClosedInTypes ClosingType
        {
            get;
            set;
        }
        SalesOpportunitiesInterests Interests
        {
            get;
        }
        SalesOpportunitiesReasons Reasons
        {
            get;
        }
        int AttachmentEntry
        {
            get;
            set;
        }
        int CurrentStageNumber
        {
            get;
        }
        OpportunityTypeEnum OpportunityType
        {
            get;
            set;
        }
        System.DateTime UpdateDate
        {
            get;
        }
        System.DateTime UpdateTime
        {
            get;
        }
        /// <summary>
        /// SaveXML again takes FileName by ref. GetByKey takes OpprId and returns bool, while the
        /// write methods return int.
        /// </summary>
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int OpprId);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }
    /// <summary>
    /// Competitor rows. RowNo and SequenceNo are get-only, and Competition, Details and WonOrLost
    /// have setters. WonOrLost is a string, not an enum. Only SetCurrentLine and Add are declared
    /// as methods.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitiesCompetition : System.IDisposable, IBaseSap
    {
        UserFields UserFields
        {
            get;
        }
        int Count
        {
            get;
        }
        int RowNo
        {
            get;
        }
        int Competition
        {
            get;
            set;
        }
        string Details
        {
            get;
            set;
        }
        int SequenceNo
        {
            get;
        }
        string WonOrLost
        {
            get;
            set;
        }
        void SetCurrentLine(int LineNum);
        void Add();
    }
    /// <summary>
    /// Interest rows. InterestId and PrimaryInterest have setters, the latter as a BoYesNoEnum, and
    /// RowNo and SequenceNo are get-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitiesInterests : System.IDisposable, IBaseSap
    {
        int RowNo
        {
            get;
        }
        int SequenceNo
        {
            get;
        }
        BoYesNoEnum PrimaryInterest
        {
            get;
            set;
        }
        int InterestId
        {
            get;
            set;
        }
        UserFields UserFields
        {
            get;
        }
        int Count
        {
            get;
        }
        void SetCurrentLine(int LineNum);
        void Add();
    }
    /// <summary>
    /// Stage rows. SalesPerson, the two dates, StageKey, PercentageRate, MaxLocalTotal, Remarks,
    /// the document fields, ContactPerson, the channel fields and DataOwnershipfield have setters.
    /// LineNum, MaxSystemTotal, Contact, Status, both weighted amounts and SequenceNo are get-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitiesLines : System.IDisposable, IBaseSap
    {
        UserFields UserFields
        {
            get;
        }
        int Count
        {
            get;
        }
        int LineNum
        {
            get;
        }
        int SalesPerson
        {
            get;
            set;
        }
        System.DateTime StartDate
        {
            get;
            set;
        }
        System.DateTime ClosingDate
        {
            get;
            set;
        }
        int StageKey
        {
            get;
            set;
        }
        double PercentageRate
        {
            get;
            set;
        }
        double MaxLocalTotal
        {
            get;
            set;
        }
        double MaxSystemTotal
        {
            get;
        }
        string Remarks
        {
            get;
            set;
        }
        BoYesNoEnum Contact
        {
            get;
        }
        BoSoStatus Status
        {
            get;
        }
        double WeightedAmountLocal
        {
            get;
        }
        double WeightedAmountSystem
        {
            get;
        }
        int DocumentNumber
        {
            get;
            set;
        }
        BoAPARDocumentTypes DocumentType
        {
            get;
            set;
        }
        BoYesNoEnum DocumentCheckbox
        {
            get;
            set;
        }
        int ContactPerson
        {
            get;
            set;
        }
        string BPChanelName
        {
            get;
            set;
        }
        string BPChanelCode
        {
            get;
            set;
        }
        int SequenceNo
        {
            get;
        }
        int DataOwnershipfield
        {
            get;
            set;
        }
        int BPChannelContact
        {
            get;
            set;
        }
        void SetCurrentLine(int LineNum);
        void Add();
    }
    /// <summary>
    /// Partner rows. Partners, Details and RelationshipCode have setters, and RowNo and SequenceNo
    /// are get-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitiesPartners : System.IDisposable, IBaseSap
    {
        UserFields UserFields
        {
            get;
        }
        int Count
        {
            get;
        }
        int RowNo
        {
            get;
        }
        int Partners
        {
            get;
            set;
        }
        string Details
        {
            get;
            set;
        }
        int RelationshipCode
        {
            get;
            set;
        }
        int SequenceNo
        {
            get;
        }
        void SetCurrentLine(int LineNum);
        void Add();
    }
    /// <summary>
    /// Reason rows. Reason is the only property with a setter, and the row is chosen with
    /// SetCurrentLine.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitiesReasons : System.IDisposable, IBaseSap
    {
        int RowNo
        {
            get;
        }
        int SequenceNo
        {
            get;
        }
        int Reason
        {
            get;
            set;
        }
        UserFields UserFields
        {
            get;
        }
        int Count
        {
            get;
        }
        void SetCurrentLine(int LineNum);
        void Add();
    }
    /// <summary>
    /// SequenceNo is get-only, while Name, ThreatLevel and Details have setters. The Params
    /// interface reverses this, so there only SequenceNo can be set.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityCompetitorSetup : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
        }
        string Name
        {
            get;
            set;
        }
        ThreatLevelEnum ThreatLevel
        {
            get;
            set;
        }
        string Details
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// A key carrier: a caller sets SequenceNo and passes this object to Get or Delete. Name and
    /// ThreatLevel are get-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityCompetitorSetupParams : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
            set;
        }
        string Name
        {
            get;
        }
        ThreatLevelEnum ThreatLevel
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// Same shape as the route-stage collection: Count, a non-generic enumerator, Item taking an
    /// object index, and an argument-free Add.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityCompetitorSetupParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunityCompetitorSetupParams Item(object vtIndex);
        SalesOpportunityCompetitorSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// The methods carry the full entity name, such as AddSalesOpportunityCompetitorSetup, instead
    /// of the bare Add and Get used by RetornoCodesService and RouteStagesService. The Params-in,
    /// record-out pattern is unchanged.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityCompetitorsSetupService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(SalesOpportunityCompetitorsSetupServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunityCompetitorSetupParams AddSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetup pISalesOpportunityCompetitorSetup);
        void UpdateSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetup pISalesOpportunityCompetitorSetup);
        void DeleteSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetupParams pISalesOpportunityCompetitorSetupParams);
        /// <summary>
        /// Returns the full record for the SequenceNo set on the Params, which is the object to
        /// edit before calling UpdateSalesOpportunityCompetitorSetup.
        /// </summary>
        SalesOpportunityCompetitorSetup GetSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetupParams pISalesOpportunityCompetitorSetupParams);
        SalesOpportunityCompetitorSetupParamsCollection GetSalesOpportunityCompetitorSetupList();
    }
    /// <summary>
    /// Selector using the shared 0 record, 1 collection, 2 params order.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SalesOpportunityCompetitorsSetupServiceDataInterfaces
    {
        socssSalesOpportunityCompetitorSetup = 0,
        socssSalesOpportunityCompetitorSetupParamsCollection = 1,
        socssSalesOpportunityCompetitorSetupParams = 2,
    }
    /// <summary>
    /// Description and Sort have setters, and SequenceNo is get-only. The reason and source setups
    /// below declare the same three properties.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityInterestSetup : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        int Sort
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// Only SequenceNo can be set. Description is read-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityInterestSetupParams : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
            set;
        }
        string Description
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityInterestSetupParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunityInterestSetupParams Item(object vtIndex);
        SalesOpportunityInterestSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Same method pattern as the competitor setup service, applied to interest setups.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityInterestsSetupService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunityInterestSetupParams AddSalesOpportunityInterestSetup(SalesOpportunityInterestSetup pISalesOpportunityInterestSetup);
        void UpdateSalesOpportunityInterestSetup(SalesOpportunityInterestSetup pISalesOpportunityInterestSetup);
        void DeleteSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams pISalesOpportunityInterestSetupParams);
        SalesOpportunityInterestSetup GetSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams pISalesOpportunityInterestSetupParams);
        SalesOpportunityInterestSetupParamsCollection GetSalesOpportunityInterestSetupList();
    }
    /// <summary>
    /// Selector with members 0 to 2 in the shared order.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SalesOpportunityInterestsSetupServiceDataInterfaces
    {
        soissSalesOpportunityInterestSetup = 0,
        soissSalesOpportunityInterestSetupParamsCollection = 1,
        soissSalesOpportunityInterestSetupParams = 2,
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityReasonSetup : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        int Sort
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// A key carrier with only SequenceNo settable.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityReasonSetupParams : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
            set;
        }
        string Description
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityReasonSetupParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunityReasonSetupParams Item(object vtIndex);
        SalesOpportunityReasonSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Same pattern as the other setup services, applied to reason setups.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunityReasonsSetupService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(SalesOpportunityReasonsSetupServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunityReasonSetupParams AddSalesOpportunityReasonSetup(SalesOpportunityReasonSetup pISalesOpportunityReasonSetup);
        void UpdateSalesOpportunityReasonSetup(SalesOpportunityReasonSetup pISalesOpportunityReasonSetup);
        void DeleteSalesOpportunityReasonSetup(SalesOpportunityReasonSetupParams pISalesOpportunityReasonSetupParams);
        SalesOpportunityReasonSetup GetSalesOpportunityReasonSetup(SalesOpportunityReasonSetupParams pISalesOpportunityReasonSetupParams);
        SalesOpportunityReasonSetupParamsCollection GetSalesOpportunityReasonSetupList();
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SalesOpportunityReasonsSetupServiceDataInterfaces
    {
        sorssSalesOpportunityReasonSetup = 0,
        sorssSalesOpportunityReasonSetupParamsCollection = 1,
        sorssSalesOpportunityReasonSetupParams = 2,
    }
    /// <summary>
    /// Source setup with Description and Sort settable and SequenceNo get-only.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitySourceSetup : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
        int Sort
        {
            get;
            set;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitySourceSetupParams : System.IDisposable, IBaseSap
    {
        int SequenceNo
        {
            get;
            set;
        }
        string Description
        {
            get;
        }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitySourceSetupParamsCollection : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunitySourceSetupParams Item(object vtIndex);
        SalesOpportunitySourceSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Same pattern as the other setup services, applied to source setups. Its selector enum
    /// follows below.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesOpportunitySourcesSetupService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(SalesOpportunitySourcesSetupServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunitySourceSetupParams AddSalesOpportunitySourceSetup(SalesOpportunitySourceSetup pISalesOpportunitySourceSetup);
        void UpdateSalesOpportunitySourceSetup(SalesOpportunitySourceSetup pISalesOpportunitySourceSetup);
        void DeleteSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams pISalesOpportunitySourceSetupParams);
        SalesOpportunitySourceSetup GetSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams pISalesOpportunitySourceSetupParams);
        SalesOpportunitySourceSetupParamsCollection GetSalesOpportunitySourceSetupList();
    }
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    public enum SalesOpportunitySourcesSetupServiceDataInterfaces
    {
        sosssSalesOpportunitySourceSetup = 0,
        sosssSalesOpportunitySourceSetupParamsCollection = 1,
        sosssSalesOpportunitySourceSetupParams = 2,
    }
    /// <summary>
    /// Loaded with GetByKey(lSlpCode). SalesEmployeeCode, Locked and EmployeeID are get-only, so
    /// the employee code cannot be assigned through this interface. Active, the name, the remarks
    /// and the commission fields have setters.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesPersons : System.IDisposable, IBaseSap
    {
        DataBrowser Browser
        {
            get;
        }
        UserFields UserFields
        {
            get;
        }
        int SalesEmployeeCode
        {
            get;
        }
        string SalesEmployeeName
        {
            get;
            set;
        }
        string Remarks
        {
            get;
            set;
        }
        double CommissionForSalesEmployee
        {
            get;
            set;
        }
        int CommissionGroup
        {
            get;
            set;
        }
        BoYesNoEnum Locked
        {
            get;
        }
        int EmployeeID
        {
            get;
        }
        BoYesNoEnum Active
        {
            get;
            set;
        }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lSlpCode);
        int Add();
        int Update();
        int Remove();
    }
    /// <summary>
    /// SalesStages declares GetByKey(lNum), Add and Update, but no Remove, unlike SalesPersons,
    /// SalesForecast and SalesOpportunities. SequenceNo is get-only while Stageno has a setter, so
    /// the two are separate values. ClosingPercentage is a settable double.
    /// </summary>
    [global::PostSharp.Patterns.Diagnostics.LogAttribute(AttributeExclude=true)]
    [SAP()]
    public interface SalesStages : System.IDisposable, IBaseSap
    {
        DataBrowser Browser
        {
            get;
        }
        UserFields UserFields
        {
            get;
        }
        int SequenceNo
        {
            get;
        }
        string Name
        {
            get;
            set;
        }
        int Stageno
        {
            get;
            set;
        }
        double ClosingPercentage
        {
            get;
            set;
        }
        BoYesNoEnum Cancelled
        {
            get;
            set;
        }
        BoYesNoEnum IsSales
        {
            get;
            set;
        }
        BoYesNoEnum IsPurchasing
        {
            get;
            set;
        }
        /// <summary>
        /// SaveXML takes its path by ref like the other document-style objects, and SaveToFile
        /// takes it by value.
        /// </summary>
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lNum);
        int Add();
        int Update();
    }
}
