/*
 * Wraps an SAPbobsCOM.ActivityTypes COM object behind the ActivityTypes interface and forwards
 * each property and method to it. Add, Update and GetByKey pick their execution path from
 * TransactionManager using Token, then pass the COM object and the method name to Execute.
 * UserFields and Browser are wrapped on first read and registered in disposables. DisposeImp
 * releases the COM object, after which the wrapper cannot be used.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
  [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ActivityTypes))]
  class ActivityTypesSap : BaseCOMBridge, ActivityTypes
  {
    /// <summary>
    /// Every member reads or writes through this reference, so it must be set by the constructor or
    /// SetOriginalSapObject before any call.
    /// </summary>
    private SAPbobsCOM.ActivityTypes _activityTypes;
    /// <summary>
    /// Handed to TransactionManager by Add, Update and GetByKey to decide whether a transaction is
    /// already open and to scope the call.
    /// </summary>
    private string activityTypesToken;

    public SAPbobsCOM.ActivityTypes OriginalSapObject 
    {
      get 
      {
        return this._activityTypes;
      }
      private set 
      {
        this._activityTypes = value;
      }
    }

    public ActivityTypesSap(SAPbobsCOM.ActivityTypes __activitytypes)
    {
      this._activityTypes = __activitytypes;
    }

    public string Token
    {
      get
      {
        return activityTypesToken;
      }
      set
      {
        activityTypesToken = value;
      }
    }

    public int Code
    {
      get 
      {
        return this._activityTypes.Code;
      }
    }

    public string Name
    {
      get 
      {
        return this._activityTypes.Name;
      }
      set 
      {
        this._activityTypes.Name = value;
      }
    }

    /// <summary>
    /// Cached so that repeated reads return one wrapper and add only one disposal entry.
    /// </summary>
    UserFields usrFields;
    public UserFields UserFields 
    {
      get
      { 
        if(usrFields == null)
        {
           usrFields = Wrapper.Wrapper.GetWrapper< SAPbobsCOM.UserFields>(this._activityTypes.UserFields, this);
           
            // The descriptor holds a delegate that reads UserFields from the COM object each time,
            // not the wrapper captured here.
            disposables.Add(new DisposeDecriptor
            {
               BaseObject = usrFields,
               GetOriginSAPValueMethod = () => this._activityTypes.UserFields,
               NameProperty = "UserFields"
            });
        }
        return usrFields;
      }
    }

    DataBrowser dataBrowserSap;
    public DataBrowser Browser 
    {
      get
      { 
        if(dataBrowserSap == null) 
        {
           dataBrowserSap = Wrapper.Wrapper.GetWrapper< SAPbobsCOM.DataBrowser>(this._activityTypes.Browser, this);
           
            disposables.Add(new DisposeDecriptor
            {
               BaseObject = dataBrowserSap,
               GetOriginSAPValueMethod = () => this._activityTypes.Browser,
               NameProperty = "Browser"
            });
        }
        return dataBrowserSap;
      }
    }

    /// <summary>
    /// Converts between the interface enum and the COM enum in both directions.
    /// </summary>
    public BoYesNoEnum Active 
    {
      get 
      {
        return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(this._activityTypes.Active);
      }
      set 
      {
        this._activityTypes.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
      }
    }

    public int Add()
    {
      int result;
      // Inside an open transaction the COM call runs directly so it joins that transaction;
      // otherwise it runs through SingleExecutionWithoutTransaction with the same token.
      if (TransactionManager.InTransaction(this.Token))
      {
        result = this._activityTypes.Add();
        // Execute runs whatever code Add returned, and that code is passed back unchanged rather
        // than checked here.
        this.Execute(this.OriginalSapObject, "Add");
        return result;
      }
      result = TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
      {
        int internalRes = this._activityTypes.Add();
        this.Execute(this.OriginalSapObject, "Add");
        return internalRes;
      }, this.Token);
      return result;
    }
    public int Update()
    {
      int result;
      if (TransactionManager.InTransaction(this.Token))
      {
        result = this._activityTypes.Update();
        this.Execute(this.OriginalSapObject, "Update");
        return result;
      }
      result = TransactionManager.SingleExecutionWithoutTransaction<int>(() =>
      {
        int internalRes = this._activityTypes.Update();
        this.Execute(this.OriginalSapObject, "Update");
        return internalRes;
      }, this.Token);
      return result;      
    }
    public bool GetByKey(int lID)
    {
      bool result;
			int _lID = lID;
			if (TransactionManager.InTransaction(this.Token))
			{
				result = this._activityTypes.GetByKey(_lID);
				this.Execute(this.OriginalSapObject, "GetByKey");
				return result;
			}
			result = TransactionManager.SingleExecutionWithoutTransaction<bool>(
                 () =>
                 {
					 var internalRes = this._activityTypes.GetByKey(_lID);
					 this.Execute(this.OriginalSapObject, "GetByKey");
					 return internalRes;
                 }, this.Token);

			return result;
    }
    public void SaveXML(ref string FileName)
    {
       this._activityTypes.SaveXML(ref FileName);
       this.Execute(this.OriginalSapObject, "SaveXML");
    }

    /// <summary>
    /// Unlike SaveXML and SaveToFile, this returns the XML without calling Execute.
    /// </summary>
    public string GetAsXML()
    {
      string returnValue;
        returnValue = this._activityTypes.GetAsXML();
        return returnValue;
    }
    public void SaveToFile(string FileName)
    {
      this._activityTypes.SaveToFile(FileName);
      this.Execute(this.OriginalSapObject, "SaveToFile");
    }

    public override void DisposeImp()
    {
        // Once released and set to null, any later member call on this instance throws
        // NullReferenceException.
        Memory.ReleaseCOMObject(this.OriginalSapObject);
        this.OriginalSapObject = null;
    }
    public override object GetOriginalSapObject()
    {
      object returnValue;
        returnValue = this._activityTypes;
       return returnValue;
    }
    public override void SetOriginalSapObject(object newObject)
    {
        // The dynamic conversion is checked at runtime, so an object of another type throws here.
        // The cached UserFields and Browser wrappers are not reset.
        this._activityTypes = (dynamic)newObject;
    }
  }
}
