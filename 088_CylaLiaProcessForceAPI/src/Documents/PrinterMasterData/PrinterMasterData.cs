/*
 * Represents one printer master-data record as a bean built on the inherited UDOBean. Each column
 * has a backing field, a property and a matching change event, and a setter raises that event only
 * when the value really changes and the inherited RaiseEvents flag is on. The constructor sets the
 * object's type, its code, its table name and empty child and dynamic-field dictionaries.
 * BeforeAdd and BeforeUpdate both reject a record whose printer code, name or address is null or
 * empty before handing over to the base class. BeforeAdd also asks a CodeGenerator for a fresh key
 * and writes it into both Code and Name, so a caller's own Code or Name is replaced on every add.
 */
#region

using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core;

#endregion

namespace CylaLia.ProcessForce.API.Documents.PrinterMasterData
     {
          /// <summary>
          /// Tags the class as needing the ProcessForceAPIFull licence type. Only the attribute is
          /// shown here, so where and how the licence is checked is decided outside this class.
          /// </summary>
          [RequireLicence(RequiredLicenceType.ProcessForceAPIFull)]
          internal class PrinterMasterData : UDOBean, IPrinterMasterData
               {
                    #region private

                    /// <summary>
                    /// Backing fields for the properties below. String fields start as the empty
                    /// string, not null, so a fresh bean reads as empty and fails the
                    /// required-field checks until the printer values are filled in.
                    /// </summary>
                    private string _code = string.Empty;
                    private string _name = string.Empty;
                    /// <summary>
                    /// Numeric fields start at zero. A fresh bean therefore reports DocEntry,
                    /// LogInst and UserSign as 0 until something assigns them.
                    /// </summary>
                    private int _docEntry = 0;
                    private string _canceled = string.Empty;
                    private string _object = string.Empty;
                    private int _logInst = 0;
                    private int _userSign = 0;
                    private string _transfered = string.Empty;
                    /// <summary>
                    /// Date fields start at DateTime.Today, which is midnight of the day the bean
                    /// is built. Time fields start at DateTime.Now, which is the full current
                    /// timestamp. Each initializer runs on its own when the object is constructed.
                    /// </summary>
                    private DateTime _createDate = DateTime.Today;
                    private DateTime _createTime = DateTime.Now;
                    private DateTime _updateDate = DateTime.Today;
                    private DateTime _updateTime = DateTime.Now;
                    private string _dataSource = string.Empty;
                    private string _u_PrinterName = string.Empty;
                    private string _u_PrinterAddress = string.Empty;
                    private string _u_PrinterCode = string.Empty;
                    #endregion

                    /// <summary>
                    /// Fills in the inherited metadata that ties this bean to its record type. The
                    /// code "CT_PF_PrintMstData" is the same string passed as the second argument
                    /// of every UDOException below, and the table name "CT_PF_OPMD" is the same
                    /// string handed to the CodeGenerator in BeforeAdd.
                    /// </summary>
                    public PrinterMasterData()
                         {
                              this.DocumentType = UDOTypes.MasterData;
                              // The child and child-name dictionaries are left empty, so no child
                              // tables are registered for this master-data object.
                              this.Childs = new Dictionary<string, ChildBeans>();
                              this.ChildDictionary = new Dictionary<string, string>();
                              this.UDOCode = "CT_PF_PrintMstData";
                              this.TableName = "CT_PF_OPMD";
                              // The dynamic-field map also starts empty. It has to be a non-null
                              // dictionary so code that reads it finds an empty map rather than
                              // null.
                              this.List_DynamicFields = new Dictionary<string, string>();

                         }

                    /// <summary>
                    /// Runs before a new record is added. The checks run in the order printer code,
                    /// then name, then address, and the first failure throws. For example, with
                    /// U_PrinterCode "" and U_PrinterName "" only the printer-code message is
                    /// raised. The method never returns false on its own: a failure surfaces as a
                    /// UDOException, and a success returns whatever base.BeforeAdd returns.
                    /// </summary>
                    protected override Boolean BeforeAdd()
                         {
                              #region Process Force

                              if (string.IsNullOrEmpty(this.U_PrinterCode))
                                   {
                                        throw new UDOException("The Printer Code value must be defined.", "CT_PF_PrintMstData");
                                   }

                              if (string.IsNullOrEmpty(this.U_PrinterName))
                                   {
                                        throw new UDOException("The PrinterName value must be defined.", "CT_PF_PrintMstData");
                                   }

                              if (string.IsNullOrEmpty(this.U_PrinterAddress))
                                   {
                                        throw new UDOException("The PrinterAddress value must be defined.", "CT_PF_PrintMstData");
                                   }

                              // The generator is keyed by the same table name the constructor
                              // stores in TableName, and it receives the inherited Token. Code
                              // generation happens only after all three required fields pass, so
                              // an invalid record never asks for a code.
                              var codeGenerator = new CodeGenerator("CT_PF_OPMD");
                              var generatedCode = codeGenerator.GenerateCode(this.Token);

                              // A null or empty result stops the add before Code or Name is
                              // touched, so the bean keeps whatever Code and Name it had before.
                              if (string.IsNullOrEmpty(generatedCode))
                                   {
                                        throw new UDOException("The code value could not be generated.", "CT_PF_PrintMstData");
                                   }

                              // Code and Name both get the generated value, which overwrites
                              // anything the caller set. Because these go through the property
                              // setters, CodeChanged and NameChanged fire when the value differs
                              // and RaiseEvents is true.
                              this.Code = generatedCode;
                              this.Name = generatedCode;

                              #endregion

                              // The base hook is called only after the local checks and code
                              // assignment succeed, so it sees the final Code and Name.
                              return base.BeforeAdd();
                         }

                    /// <summary>
                    /// Runs before an existing record is updated and repeats the same three
                    /// required-field checks in the same order. No code is generated here, so Code
                    /// and Name keep their stored values. Clearing any printer field and then
                    /// updating throws before base.BeforeUpdate runs.
                    /// </summary>
                    protected override Boolean BeforeUpdate()
                         {
                              #region Process Force

                              if (string.IsNullOrEmpty(this.U_PrinterCode))
                                   {
                                        throw new UDOException("The Printer Code value must be defined.", "CT_PF_PrintMstData");
                                   }

                              if (string.IsNullOrEmpty(this.U_PrinterName))
                                   {
                                        throw new UDOException("The PrinterName value must be defined.", "CT_PF_PrintMstData");
                                   }

                              if (string.IsNullOrEmpty(this.U_PrinterAddress))
                                   {
                                        throw new UDOException("The PrinterAddress value must be defined.", "CT_PF_PrintMstData");
                                   }

                              #endregion

                              return base.BeforeUpdate();
                         }

                    #region Public Properties

                    #region Fields

                    #region Code
                    /// <summary>
                    /// Every property in this class follows the same pattern. The setter compares
                    /// the new value with the backing field, stores it only if they differ, and
                    /// then raises its event only when a handler is attached and RaiseEvents is
                    /// true. Assigning the same value again does nothing and raises no event.
                    /// </summary>
                    public event EventHandler CodeChanged;
                    public string Code
                         {
                              get
                                   {
                                        return this._code;
                                   }
                              set
                                   {
                                        // String != compares by value, not by reference. Null and
                                        // "" count as different, so assigning null to a field
                                        // holding "" stores null and raises CodeChanged.
                                        if (this._code != value)
                                             {
                                                  this._code = value;
                                                  // When RaiseEvents is false the new value is still
                                                  // stored and only the notification is skipped. A
                                                  // bulk load can therefore fill the bean without
                                                  // firing handlers.
                                                  if (this.CodeChanged != null && this.RaiseEvents)
                                                       this.CodeChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region Name
                    public event EventHandler NameChanged;
                    public string Name
                         {
                              get
                                   {
                                        return this._name;
                                   }
                              set
                                   {
                                        if (this._name != value)
                                             {
                                                  this._name = value;
                                                  if (this.NameChanged != null && this.RaiseEvents)
                                                       this.NameChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region DocEntry
                    public event EventHandler DocEntryChanged;
                    /// <summary>
                    /// DocEntry is an int, so the setter compares numerically. Setting 5 twice
                    /// raises DocEntryChanged once.
                    /// </summary>
                    public int DocEntry
                         {
                              get
                                   {
                                        return this._docEntry;
                                   }
                              set
                                   {
                                        if (this._docEntry != value)
                                             {
                                                  this._docEntry = value;
                                                  if (this.DocEntryChanged != null && this.RaiseEvents)
                                                       this.DocEntryChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region Canceled
                    public event EventHandler CanceledChanged;
                    /// <summary>
                    /// Canceled is stored as free text. Any string is accepted, and no value is
                    /// checked in this class.
                    /// </summary>
                    public string Canceled
                         {
                              get
                                   {
                                        return this._canceled;
                                   }
                              set
                                   {
                                        if (this._canceled != value)
                                             {
                                                  this._canceled = value;
                                                  if (this.CanceledChanged != null && this.RaiseEvents)
                                                       this.CanceledChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region Object
                    public event EventHandler ObjectChanged;
                    public string Object
                         {
                              get
                                   {
                                        return this._object;
                                   }
                              set
                                   {
                                        if (this._object != value)
                                             {
                                                  this._object = value;
                                                  if (this.ObjectChanged != null && this.RaiseEvents)
                                                       this.ObjectChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region LogInst
                    public event EventHandler LogInstChanged;
                    /// <summary>
                    /// LogInst follows the same compare-store-notify pattern as the other integer
                    /// properties.
                    /// </summary>
                    public int LogInst
                         {
                              get
                                   {
                                        return this._logInst;
                                   }
                              set
                                   {
                                        if (this._logInst != value)
                                             {
                                                  this._logInst = value;
                                                  if (this.LogInstChanged != null && this.RaiseEvents)
                                                       this.LogInstChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region UserSign
                    public event EventHandler UserSignChanged;
                    public int UserSign
                         {
                              get
                                   {
                                        return this._userSign;
                                   }
                              set
                                   {
                                        if (this._userSign != value)
                                             {
                                                  this._userSign = value;
                                                  if (this.UserSignChanged != null && this.RaiseEvents)
                                                       this.UserSignChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region Transfered
                    public event EventHandler TransferedChanged;
                    /// <summary>
                    /// Transfered is a plain string with no validation here. The change check works
                    /// the same way as it does for Code.
                    /// </summary>
                    public string Transfered
                         {
                              get
                                   {
                                        return this._transfered;
                                   }
                              set
                                   {
                                        if (this._transfered != value)
                                             {
                                                  this._transfered = value;
                                                  if (this.TransferedChanged != null && this.RaiseEvents)
                                                       this.TransferedChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region CreateDate
                    public event EventHandler CreateDateChanged;

                    /// <summary>
                    /// DateTime inequality compares ticks only. Two values with the same instant
                    /// but a different DateTimeKind count as equal, so no event is raised for them.
                    /// </summary>
                    public DateTime CreateDate
                         {
                              get
                                   {
                                        return this._createDate;
                                   }
                              set
                                   {
                                        if (this._createDate != value)
                                             {
                                                  this._createDate = value;
                                                  if (this.CreateDateChanged != null && this.RaiseEvents)
                                                       this.CreateDateChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region CreateTime

                    public event EventHandler CreateTimeChanged;

                    /// <summary>
                    /// CreateTime is tagged with TimeType, unlike CreateDate. Its backing value
                    /// still starts as the full construction timestamp, date included.
                    /// </summary>
                    [TimeType]
                    public DateTime CreateTime
                         {
                              get
                                   {
                                        return this._createTime;
                                   }
                              set
                                   {
                                        if (this._createTime != value)
                                             {
                                                  this._createTime = value;
                                                  if (this.CreateTimeChanged != null && this.RaiseEvents)
                                                       this.CreateTimeChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region UpdateDate
                    public event EventHandler UpdateDateChanged;

                    /// <summary>
                    /// UpdateDate starts at today's midnight, and this class never changes it. It
                    /// changes only when something assigns it.
                    /// </summary>
                    public DateTime UpdateDate
                         {
                              get
                                   {
                                        return this._updateDate;
                                   }
                              set
                                   {
                                        if (this._updateDate != value)
                                             {
                                                  this._updateDate = value;
                                                  if (this.UpdateDateChanged != null && this.RaiseEvents)
                                                       this.UpdateDateChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region UpdateTime

                    public event EventHandler UpdateTimeChanged;

                    /// <summary>
                    /// UpdateTime carries the TimeType tag in the same way as CreateTime, and it
                    /// starts as the construction timestamp.
                    /// </summary>
                    [TimeType]
                    public DateTime UpdateTime
                         {
                              get
                                   {
                                        return this._updateTime;
                                   }
                              set
                                   {
                                        if (this._updateTime != value)
                                             {
                                                  this._updateTime = value;
                                                  if (this.UpdateTimeChanged != null && this.RaiseEvents)
                                                       this.UpdateTimeChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region DataSource
                    public event EventHandler DataSourceChanged;
                    /// <summary>
                    /// DataSource accepts any string. Its event fires only on an actual change.
                    /// </summary>
                    public string DataSource
                         {
                              get
                                   {
                                        return this._dataSource;
                                   }
                              set
                                   {
                                        if (this._dataSource != value)
                                             {
                                                  this._dataSource = value;
                                                  if (this.DataSourceChanged != null && this.RaiseEvents)
                                                       this.DataSourceChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region U_PrinterName
                    public event EventHandler U_PrinterNameChanged;
                    /// <summary>
                    /// U_PrinterName is required by both BeforeAdd and BeforeUpdate. The setter
                    /// itself accepts "" or null, and the empty value is only rejected at the next
                    /// add or update.
                    /// </summary>
                    public string U_PrinterName
                         {
                              get
                                   {
                                        return this._u_PrinterName;
                                   }
                              set
                                   {
                                        if (this._u_PrinterName != value)
                                             {
                                                  this._u_PrinterName = value;
                                                  if (this.U_PrinterNameChanged != null && this.RaiseEvents)
                                                       this.U_PrinterNameChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region U_PrinterAddress
                    public event EventHandler U_PrinterAddressChanged;
                    /// <summary>
                    /// U_PrinterAddress is also required by both hooks and is checked last. It is
                    /// reported only when the printer code and name are already filled.
                    /// </summary>
                    public string U_PrinterAddress
                         {
                              get
                                   {
                                        return this._u_PrinterAddress;
                                   }
                              set
                                   {
                                        if (this._u_PrinterAddress != value)
                                             {
                                                  this._u_PrinterAddress = value;
                                                  if (this.U_PrinterAddressChanged != null && this.RaiseEvents)
                                                       this.U_PrinterAddressChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion

                    #region U_PrinterCode
                    public event EventHandler U_PrinterCodeChanged;
                    /// <summary>
                    /// U_PrinterCode is the first field the hooks check. If it is empty, its
                    /// message wins over missing name or address. It is separate from Code, which
                    /// BeforeAdd overwrites with a generated value.
                    /// </summary>
                    public string U_PrinterCode
                         {
                              get
                                   {
                                        return this._u_PrinterCode;
                                   }
                              set
                                   {
                                        if (this._u_PrinterCode != value)
                                             {
                                                  this._u_PrinterCode = value;
                                                  if (this.U_PrinterCodeChanged != null && this.RaiseEvents)
                                                       this.U_PrinterCodeChanged(this, EventArgs.Empty);
                                             }
                                   }

                         }

                    #endregion
                    #endregion

                    #endregion
               }
     }
