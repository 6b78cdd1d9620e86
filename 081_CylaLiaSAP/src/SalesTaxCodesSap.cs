/*
 * Adapts an SAPbobsCOM SalesTaxCodes COM object to the CylaLia.BaseLayer.DI.SalesTaxCodes
 * interface, so callers work only with base-layer types. Scalar properties read and write the
 * wrapped object directly, and yes/no properties are converted between the two BoYesNoEnum types
 * in each direction through Wrapper.ConvertEnum. Child objects (Lines, Browser, UserFields) are
 * wrapped on first access and registered in the inherited disposables list. Add, Update and
 * GetByKey run directly when Token is already in a transaction and otherwise go through
 * TransactionManager.SingleExecutionWithoutTransaction. Every operation except GetAsXML passes the
 * SAP object and the method name to Execute after the COM call.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP {

/// <summary>
/// The attribute names SAPbobsCOM.SalesTaxCodes as the COM type this class wraps.
/// </summary>
[Wraps(WrapperType = typeof(SAPbobsCOM.SalesTaxCodes))]
internal class SalesTaxCodesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.SalesTaxCodes, CylaLia.BaseLayer.IBaseSap
{
    /// <summary>
    /// Every property and operation below goes through this field; DisposeImp sets it to null,
    /// after which any member that dereferences it throws NullReferenceException.
    /// </summary>
    private SAPbobsCOM.SalesTaxCodes salestaxcodes;
    public SAPbobsCOM.SalesTaxCodes OriginalSapObject
    {
        get
        {
            return salestaxcodes;
        }
        private set
        {
            salestaxcodes = value;
        }
    }

    /// <summary>
    /// The object is stored as given with no null check, so a null argument only fails on the first
    /// member access.
    /// </summary>
    public SalesTaxCodesSap(SAPbobsCOM.SalesTaxCodes __salestaxcodes)
    {
        salestaxcodes = __salestaxcodes;
    }

    /// <summary>
    /// Token is the context handed to TransactionManager by Add, Update and GetByKey; the
    /// constructor leaves it null.
    /// </summary>
    private string token;
    public string Token {get{return token;}set{token=value;}}

    public CylaLia.BaseLayer.DI.BoYesNoEnum ValidForAR
    {
        get
        {
            // The getter maps the SAP enum to the base-layer enum, and the setter maps it back.
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxcodes.ValidForAR);
        }
        set
        {
            salestaxcodes.ValidForAR = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }

    public CylaLia.BaseLayer.DI.BoYesNoEnum ValidForAP
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxcodes.ValidForAP);
        }
        set
        {
            salestaxcodes.ValidForAP = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }

    /// <summary>
    /// UserSignature and Rate expose only getters, so this wrapper cannot change them.
    /// </summary>
    public int UserSignature
    {
        get
        {
            return salestaxcodes.UserSignature ;
        }
    }

    public double Rate
    {
        get
        {
            return salestaxcodes.Rate ;
        }
    }

    public string Name
    {
        get
        {
            return salestaxcodes.Name;
        }
        set
        {
            salestaxcodes.Name = value;
        }
    }

    public CylaLia.BaseLayer.DI.BoYesNoEnum Freight
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxcodes.Freight);
        }
        set
        {
            salestaxcodes.Freight = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }

    public string Code
    {
        get
        {
            return salestaxcodes.Code;
        }
        set
        {
            salestaxcodes.Code = value;
        }
    }

    private CylaLia.BaseLayer.DI.SalesTaxCodes_Lines lines;
    public CylaLia.BaseLayer.DI.SalesTaxCodes_Lines Lines
    {
        get
        {
            // The wrapper is built once per instance and then reused, so only one dispose
            // descriptor is ever added for Lines.
            if (lines == null)
            {
                lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesTaxCodes_Lines>(salestaxcodes.Lines, this);
                // The descriptor keeps the wrapper, the property name, and a delegate that
                // re-reads Lines from the current salestaxcodes field, so it follows a replacement
                // made by SetOriginalSapObject.
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = lines, GetOriginSAPValueMethod = () => salestaxcodes.Lines, NameProperty = "Lines" });
            }
            return lines;
        }
    }

    private CylaLia.BaseLayer.DI.DataBrowser browser;
    public CylaLia.BaseLayer.DI.DataBrowser Browser
    {
        get
        {
            if (browser == null)
            {
                // Same lazy pattern as Lines, applied to the Browser child.
                browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(salestaxcodes.Browser, this);
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = browser, GetOriginSAPValueMethod = () => salestaxcodes.Browser, NameProperty = "Browser" });
            }
            return browser;
        }
    }

    private CylaLia.BaseLayer.DI.UserFields userfields;
    public CylaLia.BaseLayer.DI.UserFields UserFields
    {
        get
        {
            if (userfields == null)
            {
                // Same lazy pattern again, applied to the UserFields child.
                userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(salestaxcodes.UserFields, this);
                disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => salestaxcodes.UserFields, NameProperty = "UserFields" });
            }
            return userfields;
        }
    }

    public CylaLia.BaseLayer.DI.BoYesNoEnum IsItemLevel
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxcodes.IsItemLevel);
        }
        set
        {
            salestaxcodes.IsItemLevel = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }

    public CylaLia.BaseLayer.DI.BoYesNoEnum Inactive
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxcodes.Inactive);
        }
        set
        {
            salestaxcodes.Inactive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }

    public CylaLia.BaseLayer.DI.BoYesNoEnum FADebit
    {
        get
        {
            return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(salestaxcodes.FADebit);
        }
        set
        {
            salestaxcodes.FADebit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
        }
    }

    public int TypeFormulaCombId
    {
        get
        {
            return salestaxcodes.TypeFormulaCombId ;
        }
        set
        {
            salestaxcodes.TypeFormulaCombId = value;
        }
    }

    public string CFOPIn
    {
        get
        {
            return salestaxcodes.CFOPIn;
        }
        set
        {
            salestaxcodes.CFOPIn = value;
        }
    }

    public string CFOPOut
    {
        get
        {
            return salestaxcodes.CFOPOut;
        }
        set
        {
            salestaxcodes.CFOPOut = value;
        }
    }


    /// <summary>
    /// The COM Add runs first, then Execute is called; the SAP integer result is returned unchanged
    /// (the SAP DI API uses 0 for success).
    /// </summary>
    private int AddInternal()
    {
        var __result = salestaxcodes.Add() ;
        Execute(OriginalSapObject, "Add");
        return __result;
    }
    public int Add()
    {
        // Inside an existing transaction for this Token the call runs directly, with no extra
        // wrapping.
        if (TransactionManager.InTransaction(Token))
        {
            return AddInternal();
        }
        else
        {
            // Outside a transaction the same work is handed to the manager as a single execution
            // tied to the Token.
            return TransactionManager.SingleExecutionWithoutTransaction(() => AddInternal() , Token);
        }
    }

    /// <summary>
    /// Both branches do the same thing: call the COM GetByKey and then Execute. Only the
    /// transaction handling differs.
    /// </summary>
    public bool GetByKey(string Key)
    {
        if (TransactionManager.InTransaction(Token))
        {
            bool __result = salestaxcodes.GetByKey(Key) ;
            Execute(OriginalSapObject, "GetByKey");
            return __result;
        }
        else
        {
            return TransactionManager.SingleExecutionWithoutTransaction(() =>
            {
                bool __result = salestaxcodes.GetByKey(Key) ;
                Execute(OriginalSapObject, "GetByKey");
                return __result;
            }, Token);
        }
    }

    /// <summary>
    /// FileName is passed by reference straight to the COM call, so any value it writes back
    /// reaches the caller; no transaction check is made here.
    /// </summary>
    public void SaveXML(ref string FileName)
    {
        salestaxcodes.SaveXML(ref FileName);
        Execute(OriginalSapObject, "SaveXML");
    }

    private int UpdateInternal()
    {
        var __result = salestaxcodes.Update() ;
        Execute(OriginalSapObject, "Update");
        return __result;
    }
    public int Update()
    {
        if (TransactionManager.InTransaction(Token))
        {
            return UpdateInternal();
        }
        else
        {
            return TransactionManager.SingleExecutionWithoutTransaction(() => UpdateInternal() , Token);
        }
    }

    /// <summary>
    /// Unlike the other operations, this returns the COM XML without calling Execute.
    /// </summary>
    public string GetAsXML()
    {
        string __result = salestaxcodes.GetAsXML() ;
        return __result;
    }

    public void SaveToFile(string FileName)
    {
        salestaxcodes.SaveToFile(FileName);
        Execute(OriginalSapObject, "SaveToFile");
    }

    /// <summary>
    /// The COM object is released and then cleared through the private setter; the cached child
    /// wrapper fields are not reset here.
    /// </summary>
    public override void DisposeImp()
    {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
        return salestaxcodes;
    }
    /// <summary>
    /// The cast throws InvalidCastException for any other type, and a null argument leaves the
    /// wrapper without a SAP object.
    /// </summary>
    public override void SetOriginalSapObject(object newObject)
    {
        salestaxcodes = (SAPbobsCOM.SalesTaxCodes)newObject;
    }
}
}
