/*
 * Dispatches SAP Business One item events to per-item validators registered by item UID.
 * HanldeEvent looks up the validator for the event's item, and makeAction first checks the event's
 * column against the validator's column filter. It then creates a UDO object through the factory
 * from the validator's token and the form's document type, and freezes the form while it works.
 * With no invokers it copies the form into the object and back. Otherwise it calls each configured
 * method by reflection, swapping a placeholder parameter for the live form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.Core.UI.Events;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    class FormValidator
    {
        /// <summary>
        /// Placeholder placed in an invoker's parameters; GetTypes and PrepareParameters replace it
        /// with the SAPbouiCOM.Form type and the current form.
        /// </summary>
        public const string FormObject = "{FORM_OBJECT}";
        ProcessForce.API.Core.ObjectTypes DocumentType;

        internal string Token;
		/// <summary>
		/// ItemUID is the key;
		/// </summary>
		protected Dictionary<string, ItemValidator> Dictionary;
		string FormType;

		public class ItemValidator
		{
			string Token;

			public List<string> columns;
            public List<FormValidatorInvoker> invokers;
			
            public void makeAction(PItemEvent ievent, ProcessForce.API.Core.ObjectTypes DType)
			{
				// A null column list accepts every column; otherwise only events whose ColUID is
				// listed go on.
				if (columns != null && !columns.Contains(ievent.ColUID))
				{
					return;
				}
				SAPbouiCOM.Form frm = CylaLia.Core.Connection.ConnectionHolder.Application.Forms.Item(ievent.FormUID);
				try
				{
					object udoInstance = ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, DType);
					frm.Freeze(true);
					// Without invokers the object is filled from the form with LoadFromForm and
					// then written back with LoadToForm.
					if (invokers == null || invokers.Count == 0)
					{
						(udoInstance as ProcessForce.API.Core.UIUDOBean).LoadFromForm(frm);
						(udoInstance as ProcessForce.API.Core.UIUDOBean).LoadToForm(frm);
						
					}
                    else
                    {
                        Type t = udoInstance.GetType();
                        foreach (FormValidatorInvoker invoker in invokers)
                        {
                            // The lookup uses the exact signature built by GetTypes, so a method
                            // with no matching overload gets m as null and that invoker is skipped
                            // without an error.
                            MethodInfo m = t.GetMethod(invoker.methodName,invoker.GetTypes());
                            if (m != null)
                            {
                                m.Invoke(udoInstance, invoker.PrepareParameters(frm));
                            }
                        }
                       
                    }
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					// Runs even when creation or an invoked method throws, so the form is always
					// unfrozen.
					frm.Freeze(false);
				}
            }
            public ItemValidator(string[] cols)
			{
				columns = new List<string>();
				columns.AddRange(cols);
			}
			public ItemValidator(string token)
			{
				Token = token;
			}
            public ItemValidator(string token, string[] cols, FormValidatorInvoker[] inv)
            {
                Token = token;
                columns = new List<string>();
                columns.AddRange(cols);
                invokers = new List<FormValidatorInvoker>();
                invokers.AddRange(inv);
            }
			public ItemValidator(string token, FormValidatorInvoker[] inv)
            {
                Token = token;
                invokers = new List<FormValidatorInvoker>();
                invokers.AddRange(inv);
            }
		}

        public class FormValidatorInvoker
        {

            public MethodType Mtype;
            public string methodName;
            public Object[] parameters;

            public FormValidatorInvoker(MethodType type, string mname, Object[] param)
            {
                Mtype = type;
                methodName = mname;
                parameters = param;
            }

            public FormValidatorInvoker(string mname, Object[] param)
            {
                methodName = mname;
                parameters = param;
            }

            /// <summary>
            /// Builds the parameter signature. A string equal to FormObject becomes
            /// SAPbouiCOM.Form, any other string is dropped, and other values keep their runtime
            /// type. For example, {"{FORM_OBJECT}", 5} gives {Form, Int32}.
            /// </summary>
            public Type[] GetTypes()
            {
                List<Type> list = new List<Type>();
                foreach (var item in parameters)
                {
                    if (item.GetType() == typeof(String))
                    {
                        if (item.ToString() == FormObject)
                        {
                            list.Add(typeof(SAPbouiCOM.Form));
                        }
                    }
                    else
                    {
                        list.Add(item.GetType());
                    }
                }

                return list.ToArray();
            }

            /// <summary>
            /// Follows the same rules as GetTypes, so the argument list lines up with the signature
            /// used in the lookup.
            /// </summary>
            public Object[] PrepareParameters(SAPbouiCOM.Form frm)
            {
                List<object> list = new List<object>();
                foreach (var item in parameters)
                {
                    if (item.GetType() == typeof(String))
                    {
                        if (item.ToString() == FormObject)
                        {
                            list.Add(frm);
                        }
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
                
                return list.ToArray();
            }

            public enum MethodType
            {
                Default = 0,
                custom=1,
            }
        }
        #region AddValidator
        public void AddValidator(string ItemUID, ItemValidator validator)
		{
			// Dictionary.Add throws if the item UID is already registered.
			Dictionary.Add(ItemUID, validator);
		}
		public void AddValidator(string[] ItemUID, ItemValidator validator)
		{
			// Every UID shares the same validator instance. If a duplicate UID throws, the UIDs
			// before it stay registered.
			foreach (string UID in ItemUID)
				Dictionary.Add(UID, validator);
		}
        #endregion

        #region Constructor
        public FormValidator(string token, ProcessForce.API.Core.ObjectTypes type, string frmType)
        {
            Token = token;
            DocumentType = type;
            FormType = frmType;
            Dictionary = new Dictionary<string, ItemValidator>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Events for items with no registered validator are ignored.
        /// </summary>
        public void HanldeEvent(CylaLia.Core.UI.Events.PItemEvent ievent)
        {
            if (Dictionary.ContainsKey(ievent.ItemUID))
                Dictionary[ievent.ItemUID].makeAction(ievent, DocumentType);
        }
        #endregion
    }
}
