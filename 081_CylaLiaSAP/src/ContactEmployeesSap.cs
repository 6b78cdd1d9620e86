/*
 * Adapts an SAP Business One DI API contact-employees COM object to the
 * CylaLia.BaseLayer.DI.ContactEmployees interface. Most scalar properties read and write straight
 * through to the wrapped object, and enum properties are converted between the two enum families
 * on every access. Child collections are wrapped lazily on first access, cached, and registered in
 * the inherited disposables list. Line operations call the COM method first and then pass the
 * object and method name to the inherited Execute. After DisposeImp releases the COM object, any
 * member that dereferences contactemployees throws NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.ContactEmployees))]
    internal class ContactEmployeesSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.ContactEmployees
    {
        /// <summary>
        /// Single backing reference for every pass-through member. SetOriginalSapObject replaces it
        /// and DisposeImp nulls it, so members always act on whichever object is current.
        /// </summary>
        private global::SAPbobsCOM.ContactEmployees contactemployees;
        /// <summary>
        /// Cache for the UserFields wrapper, null until the first read of UserFields.
        /// </summary>
        private global::CylaLia.BaseLayer.DI.UserFields userfields;

        /// <summary>
        /// Exposes the same field that GetOriginalSapObject returns. The private setter is used
        /// only by DisposeImp to clear it.
        /// </summary>
        public global::SAPbobsCOM.ContactEmployees OriginalSapObject
        {
            get { return contactemployees; }
            private set { contactemployees = value; }
        }

        /// <summary>
        /// There is no null check. A null argument is stored and only fails on the first property
        /// access.
        /// </summary>
        public ContactEmployeesSap(SAPbobsCOM.ContactEmployees __contactemployees)
        {
            contactemployees = __contactemployees;
        }

        /// <summary>
        /// Held only in this wrapper and never written to the COM object.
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
                token = value;
            }
        }

        /// <summary>
        /// Pass-through properties like this cache nothing, so each get is a fresh COM read and
        /// reflects whichever line SetCurrentLine last selected.
        /// </summary>
        public string Position
        {
            get
            {
                return contactemployees.Position;
            }
            set
            {
                contactemployees.Position = value;
            }
        }

        public string Address
        {
            get
            {
                return contactemployees.Address;
            }
            set
            {
                contactemployees.Address = value;
            }
        }

        public string Phone1
        {
            get
            {
                return contactemployees.Phone1;
            }
            set
            {
                contactemployees.Phone1 = value;
            }
        }

        public string Phone2
        {
            get
            {
                return contactemployees.Phone2;
            }
            set
            {
                contactemployees.Phone2 = value;
            }
        }

        public string MobilePhone
        {
            get
            {
                return contactemployees.MobilePhone;
            }
            set
            {
                contactemployees.MobilePhone = value;
            }
        }

        public string Fax
        {
            get
            {
                return contactemployees.Fax;
            }
            set
            {
                contactemployees.Fax = value;
            }
        }

        public string E_Mail
        {
            get
            {
                return contactemployees.E_Mail;
            }
            set
            {
                contactemployees.E_Mail = value;
            }
        }

        public string Pager
        {
            get
            {
                return contactemployees.Pager;
            }
            set
            {
                contactemployees.Pager = value;
            }
        }

        public string Remarks1
        {
            get
            {
                return contactemployees.Remarks1;
            }
            set
            {
                contactemployees.Remarks1 = value;
            }
        }

        public string Remarks2
        {
            get
            {
                return contactemployees.Remarks2;
            }
            set
            {
                contactemployees.Remarks2 = value;
            }
        }

        public string Password
        {
            get
            {
                return contactemployees.Password;
            }
            set
            {
                contactemployees.Password = value;
            }
        }

        /// <summary>
        /// Read-only line count of the collection. DI API lines are zero-based, so with Count 3 the
        /// valid SetCurrentLine arguments are 0, 1 and 2.
        /// </summary>
        public int Count
        {
            get
            {
                return contactemployees.Count;
            }
        }

        public string Name
        {
            get
            {
                return contactemployees.Name;
            }
            set
            {
                contactemployees.Name = value;
            }
        }

        public global::CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get
            {
                // Builds and registers the wrapper only once. Later reads return the cached
                // instance without adding a second disposables entry.
                if (userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(contactemployees.UserFields, this);
                    // The lambda reads the contactemployees field when it is invoked, not when it
                    // is created. After SetOriginalSapObject it therefore yields the new object's
                    // UserFields rather than the one that was first wrapped.
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = userfields,
                        GetOriginSAPValueMethod = () => contactemployees.UserFields,
                        NameProperty = "UserFields"
                    });
                }
                return (global::CylaLia.BaseLayer.DI.UserFields)userfields;
            }
        }

        /// <summary>
        /// Read-only, with no setter forwarding to the COM object.
        /// </summary>
        public int InternalCode
        {
            get
            {
                return contactemployees.InternalCode;
            }
        }

        public string PlaceOfBirth
        {
            get
            {
                return contactemployees.PlaceOfBirth;
            }
            set
            {
                contactemployees.PlaceOfBirth = value;
            }
        }

        public DateTime DateOfBirth
        {
            get
            {
                return contactemployees.DateOfBirth;
            }
            set
            {
                contactemployees.DateOfBirth = value;
            }
        }

        /// <summary>
        /// ConvertEnum runs in both directions on every access, and no converted value is cached.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoGenderTypes Gender
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoGenderTypes>(contactemployees.Gender);
            }
            set
            {
                contactemployees.Gender = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoGenderTypes>(value);
            }
        }

        public string Profession
        {
            get
            {
                return contactemployees.Profession;
            }
            set
            {
                contactemployees.Profession = value;
            }
        }

        /// <summary>
        /// Exposed read-only here, although other properties of the same object are writable.
        /// </summary>
        public string CardCode
        {
            get
            {
                return contactemployees.CardCode;
            }
        }

        public string Title
        {
            get
            {
                return contactemployees.Title;
            }
            set
            {
                contactemployees.Title = value;
            }
        }

        public string CityOfBirth
        {
            get
            {
                return contactemployees.CityOfBirth;
            }
            set
            {
                contactemployees.CityOfBirth = value;
            }
        }

        /// <summary>
        /// Same per-access enum conversion as Gender, using the yes/no enum types.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoYesNoEnum Active
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contactemployees.Active);
            }
            set
            {
                contactemployees.Active = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        public string FirstName
        {
            get
            {
                return contactemployees.FirstName;
            }
            set
            {
                contactemployees.FirstName = value;
            }
        }

        public string MiddleName
        {
            get
            {
                return contactemployees.MiddleName;
            }
            set
            {
                contactemployees.MiddleName = value;
            }
        }

        public string LastName
        {
            get
            {
                return contactemployees.LastName;
            }
            set
            {
                contactemployees.LastName = value;
            }
        }

        public string EmailGroupCode
        {
            get
            {
                return contactemployees.EmailGroupCode;
            }
            set
            {
                contactemployees.EmailGroupCode = value;
            }
        }

        public CylaLia.BaseLayer.DI.BoYesNoEnum BlockSendingMarketingContent
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contactemployees.BlockSendingMarketingContent);
            }
            set
            {
                contactemployees.BlockSendingMarketingContent = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Cache for the marketing-content wrapper, following the same lazy pattern as userfields.
        /// </summary>
        private CylaLia.BaseLayer.DI.ContactEmployeeBlockSendingMarketingContents contactemployeeblocksendingmarketingcontents;
        public global::CylaLia.BaseLayer.DI.ContactEmployeeBlockSendingMarketingContents ContactEmployeeBlockSendingMarketingContents
        {
            get
            {
                // Mirrors the UserFields branch. The NameProperty string matches this property's
                // name, and the lambda again reads the current contactemployees field at call
                // time.
                if (contactemployeeblocksendingmarketingcontents == null)
                {
                    contactemployeeblocksendingmarketingcontents = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ContactEmployeeBlockSendingMarketingContents>(contactemployees.ContactEmployeeBlockSendingMarketingContents, this);
                    disposables.Add(new DisposeDecriptor()
                    {
                        BaseObject = contactemployeeblocksendingmarketingcontents,
                        GetOriginSAPValueMethod = () => contactemployees.ContactEmployeeBlockSendingMarketingContents,
                        NameProperty = "ContactEmployeeBlockSendingMarketingContents"
                    });
                }
                return contactemployeeblocksendingmarketingcontents;
            }
        }

        /// <summary>
        /// Creation and update date and time are separate read-only DateTime values read directly
        /// from the COM object.
        /// </summary>
        public System.DateTime CreateDate
        {
            get
            {
                return contactemployees.CreateDate;
            }
        }

        public System.DateTime CreateTime
        {
            get
            {
                return contactemployees.CreateTime;
            }
        }

        public System.DateTime UpdateDate
        {
            get
            {
                return contactemployees.UpdateDate;
            }
        }

        public System.DateTime UpdateTime
        {
            get
            {
                return contactemployees.UpdateTime;
            }
        }

        /// <summary>
        /// Selects which line later property reads and writes act on, then reports the call by name
        /// to Execute.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            contactemployees.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            // The COM call runs before Execute, so Execute sees the object after the line has
            // already been appended.
            contactemployees.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            // Acts on the line currently selected by SetCurrentLine, so select the line before
            // calling this.
            contactemployees.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared. In the reverse order the
            // object would no longer be reachable for release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the raw COM object, which is null once DisposeImp has run.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return contactemployees;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an object that is not a
            // ContactEmployees fails at this assignment rather than at compile time. Cached child
            // wrappers are left untouched.
            contactemployees = (dynamic)newObject;
        }
    }
}
