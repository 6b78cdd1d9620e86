namespace CylaLia.SAP
{
    using System;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    
    /// <summary>
    /// Objects in the B1 system that have no code (so-called “non-DB objects” in B1) are managed as they are without
    /// new development or additional customized code.
    /// Non-DB objects in B1 include documents, master data, reports, relationships among the pages, base fields and
    /// UDFs, etc.
    /// The User-Defined Object Interface (UserObjectsMD) is used to manage these objects.
    /// As the main DAO interface, this interface is used to operate all the non-DB objects in B1
    /// (including adding, querying, updating, and deleting).
    /// The difference between this interface and other DAO interfaces is that this interface does not have its
    /// corresponding entity objects.
    /// Instead, it provides some newly-added methods and properties to manage non-DB objects.
    /// Different from DAO interfaces, the UserObjectsMD interface should be created through the
    /// GetBusinessObject(UserObjectsMD) method, instead of being injected previously in the system. This is
    /// because each operation upon non-DB objects has specified limitation and therefore, objects of the required
    /// type should be generated on demand.
    /// </summary>
    internal partial class UserObjectsMDSap : CylaLia.SAP.BaseCom.BaseCOMBridge, UserObjectsMD
    {
        #region IUserObjectsMD Members

        /// <summary>
        /// Gets or sets a value indicating whether to allow users to close a UDO form when the UDO form is displayed
        /// on the screen.
        ///
        /// Values can be:  “tNO” - default value. The UDO form cannot be closed value. “tYES” - You can close the
        /// UDO form value.
        /// </summary>
        /// <value>Values<br />“tNO” - default value. The UDO form cannot be closed value “tYES” - You can close the
        /// UDO form value</value>
        public BoYesNoEnum CanClose
        {
            get
            {

                // Every getter converts the SAP enum value into the layer's own BoYesNoEnum, so
                // callers never depend on SAPbobsCOM types.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.CanClose);
            }
            set
            {

                // Every setter converts back to SAPbobsCOM.BoYesNoEnum before writing to the COM
                // object. Both enums must stay convertible through ConvertEnum.
                userobjectsmd.CanClose = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        /// <summary>
        /// Gets the FindColumns property associates with a find method that finds documents based on the
        /// relationship defined in the database.
        /// A valid UDO must support find operation for either single document or multiple documents.
        /// </summary>
        public UserObjectMD_FindColumns FindColumns
        {
            get
            {
                // Lazy creation means a child COM object is only touched, and only queued for
                // disposal, if a caller actually asks for it.
                if (findcolumns == null)
                {
                    // The wrapper is created once and cached. Every later read returns this same
                    // instance rather than a new wrapper around a fresh COM child, so changes made
                    // through it stay on one object.
                    findcolumns = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserObjectMD_FindColumns>(userobjectsmd.FindColumns, this);
                    // Registration happens only inside the null check, so each child wrapper gets
                    // exactly one disposal entry however often the property is read. The
                    // descriptor keeps the wrapper, a delegate that re-reads the live SAP
                    // property, and the property name, so this bridge's disposal can handle the
                    // child along with itself.
                    disposables.Add(new DisposeDecriptor
                                    {
                                        BaseObject = findcolumns,
                                        GetOriginSAPValueMethod = () => userobjectsmd.FindColumns,
                                        NameProperty = "FindColumns"
                                    });
                }
                return findcolumns;
            }
        }

        /// <summary>
        /// Gets the FormColumns property of the UserObjectsMD method.
        /// If the UPDATE method is used on the UserObjMD interface, then the FormColumns property must be filled.
        /// </summary>
        public UserObjectMD_FormColumns FormColumns
        {
            get
            {
                if (formcolumns == null)
                {
                    // The cached instance is the one that must be filled before an update, because
                    // every read of FormColumns returns it.
                    formcolumns = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserObjectMD_FormColumns>(userobjectsmd.FormColumns, this);
                    // This is the same single registration as for FindColumns. The delegate reads
                    // userobjectsmd.FormColumns when it is invoked, not when the wrapper was
                    // built.
                    disposables.Add(new DisposeDecriptor
                                    {
                                        BaseObject = formcolumns,
                                        GetOriginSAPValueMethod = () => userobjectsmd.FormColumns,
                                        NameProperty = "FormColumns"
                                    });
                }

                return formcolumns;
            }
        }

        /// <summary>
        /// This property is the entry for the child table.
        /// Each UserObjectsMD object can be relevant to zero or more child tables.
        /// </summary>
        public UserObjectMD_ChildTables ChildTables
        {
            get
            {
                if (childtables == null)
                {
                    // This cached wrapper covers zero or more child tables, and later reads return
                    // the same instance.
                    childtables = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserObjectMD_ChildTables>(userobjectsmd.ChildTables, this);
                    // Child tables get one disposal entry, created together with the cached
                    // wrapper.
                    disposables.Add(new DisposeDecriptor
                                    {
                                        BaseObject = childtables,
                                        GetOriginSAPValueMethod = () => userobjectsmd.ChildTables,
                                        NameProperty = "ChildTables"
                                    });
                }

                return childtables;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to overwrite whether to overwrite the UDO dll when installing the
        /// add-on.
        ///
        /// The following are valid values: “tNO” - Do not override the UDO dll file. “tYES” - Overwrite the UDO dll file.
        /// This field is set to “tYES” by default.
        /// </summary>
        /// <value>“tNO” - do not override the UDO dll file value “tYES” - overwrite the UDO dll file. This field is set to
        /// “tYES” by default.</value>
        public BoYesNoEnum OverwriteDllfile
        {
            get
            {
               
                // The same enum conversion as CanClose, here reading whether the add-on library
                // file is overwritten.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.OverwriteDllfile);
            }

            set
            {
               
                // The value is written straight through to the COM object, and nothing is cached
                // on this side.
                userobjectsmd.OverwriteDllfile = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        /// <summary>
        /// Gets the Browser property to navigate between browsing records.
        /// </summary>
        public DataBrowser Browser
        {
            get
            {
                if (browser == null)
                {
                    // The first read creates and caches the wrapper. The bridge is passed as the
                    // owner, as for the other children.
                    browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(userobjectsmd.Browser, this);
                    // The browser wrapper is registered for disposal exactly once, at the same
                    // moment it is cached.
                    disposables.Add(new DisposeDecriptor
                                    {
                                        BaseObject = browser,
                                        GetOriginSAPValueMethod = () => userobjectsmd.Browser,
                                        NameProperty = "Browser"
                                    });
                }

                return browser;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a unique UDO form type.
        ///
        /// If this property is set to “tYES”, an error message appears when creating a UDO with the same type as any
        /// existing UDO or UDT.
        ///
        /// If this property settings is set to “tNO” - default value, the system ignores error message and the type
        /// property of two object forms can be the same.
        ///
        /// You may ignore this field and key the field with the NetType field.
        /// </summary>
        /// <value>Values<br />“tNO” - default value value
        /// “tYES” - an error message appears when creating a UDO with the same type as any existing UDO or UDT</value>
        public BoYesNoEnum UseUniqueFormType
        {
            get
            {
                
                // The value is read from the COM object on every get. Nothing is stored locally.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.UseUniqueFormType);
            }

            set
            {
              
                // This flag only controls whether a duplicate form type raises an error when the
                // object is created.
                userobjectsmd.UseUniqueFormType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to allow users to archive the records of the UDO.
        ///
        /// Values can be:  “tNO” - default value – archiving of the data is not allowed. “tYES” - allow users to archive
        /// the UDO data.
        /// </summary>
        /// <value>Values<br />“tNO” - default value – archiving of the data is not allowed value
        /// “tYES” - allow users to archive the UDO data</value>
        public BoYesNoEnum CanArchive
        {
            get
            {
               
                // The archive flag is converted on read just like the other yes/no properties.
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(userobjectsmd.CanArchive);
            }
            set
            {

                // The value is converted and written through to the COM object immediately.
                userobjectsmd.CanArchive = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

            }
        }

        #endregion IUserObjectsMD Members
    }
}
