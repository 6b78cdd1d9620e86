/*
 * Wraps one SAPbobsCOM.MaterialRevaluation_lines COM object behind the
 * CylaLia.BaseLayer.DI.MaterialRevaluation_lines interface. Scalar properties read and write
 * straight through to the COM object, and several have only a getter. The three child collections
 * are wrapped on first access through Wrapper.GetWrapper, cached in fields and registered in the
 * inherited disposables list. Add and SetCurrentLine call the COM method first and then pass the
 * object and the method name to the inherited Execute. DisposeImp releases the COM object and
 * clears the reference, so the instance must not be used after disposal.
 */
namespace CylaLia.SAP
{
/// <summary>
/// WrapperType names the same SAPbobsCOM type that the constructor accepts and OriginalSapObject
/// exposes.
/// </summary>
[global::CylaLia.SAP.Wrapper.WrapsAttribute(WrapperType = typeof(global::SAPbobsCOM.MaterialRevaluation_lines))]
internal class MaterialRevaluation_linesSap : global::CylaLia.SAP.BaseCom.BaseCOMBridge, global::CylaLia.BaseLayer.DI.MaterialRevaluation_lines, global::System.IDisposable, global::CylaLia.BaseLayer.IBaseSap
{

    /// <summary>
    /// Single backing field shared by OriginalSapObject, GetOriginalSapObject and
    /// SetOriginalSapObject; every property dereferences it, so it must be non-null while the
    /// wrapper is in use.
    /// </summary>
    private global::SAPbobsCOM.MaterialRevaluation_lines materialrevaluation_lines;

    /// <summary>
    /// Only stored and returned; nothing in this class passes the token to the COM object.
    /// </summary>
    private global::System.String token;

    /// <summary>
    /// These three fields stay null until the matching property is first read, and are then reused
    /// for every later read.
    /// </summary>
    private global::CylaLia.BaseLayer.DI.UserFields userfields;

    private global::CylaLia.BaseLayer.DI.FIFOLayers fifolayers;

    private global::CylaLia.BaseLayer.DI.SNBLines snblines;

    public global::SAPbobsCOM.MaterialRevaluation_lines OriginalSapObject
    {
        get
        {
            return materialrevaluation_lines;
        }
        private set
        {
            materialrevaluation_lines = value;
        }
    }

    /// <summary>
    /// The argument is not checked; a null only shows up later, as a NullReferenceException on the
    /// first property access.
    /// </summary>
    public MaterialRevaluation_linesSap(global::SAPbobsCOM.MaterialRevaluation_lines __materialrevaluation_lines)
    {
        materialrevaluation_lines = __materialrevaluation_lines;
    }

    public global::System.String Token
    {
        get
        {
            return token;
        }
        set
        {
            token = value;
        }
    }

    public global::System.Int32 LineNum
    {
        get
        {
            return materialrevaluation_lines.LineNum;
        }
    }

    public global::System.String ItemCode
    {
        get
        {
            return materialrevaluation_lines.ItemCode;
        }
        set
        {
            materialrevaluation_lines.ItemCode = value;
        }
    }

    public global::System.String ItemDescription
    {
        get
        {
            return materialrevaluation_lines.ItemDescription;
        }
    }

    public global::System.Double Quantity
    {
        get
        {
            return materialrevaluation_lines.Quantity;
        }
        set
        {
            materialrevaluation_lines.Quantity = value;
        }
    }

    public global::System.Double Price
    {
        get
        {
            return materialrevaluation_lines.Price;
        }
        set
        {
            materialrevaluation_lines.Price = value;
        }
    }

    public global::System.String WarehouseCode
    {
        get
        {
            return materialrevaluation_lines.WarehouseCode;
        }
        set
        {
            materialrevaluation_lines.WarehouseCode = value;
        }
    }

    /// <summary>
    /// Read-only and taken from the COM object on each call, so it is not cached here.
    /// </summary>
    public global::System.Int32 Count
    {
        get
        {
            return materialrevaluation_lines.Count;
        }
    }

    public global::CylaLia.BaseLayer.DI.UserFields UserFields
    {
        get
        {
            // For example, the first read creates the wrapper and adds one descriptor; a second
            // read returns that same instance and adds nothing, so disposables never holds
            // duplicates for this child.
            if (userfields == null)
            {
                this.userfields = global::CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.UserFields>(materialrevaluation_lines.UserFields, this);
                // The descriptor keeps the wrapper, a lambda that reads
                // materialrevaluation_lines.UserFields again each time it runs rather than a
                // captured object, and the property name; FIFOLayers and SNBLines follow the same
                // pattern.
                disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = userfields, GetOriginSAPValueMethod = () => materialrevaluation_lines.UserFields, NameProperty = "UserFields" });
            }
            return userfields;
        }
    }

    public global::System.Double ActualPrice
    {
        get
        {
            return materialrevaluation_lines.ActualPrice;
        }
    }

    public global::System.Double OnHand
    {
        get
        {
            return materialrevaluation_lines.OnHand;
        }
    }

    public global::System.Double DebitCredit
    {
        get
        {
            return materialrevaluation_lines.DebitCredit;
        }
        set
        {
            materialrevaluation_lines.DebitCredit = value;
        }
    }

    public global::System.Int32 DocEntry
    {
        get
        {
            return materialrevaluation_lines.DocEntry;
        }
    }

    public global::System.String RevaluationDecrementAccount
    {
        get
        {
            return materialrevaluation_lines.RevaluationDecrementAccount;
        }
        set
        {
            materialrevaluation_lines.RevaluationDecrementAccount = value;
        }
    }

    public global::System.String RevaluationIncrementAccount
    {
        get
        {
            return materialrevaluation_lines.RevaluationIncrementAccount;
        }
        set
        {
            materialrevaluation_lines.RevaluationIncrementAccount = value;
        }
    }

    public global::System.Double RevalAmountToStock
    {
        get
        {
            return materialrevaluation_lines.RevalAmountToStock;
        }
    }

    public global::CylaLia.BaseLayer.DI.FIFOLayers FIFOLayers
    {
        get
        {
            if (fifolayers == null)
            {
                // The wrapper receives this instance as its second argument, exactly as UserFields
                // and SNBLines do.
                this.fifolayers = global::CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.FIFOLayers>(materialrevaluation_lines.FIFOLayers, this);
                disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = fifolayers, GetOriginSAPValueMethod = () => materialrevaluation_lines.FIFOLayers, NameProperty = "FIFOLayers" });
            }
            return fifolayers;
        }
    }

    public global::System.String Project
    {
        get
        {
            return materialrevaluation_lines.Project;
        }
        set
        {
            materialrevaluation_lines.Project = value;
        }
    }

    public global::System.String DistributionRule
    {
        get
        {
            return materialrevaluation_lines.DistributionRule;
        }
        set
        {
            materialrevaluation_lines.DistributionRule = value;
        }
    }

    public global::System.String DistributionRule2
    {
        get
        {
            return materialrevaluation_lines.DistributionRule2;
        }
        set
        {
            materialrevaluation_lines.DistributionRule2 = value;
        }
    }

    public global::System.String DistributionRule3
    {
        get
        {
            return materialrevaluation_lines.DistributionRule3;
        }
        set
        {
            materialrevaluation_lines.DistributionRule3 = value;
        }
    }

    public global::System.String DistributionRule4
    {
        get
        {
            return materialrevaluation_lines.DistributionRule4;
        }
        set
        {
            materialrevaluation_lines.DistributionRule4 = value;
        }
    }

    public global::System.String DistributionRule5
    {
        get
        {
            return materialrevaluation_lines.DistributionRule5;
        }
        set
        {
            materialrevaluation_lines.DistributionRule5 = value;
        }
    }

    public global::CylaLia.BaseLayer.DI.SNBLines SNBLines
    {
        get
        {
            if (snblines == null)
            {
                this.snblines = global::CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.SNBLines>(materialrevaluation_lines.SNBLines, this);
                disposables.Add(new global::CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = snblines, GetOriginSAPValueMethod = () => materialrevaluation_lines.SNBLines, NameProperty = "SNBLines" });
            }
            return snblines;
        }
    }

    /// <summary>
    /// The COM call runs first, so if it throws, Execute is never reached for "Add".
    /// </summary>
    public void Add()
    {
        materialrevaluation_lines.Add();
        Execute(this.OriginalSapObject, "Add");
    }

    /// <summary>
    /// The parameter shadows the LineNum property, so inside this method LineNum always means the
    /// argument.
    /// </summary>
    public void SetCurrentLine(global::System.Int32 LineNum)
    {
        materialrevaluation_lines.SetCurrentLine(LineNum);
        Execute(this.OriginalSapObject, "SetCurrentLine");
    }

    public override void DisposeImp()
    {
        // Only this object is released here; the cached UserFields, FIFOLayers and SNBLines
        // wrappers are left untouched.
        global::CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
        // From here on, every pass-through property throws a NullReferenceException, and
        // GetOriginalSapObject returns null.
        this.OriginalSapObject = null;
    }

    public override global::System.Object GetOriginalSapObject()
    {
        return materialrevaluation_lines;
    }

    /// <summary>
    /// The direct cast throws InvalidCastException for any other type, while a null passes through;
    /// neither the cached child wrappers nor the token are reset.
    /// </summary>
    public override void SetOriginalSapObject(global::System.Object newObject)
    {
        materialrevaluation_lines = ((global::SAPbobsCOM.MaterialRevaluation_lines)newObject);
    }
}
}
