/*
 * Wraps an SAP Business One DI API user-field metadata COM object behind the
 * CylaLia.BaseLayer.DI.UserFieldsMD interface. Most properties pass straight through, and enum
 * properties are converted between the two libraries' enum types. The ValidValues and Browser
 * child objects are wrapped on first read and recorded in the inherited disposables list, together
 * with a delegate that re-reads the matching SAP property. Add, Update, Remove and GetByKey run
 * the SAP call directly when TransactionManager reports an open transaction for Token, and
 * otherwise through SingleExecutionWithoutTransaction. After each of these calls, and after
 * SaveXML and SaveToFile, Execute is called with the SAP object and the method name. Disposal
 * releases the COM object and clears the reference.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.UserFieldsMD))]
    internal class UserFieldsMDSap : BaseCOMBridge, CylaLia.BaseLayer.DI.UserFieldsMD
    {
        /// <summary>
        /// The wrapped COM object; every pass-through property and method goes through it, so it
        /// must stay non-null until DisposeImp clears it.
        /// </summary>
        private SAPbobsCOM.UserFieldsMD userfieldsmd;
        public SAPbobsCOM.UserFieldsMD OriginalSapObject
        {
            get 
            {
            
                return userfieldsmd;
            }
            private set
            {
                 userfieldsmd=value;
            }
        }

        /// <summary>
        /// Only the SAP object is stored here, and Token stays unset. Callers should assign Token
        /// before calling Add, Update, Remove or GetByKey, which hand it to TransactionManager.
        /// </summary>
        public UserFieldsMDSap(SAPbobsCOM.UserFieldsMD __userfieldsmd)
        {
          this.userfieldsmd = __userfieldsmd;
        }	

        /// <summary>
        /// Token is only stored by this class and passed to TransactionManager; nothing here reads
        /// its contents.
        /// </summary>
        private string token;
		public string Token  
		 {
				get
                {
                    return token;
                }
				set
                {
                    token=value;
                }
		 }
		 
 
		private CylaLia.BaseLayer.DI.ValidValuesMD validvalues;
		public CylaLia.BaseLayer.DI.ValidValuesMD ValidValues  
		 {
				get
                {
				  // The wrapper is cached after the first read, so reading ValidValues twice
				  // returns the same object and adds one descriptor to disposables, not two.
				  if (validvalues==null)
				  {
					validvalues=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ValidValuesMD>(userfieldsmd.ValidValues, this);
					// The descriptor keeps the wrapper, a delegate that fetches the current SAP
					// ValidValues object and the property name, for the base class's disposal
					// bookkeeping.
					disposables.Add(new DisposeDecriptor 
				    {
					
					BaseObject=validvalues,
					GetOriginSAPValueMethod=()=>{return userfieldsmd.ValidValues;},
					NameProperty="ValidValues"
				  });
				  } 
				  return validvalues;
                }
		 } 
		public string Name  
		 {
				get
                {
                    return userfieldsmd.Name;
                }
				set
                {
                    userfieldsmd.Name=value;
                }
		 }
		public CylaLia.BaseLayer.DI.BoFieldTypes Type  
		 {
				get
                {
                    // ConvertEnum is used in both directions, so the getter and setter each map a
                    // value into the other library's enum type.
                    return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoFieldTypes>(userfieldsmd.Type);
                }
				set
                {
                    userfieldsmd.Type=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoFieldTypes>(value);
                }
		 }
		public int Size  
		 {
				get
                {
                    return userfieldsmd.Size;
                }
				set
                {
                    userfieldsmd.Size=value;
                }
		 }
		public string Description  
		 {
				get
                {
                    return userfieldsmd.Description;
                }
				set
                {
                    userfieldsmd.Description=value;
                }
		 }
		public CylaLia.BaseLayer.DI.BoFldSubTypes SubType  
		 {
				get
                {
                    return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoFldSubTypes>(userfieldsmd.SubType);
                }
				set
                {
                    userfieldsmd.SubType=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoFldSubTypes>(value);
                }
		 }
		public string LinkedTable  
		 {
				get
                {
                    return userfieldsmd.LinkedTable;
                }
				set
                {
                    userfieldsmd.LinkedTable=value;
                }
		 }
		public string DefaultValue  
		 {
				get
                {
                    return userfieldsmd.DefaultValue;
                }
				set
                {
                    userfieldsmd.DefaultValue=value;
                }
		 }
		public string TableName  
		 {
				get
                {
                    return userfieldsmd.TableName;
                }
				set
                {
                    userfieldsmd.TableName=value;
                }
		 }
		/// <summary>
		/// FieldID has no setter; to load an existing field, pass its table name and ID to GetByKey
		/// instead.
		/// </summary>
		public int FieldID  
		 {
				get
                {
                    return userfieldsmd.FieldID;
                }
		 } 
		public int EditSize  
		 {
				get
                {
                    return userfieldsmd.EditSize;
                }
				set
                {
                    userfieldsmd.EditSize=value;
                }
		 }
		public CylaLia.BaseLayer.DI.BoYesNoEnum Mandatory  
		 {
				get
                {
                    return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(userfieldsmd.Mandatory);
                }
				set
                {
                    userfieldsmd.Mandatory=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
                }
		 }
		 
 
		private CylaLia.BaseLayer.DI.DataBrowser browser;
		public CylaLia.BaseLayer.DI.DataBrowser Browser  
		 {
				get
                {
				  // This uses the same lazy caching and single registration as ValidValues, keyed
				  // on the Browser property name.
				  if (browser==null)
				  {
					browser=Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(userfieldsmd.Browser, this);
					disposables.Add(new DisposeDecriptor 
				    {
					
					BaseObject=browser,
					GetOriginSAPValueMethod=()=>{return userfieldsmd.Browser;},
					NameProperty="Browser"
				  });
				  } 
				  return browser;
                }
		 } 
		public string LinkedUDO  
		 {
				get
                {
                    return userfieldsmd.LinkedUDO;
                }
				set
                {
                    userfieldsmd.LinkedUDO=value;
                }
		 }
		public CylaLia.BaseLayer.DI.UDFLinkedSystemObjectTypesEnum LinkedSystemObject  
		 {
				get
                {
                    return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.UDFLinkedSystemObjectTypesEnum>(userfieldsmd.LinkedSystemObject);
                }
				set
                {
                    userfieldsmd.LinkedSystemObject=Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.UDFLinkedSystemObjectTypesEnum>(value);
                }
		 }


		/// <summary>
		/// The SAP return code is passed back unchanged, and this wrapper adds no check of it; in
		/// the DI API, 0 means success.
		/// </summary>
		public int Add()
		{
		   int retValue=0;
		   // With an open transaction for Token, the call runs inline. Otherwise
		   // SingleExecutionWithoutTransaction runs the same steps with the same Token, and its
		   // result becomes the return value.
		   if (TransactionManager.InTransaction(Token))
		   {
				retValue=userfieldsmd.Add();
				// Execute comes after the SAP call, so it receives the object in its post-call
				// state along with the method name.
				this.Execute(this.OriginalSapObject, "Add");
		   }
		   else
		   {
				retValue= TransactionManager.SingleExecutionWithoutTransaction(()=>
				{
				   int result=userfieldsmd.Add();
				   this.Execute(this.OriginalSapObject, "Add");
				   return result;
				},Token);
		   }
		   return retValue;
		}



		/// <summary>
		/// FileName is passed by ref, so any value the SAP call writes back reaches the caller.
		/// Like SaveToFile, this call does not go through TransactionManager.
		/// </summary>
		public void SaveXML(ref string FileName)
		{
			userfieldsmd.SaveXML(ref FileName);
			this.Execute(this.OriginalSapObject, "SaveXML");
		}
		public int Update()
		{
		   int retValue=0;
		   if (TransactionManager.InTransaction(Token))
		   {
				retValue=userfieldsmd.Update();
				this.Execute(this.OriginalSapObject, "Update");
		   }
		   else
		   {
				retValue= TransactionManager.SingleExecutionWithoutTransaction(()=>
				{
				   int result=userfieldsmd.Update();
				   this.Execute(this.OriginalSapObject, "Update");
				   return result;
				},Token);
		   }
		   return retValue;
		}



		public int Remove()
		{
		   int retValue=0;
		   if (TransactionManager.InTransaction(Token))
		   {
				retValue=userfieldsmd.Remove();
				this.Execute(this.OriginalSapObject, "Remove");
		   }
		   else
		   {
				retValue= TransactionManager.SingleExecutionWithoutTransaction(()=>
				{
				   int result=userfieldsmd.Remove();
				   this.Execute(this.OriginalSapObject, "Remove");
				   return result;
				},Token);
		   }
		   return retValue;
		}



		/// <summary>
		/// These parameters shadow the TableName and FieldID properties, so inside this method the
		/// names refer to the arguments. The result is the SAP call's boolean, which is false when
		/// no field matches the key.
		/// </summary>
		public bool GetByKey(string TableName, int FieldID)
		{
		   bool retValue=false;
		   if (TransactionManager.InTransaction(Token))
		   {
				retValue=userfieldsmd.GetByKey(TableName, FieldID);
				this.Execute(this.OriginalSapObject, "GetByKey");
		   }
		   else
		   {
				retValue= TransactionManager.SingleExecutionWithoutTransaction(()=>
				{
				   bool result=userfieldsmd.GetByKey(TableName, FieldID);
				   this.Execute(this.OriginalSapObject, "GetByKey");
				   return result;
				},Token);
		   }
		   return retValue;
		}



		/// <summary>
		/// No Execute call follows this SAP call, unlike Add, Update, Remove, GetByKey, SaveXML and
		/// SaveToFile.
		/// </summary>
		public string GetAsXML()
		{
			string retValue= userfieldsmd.GetAsXML();
			return retValue;
		}
		public void SaveToFile(string FileName)
		{
			userfieldsmd.SaveToFile(FileName);
			this.Execute(this.OriginalSapObject, "SaveToFile");
		}

		/// <summary>
		/// The shared Memory helper releases the COM object, and the reference is then set to null.
		/// Any later property or method call on this wrapper therefore dereferences null and
		/// throws.
		/// </summary>
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		
        public override object GetOriginalSapObject()
        {
            return userfieldsmd;
        }

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so an object that cannot convert to
        /// SAPbobsCOM.UserFieldsMD fails at this assignment with a runtime binder exception.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
           userfieldsmd = (dynamic)newObject;
        }
    }
}
