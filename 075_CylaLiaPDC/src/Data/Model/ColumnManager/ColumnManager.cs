/*
 * Keeps grid column layouts, each a list of ColumnDescriptor stored in one dictionary under a
 * string key, and saves them per employee as XML. The named list properties are get-or-create
 * views over that dictionary, so XmlSerializer writes and reads each layout through them while the
 * dictionary itself is skipped. The string constructor builds default receipt batch columns. It
 * then deserializes saved XML into a second instance, copies matching visibility and position onto
 * the defaults, and takes over that instance's dictionary. The Save command serializes the live
 * instance back to XML and sends it through the AppEngine client under the current employee id.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml;
using System.Xml.Serialization;
using CylaLia.PDC.Data.Model.UDF;

namespace CylaLia.PDC.Data.Model.ColumnManager
{
    /// <summary>
    /// Raises PropertyChanged with layout key names, so WPF bindings to the matching list
    /// properties read them again. Instances made by the parameterless constructor, which includes
    /// every deserialized copy, have no Save command.
    /// </summary>
    public class ColumnManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for CanChange; a new instance starts with false because the property is
        /// excluded from XML.
        /// </summary>
        private bool _CanChange;

        /// <summary>
        /// Raises PropertyChanged once for each key currently in CollumnSettings, including keys
        /// added only through GetColumnSource. A layout whose getter has never run has no key yet,
        /// so it gets no notification.
        /// </summary>
        public void Refresch()
        {
            foreach (var key in CollumnSettings.Keys)
            {
                OnPropertyChanged(key);
            }
        }

        /// <summary>
        /// Get-or-create lookup for any key. The returned list is the stored instance, so edits to
        /// it change the layout directly. An unknown key gets a new empty list registered under it,
        /// so a second call returns the same object. Unlike TileLines and the issue getters, it
        /// does not enable cross-thread collection synchronization.
        /// </summary>
        public List<ColumnDescriptor> GetColumnSource(string Key)
        {
            if (CollumnSettings.ContainsKey(Key))
            {
                return CollumnSettings[Key];
            }
            var list = new List<ColumnDescriptor>();
            CollumnSettings.Add(Key, list);
            return list;
        }

        /// <summary>
        /// Stores nothing; it only raises PropertyChanged with Key, so a binding refreshes only
        /// when Key equals the name of a bound property such as "TileLines".
        /// </summary>
        public void SetColumnSource(string Key)
        {
            OnPropertyChanged(Key);
        }

        /// <summary>
        /// Excluded from XML, so layouts are saved and restored only through the named list
        /// properties below. A key reached only through GetColumnSource lives in memory but is not
        /// written by Serialize.
        /// </summary>
        [XmlIgnoreAttribute]
        public Dictionary<string, List<ColumnDescriptor>> CollumnSettings { get; set; }

        /// <summary>
        /// Same get-or-create pattern as GetColumnSource with a fixed key. The getter assumes
        /// CollumnSettings is not null, which both constructors ensure. The setter rebuilds the
        /// dictionary if it is null and raises no PropertyChanged.
        /// </summary>
        public List<ColumnDescriptor> ResourceHistoryLines
        {
            get
            {
                if (CollumnSettings.ContainsKey("ResourceHistoryLines"))
                {
                    return CollumnSettings["ResourceHistoryLines"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ResourceHistoryLines", list);
                return list;
            }
            set
            {
                // The null guard lets assignment work even after CollumnSettings was set to null.
                // Both branches below leave value stored under the key.
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ResourceHistoryLines")))
                {
                    this.CollumnSettings.Add("ResourceHistoryLines", value);
                }
                else
                {
                    this.CollumnSettings["ResourceHistoryLines"] = value;
                }

            }
        }

        /// <summary>
        /// A newly created list is registered with EnableCollectionSynchronization on synchObj, so
        /// WPF takes that lock when it reads the list from a thread other than its owner. A list
        /// passed in through the setter is not registered here.
        /// </summary>
        public List<ColumnDescriptor> TileLines
        {
            get
            {
                if (CollumnSettings.ContainsKey("TileLines"))
                {
                    return CollumnSettings["TileLines"];
                }
                var list = new List<ColumnDescriptor>();
                BindingOperations.EnableCollectionSynchronization(list, synchObj);
                CollumnSettings.Add("TileLines", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("TileLines")))
                {
                    this.CollumnSettings.Add("TileLines", value);
                }
                else
                {
                    this.CollumnSettings["TileLines"] = value;
                }
                // Notifies after the dictionary is updated, so a bound view that re-reads
                // TileLines gets the new list.
                this.OnPropertyChanged("TileLines");
            }
        }


        /// <summary>
        /// Plain get-or-create getter with no synchronization. Unlike ResourceHistoryLines, its
        /// setter notifies listeners.
        /// </summary>
        public List<ColumnDescriptor> IssueBatches
        {
            get
            {
                if (CollumnSettings.ContainsKey("IssueBatches"))
                {
                    return CollumnSettings["IssueBatches"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("IssueBatches", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("IssueBatches")))
                {
                    this.CollumnSettings.Add("IssueBatches", value);
                }
                else
                {
                    this.CollumnSettings["IssueBatches"] = value;
                }
                this.OnPropertyChanged("IssueBatches");

            }
        }

        /// <summary>
        /// Stored under its own key, separate from IssueBatches, so the two layouts are saved and
        /// restored independently. The setter notifies listeners.
        /// </summary>
        public List<ColumnDescriptor> IssueBatchesWeight
        {
            get
            {
                if (CollumnSettings.ContainsKey("IssueBatchesWeight"))
                {
                    return CollumnSettings["IssueBatchesWeight"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("IssueBatchesWeight", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("IssueBatchesWeight")))
                {
                    this.CollumnSettings.Add("IssueBatchesWeight", value);
                }
                else
                {
                    this.CollumnSettings["IssueBatchesWeight"] = value;
                }
                this.OnPropertyChanged("IssueBatchesWeight");

            }
        }
        /// <summary>
        /// Created lists are registered for cross-thread access as in TileLines. The setter raises
        /// no PropertyChanged, so a bound view keeps the old list until Refresch or
        /// SetColumnSource("IssueHistoryTransaction") is called.
        /// </summary>
        public List<ColumnDescriptor> IssueHistoryTransaction
        {
            get
            {
                if (CollumnSettings.ContainsKey("IssueHistoryTransaction"))
                {
                    return CollumnSettings["IssueHistoryTransaction"];
                }
                var list = new List<ColumnDescriptor>();
                BindingOperations.EnableCollectionSynchronization(list, synchObj);
                CollumnSettings.Add("IssueHistoryTransaction", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("IssueHistoryTransaction")))
                {
                    this.CollumnSettings.Add("IssueHistoryTransaction", value);
                }
                else
                {
                    this.CollumnSettings["IssueHistoryTransaction"] = value;
                }

            }
        }
        /// <summary>
        /// Synchronized on creation and silent on set, the same as IssueHistoryTransaction but
        /// under its own key.
        /// </summary>
        public List<ColumnDescriptor> IssueHistoryLine
        {
            get
            {
                if (CollumnSettings.ContainsKey("IssueHistoryLine"))
                {
                    return CollumnSettings["IssueHistoryLine"];
                }
                var list = new List<ColumnDescriptor>();
                BindingOperations.EnableCollectionSynchronization(list, synchObj);
                CollumnSettings.Add("IssueHistoryLine", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("IssueHistoryLine")))
                {
                    this.CollumnSettings.Add("IssueHistoryLine", value);
                }
                else
                {
                    this.CollumnSettings["IssueHistoryLine"] = value;
                }

            }
        }
        /// <summary>
        /// Synchronized on creation; the setter stores the list without notifying, so callers
        /// refresh bindings through Refresch or SetColumnSource.
        /// </summary>
        public List<ColumnDescriptor> IssueLines
        {
            get
            {
                if (CollumnSettings.ContainsKey("IssueLines"))
                {
                    return CollumnSettings["IssueLines"];
                }
                var list = new List<ColumnDescriptor>();
                BindingOperations.EnableCollectionSynchronization(list, synchObj);
                CollumnSettings.Add("IssueLines", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("IssueLines")))
                {
                    this.CollumnSettings.Add("IssueLines", value);
                }
                else
                {
                    this.CollumnSettings["IssueLines"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout with no notification. It is unrelated to
        /// ReceiptBatchesColumns, which is a separate ObservableCollection kept outside the
        /// dictionary.
        /// </summary>
        public List<ColumnDescriptor> ReceiptLines
        {
            get
            {
                if (CollumnSettings.ContainsKey("ReceiptLines"))
                {
                    return CollumnSettings["ReceiptLines"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ReceiptLines", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ReceiptLines")))
                {
                    this.CollumnSettings.Add("ReceiptLines", value);
                }
                else
                {
                    this.CollumnSettings["ReceiptLines"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create under its own key. It is stored apart from ReceiptHistoryLine, and
        /// its setter does not notify.
        /// </summary>
        public List<ColumnDescriptor> ReceiptHistoryTransaction
        {

            get
            {
                if (CollumnSettings.ContainsKey("ReceiptHistoryTransaction"))
                {
                    return CollumnSettings["ReceiptHistoryTransaction"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ReceiptHistoryTransaction", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ReceiptHistoryTransaction")))
                {
                    this.CollumnSettings.Add("ReceiptHistoryTransaction", value);
                }
                else
                {
                    this.CollumnSettings["ReceiptHistoryTransaction"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout. The setter replaces the stored list without raising
        /// PropertyChanged.
        /// </summary>
        public List<ColumnDescriptor> OperationProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("OperationProperties"))
                {
                    return CollumnSettings["OperationProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("OperationProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("OperationProperties")))
                {
                    this.CollumnSettings.Add("OperationProperties", value);
                }
                else
                {
                    this.CollumnSettings["OperationProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout. The getter needs a non-null CollumnSettings; the setter does
        /// not notify.
        /// </summary>
        public List<ColumnDescriptor> ResourceProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("ResourceProperties"))
                {
                    return CollumnSettings["ResourceProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ResourceProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ResourceProperties")))
                {
                    this.CollumnSettings.Add("ResourceProperties", value);
                }
                else
                {
                    this.CollumnSettings["ResourceProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout under the "IOProperties" key; the setter does not notify.
        /// </summary>
        public List<ColumnDescriptor> IOProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("IOProperties"))
                {
                    return CollumnSettings["IOProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("IOProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("IOProperties")))
                {
                    this.CollumnSettings.Add("IOProperties", value);
                }
                else
                {
                    this.CollumnSettings["IOProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout; the setter replaces the list silently.
        /// </summary>
        public List<ColumnDescriptor> ItemProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("ItemProperties"))
                {
                    return CollumnSettings["ItemProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ItemProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ItemProperties")))
                {
                    this.CollumnSettings.Add("ItemProperties", value);
                }
                else
                {
                    this.CollumnSettings["ItemProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout, stored apart from QCItemProperties; the setter does not
        /// notify.
        /// </summary>
        public List<ColumnDescriptor> QCTestProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("QCTestProperties"))
                {
                    return CollumnSettings["QCTestProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("QCTestProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("QCTestProperties")))
                {
                    this.CollumnSettings.Add("QCTestProperties", value);
                }
                else
                {
                    this.CollumnSettings["QCTestProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout under its own key; the setter does not notify.
        /// </summary>
        public List<ColumnDescriptor> QCItemProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("QCItemProperties"))
                {
                    return CollumnSettings["QCItemProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("QCItemProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("QCItemProperties")))
                {
                    this.CollumnSettings.Add("QCItemProperties", value);
                }
                else
                {
                    this.CollumnSettings["QCItemProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout; the setter replaces the list silently.
        /// </summary>
        public List<ColumnDescriptor> ToolsProperties
        {
            get
            {
                if (CollumnSettings.ContainsKey("ToolsProperties"))
                {
                    return CollumnSettings["ToolsProperties"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ToolsProperties", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ToolsProperties")))
                {
                    this.CollumnSettings.Add("ToolsProperties", value);
                }
                else
                {
                    this.CollumnSettings["ToolsProperties"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout, stored apart from ReceiptHistoryTransaction; the setter does
        /// not notify.
        /// </summary>
        public List<ColumnDescriptor> ReceiptHistoryLine
        {
            get
            {
                if (CollumnSettings.ContainsKey("ReceiptHistoryLine"))
                {
                    return CollumnSettings["ReceiptHistoryLine"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("ReceiptHistoryLine", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("ReceiptHistoryLine")))
                {
                    this.CollumnSettings.Add("ReceiptHistoryLine", value);
                }
                else
                {
                    this.CollumnSettings["ReceiptHistoryLine"] = value;
                }
            }
        }


        /// <summary>
        /// LoadAndCompare replaces this layout with an empty list unless the resource view is
        /// active or the saved list is the nine-column base layout. The setter notifies listeners.
        /// </summary>
        public List<ColumnDescriptor> AddEntryModelResourceList
        {
            get
            {
                if (CollumnSettings.ContainsKey("AddEntryModelResourceList"))
                {
                    return CollumnSettings["AddEntryModelResourceList"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("AddEntryModelResourceList", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("AddEntryModelResourceList")))
                {
                    this.CollumnSettings.Add("AddEntryModelResourceList", value);
                }
                else
                {
                    this.CollumnSettings["AddEntryModelResourceList"] = value;
                }
                this.OnPropertyChanged("AddEntryModelResourceList");
            }
        }
        /// <summary>
        /// Plain get-or-create layout. It is stored separately from OperationBindIn; the setter
        /// does not notify.
        /// </summary>
        public List<ColumnDescriptor> OperationBindOut
        {
            get
            {
                if (CollumnSettings.ContainsKey("OperationBindOut"))
                {
                    return CollumnSettings["OperationBindOut"];
                }
                var list = new List<ColumnDescriptor>();

                CollumnSettings.Add("OperationBindOut", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("OperationBindOut")))
                {
                    this.CollumnSettings.Add("OperationBindOut", value);
                }
                else
                {
                    this.CollumnSettings["OperationBindOut"] = value;
                }
            }
        }
        /// <summary>
        /// Plain get-or-create layout under its own key; the setter replaces the list silently.
        /// </summary>
        public List<ColumnDescriptor> OperationBindIn
        {
            get
            {
                if (CollumnSettings.ContainsKey("OperationBindIn"))
                {
                    return CollumnSettings["OperationBindIn"];
                }
                var list = new List<ColumnDescriptor>();
                
                CollumnSettings.Add("OperationBindIn", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("OperationBindIn")))
                {
                    this.CollumnSettings.Add("OperationBindIn", value);
                }
                else
                {
                    this.CollumnSettings["OperationBindIn"] = value;
                }
            }
        }

        /// <summary>
        /// Plain get-or-create layout, the last named key; the setter does not notify.
        /// </summary>
        public List<ColumnDescriptor> QuickBookingLines
        {
            get
            {
                if (CollumnSettings.ContainsKey("QuickBookingLines"))
                {
                    return CollumnSettings["QuickBookingLines"];
                }
                var list = new List<ColumnDescriptor>();
                CollumnSettings.Add("QuickBookingLines", list);
                return list;
            }
            set
            {
                if (this.CollumnSettings == null)
                {
                    this.CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
                }
                if (!(this.CollumnSettings.ContainsKey("QuickBookingLines")))
                {
                    this.CollumnSettings.Add("QuickBookingLines", value);
                }
                else
                {
                    this.CollumnSettings["QuickBookingLines"] = value;
                }
            }
        }

        /// <summary>
        /// Lock object given to EnableCollectionSynchronization for the four synchronized lists.
        /// Field initializers run before constructor bodies, so it exists before any getter can be
        /// reached. As a private field it is not serialized.
        /// </summary>
        object synchObj = new object();
        
        /// <summary>
        /// Used by XmlSerializer, which needs a public parameterless constructor, and so by
        /// Deserialize. It creates the empty dictionary that the named getters need during
        /// deserialization, plus an empty ReceiptBatchesColumns. Save stays null here.
        /// </summary>
        public ColumnManager()
        {
            CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();
            ReceiptBatchesColumns = new ObservableCollection<ColumnDescriptor>();
        }

        /// <summary>
        /// Shared NLog logger for ExecSave's success and failure messages.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Excluded from XML. The setter raises PropertyChanged on every assignment, even when the
        /// value does not change.
        /// </summary>
        [XmlIgnoreAttribute]
        public bool CanChange
        {
            get { return _CanChange; }
            set
            {
                _CanChange = value; OnPropertyChanged("CanChange");
            }
        }


        /// <summary>
        /// Builds the live instance. The default receipt batch columns must exist before
        /// LoadAndCompare, because it copies saved state onto them. A null or empty value keeps the
        /// defaults and an empty dictionary. Malformed XML makes Deserialize throw, and nothing
        /// here catches it, so the constructor fails.
        /// </summary>
        public ColumnManager(string value)
        {
          

            // Default receipt batch columns generated from the UDF definitions for material batch
            // data; their elements are copied into a new ObservableCollection below.
            var dummy = PickAndPack.MaterialData.BatchSerialData.GenerateBaseReceiptColumns(UDFManager.GetUDFs(ObjectTypes.MaterialBatchesData, "CT_PF_PRE2"));
            // Reset to an empty dictionary so the named getters work even when no saved text is
            // given.
            CollumnSettings = new Dictionary<string, List<ColumnDescriptor>>();

            ReceiptBatchesColumns = new ObservableCollection<ColumnDescriptor>(dummy);
            if (!String.IsNullOrEmpty(value))      
                LoadAndCompare(value);           

            // Created last, so only instances built by this constructor can save.
            Save = new BaseCommand(CanSave, ExecSave);

        }

        /// <summary>
        /// True only for a list of exactly nine descriptors whose Name values follow the fixed
        /// sequence in order: LineStatus, DocNum, ItemCode, PlannedQty and so on up to StartRun. A
        /// null list, a different count, or a renamed or moved column gives false.
        /// </summary>
        private bool IsBaseList(List<ColumnDescriptor> lst)
        {

            if (lst == null)
                return false;

            if (lst.Count != 9)
                return false;

            if (lst[0].Name == "LineStatus" && lst[1].Name == "DocNum" && lst[2].Name == "ItemCode" &&
                lst[3].Name == "PlannedQty" && lst[4].Name == "OprCode" && lst[5].Name == "PlanedStartDate" &&
                lst[6].Name == "ReportedQty" && lst[7].Name == "AssignedTo" && lst[8].Name == "StartRun")
                return true;
            
            return false;

        }

        /// <summary>
        /// Merges saved settings into this instance instead of replacing it. The current default
        /// receipt batch columns decide which columns exist, and the saved copy only supplies their
        /// state.
        /// </summary>
        private void LoadAndCompare(String value)
        {
            var Settings = this.Deserialize(value);
            if (Settings != null)
            {
                // Outside the resource view, a saved AddEntryModelResourceList that differs from
                // the nine-column base layout, or that is missing, is replaced by an empty list.
                // When IsRscView is set, it is kept as saved.
                if (!BaseModel.IsRscView && !IsBaseList(Settings.AddEntryModelResourceList))
                    Settings.AddEntryModelResourceList = new List<ColumnDescriptor>();

                // Matching is by DbKey. A default column found in the saved list takes its
                // Visibility and Position, and one not found keeps its defaults. Saved columns
                // with no default counterpart are dropped. With duplicate DbKeys, only the first
                // saved match counts.
                foreach (var item in ReceiptBatchesColumns)
                {
                    var theSame = Settings.ReceiptBatchesColumns.FirstOrDefault((p) => p.DbKey == item.DbKey);
                    if (theSame != null)
                    {
                        item.Visibility = theSame.Visibility;
                        item.Position = theSame.Position;
                    }

                }
                // The loaded dictionary replaces this one, carrying the AddEntryModelResourceList
                // decision above. AllItemsColumns from the loaded copy is not taken over.
                CollumnSettings = Settings.CollumnSettings;
            }

        }



        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. The name is passed on unchecked,
        /// which is how Refresch and SetColumnSource address dictionary keys.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));

        }

        private ObservableCollection<ColumnDescriptor> _ReceiptBatchesColumns;

        /// <summary>
        /// Kept outside CollumnSettings and serialized as its own element. LoadAndCompare reads it
        /// from the loaded copy to restore column state by DbKey.
        /// </summary>
        public ObservableCollection<ColumnDescriptor> ReceiptBatchesColumns
        {

            get { return _ReceiptBatchesColumns; }
            set { _ReceiptBatchesColumns = value; this.OnPropertyChanged("ReceiptBatchesColumns"); }
        }
        /// <summary>
        /// Serialized with the other public properties, but neither constructor sets it, so it
        /// stays null until assigned and LoadAndCompare does not restore it.
        /// </summary>
        public ObservableCollection<ColumnDescriptor> AllItemsColumns
        {
            get { return _AllItemsColumns; }
            set { _AllItemsColumns = value; this.OnPropertyChanged("AllItemsColumns"); }
        }
        private ObservableCollection<ColumnDescriptor> _AllItemsColumns;

        /// <summary>
        /// Writes the text into a memory stream as UTF-16, which StreamWriter begins with a byte
        /// order mark. It then rewinds and lets XmlSerializer read the stream. This matches the
        /// utf-16 declaration that the StringBuilder-based Serialize writes. Malformed XML or an
        /// unexpected root element throws InvalidOperationException.
        /// </summary>
        private ColumnManager Deserialize(String text)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                using (var writer = new System.IO.StreamWriter(stream, System.Text.Encoding.Unicode))
                {
                    writer.Write(text);
                    writer.Flush();
                    // Flush and seek are both needed: without Flush the buffered characters would
                    // not reach the stream, and without the seek the serializer would start
                    // reading at its end.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    XmlSerializer serializer = new XmlSerializer(typeof(ColumnManager));
                    var obj = serializer.Deserialize(stream) as ColumnManager;
                   return obj;
                }


            }

        }
        /// <summary>
        /// Writes this instance to a caller's XmlWriter. XmlSerializer calls the getter of every
        /// public read/write property not marked XmlIgnore. So each named layout getter runs and
        /// adds an empty list for any key still missing, while CollumnSettings, CanChange and Save
        /// are skipped.
        /// </summary>
        public void Serialize(XmlWriter writer)
        {

            XmlSerializer serializer = new XmlSerializer(typeof(ColumnManager));
            serializer.Serialize(writer, this);
            
        }

        #region Commands
        /// <summary>
        /// Excluded from XML. It is null on instances built by the parameterless constructor,
        /// including those that Deserialize produces.
        /// </summary>
        [XmlIgnore]
        public BaseCommand Save { get; set; }
        /// <summary>
        /// The command is always enabled, whatever the parameter.
        /// </summary>
        bool CanSave(object para)
        {
            return true;
        }
        /// <summary>
        /// Serializes, then sends synchronously, and logs "Saved" only after SaveToEmpl returns.
        /// Waiting on the client task's Result wraps failures in AggregateException, which is
        /// logged through its inner exception without a message box. Any other exception is logged
        /// and also shown to the user.
        /// </summary>
        void ExecSave(object para)
        {

            try
            {

                var text = this.Serialize();
                SaveToEmpl(text);

                logger.Log(LogLevel.Info, "Saved");

            }
            catch (AggregateException error)
            {
                if (error.InnerException != null)
                    logger.LogException(LogLevel.Error, error.InnerException.Message, error.InnerException);
                else
                    logger.LogException(LogLevel.Error, error.Message, error);

            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message,ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Packs the XML with BaseModel.EmployeeID and blocks on Result until the AppEngine command
        /// finishes. The returned value is not inspected, so only a thrown exception marks a
        /// failure.
        /// </summary>
        private void SaveToEmpl(String xml)
        {

            CustomizationSettingsData settings = new CustomizationSettingsData();
            settings.emplID = BaseModel.EmployeeID;
            settings.serializedData = xml;
            var result = BaseModel.AppEngineClient.Commands.SaveColumnSettingsToEmployee(settings).Result;
        }



        /// <summary>
        /// Serializes into a StringBuilder. The writer is flushed and disposed before ToString, so
        /// all buffered output, including closing tags, is in the builder.
        /// </summary>
        private String Serialize()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            using (var writer = System.Xml.XmlWriter.Create(sb))
            {

                Serialize(writer);

                writer.Flush();
            }
        
            return sb.ToString();
        }


        #endregion Command


    }
}
