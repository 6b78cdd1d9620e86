/*
 * Exposes the attachment rows of an item-details record as typed properties over a shared field
 * dictionary keyed by column name, and as an enumerable of those rows. After InitChild subscribes
 * to ValueChanged, setting U_FullPath splits the path into directory and file name and stamps the
 * company date from the connection. Clearing U_FullPath empties both parts. IsRowFilled then
 * judges a row by those derived fields, while DS_RowNumber gives the one-based position of the
 * current row.
 */
namespace CylaLia.ProcessForce.API.Documents.ItemDetails {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CylaLia.ProcessForce.API.Core;

    class ItemDetailsAttachments : CylaLia.ProcessForce.API.Core.ChildBeans, IItemDetailsAttachments, CylaLia.ProcessForce.API.Core.IUDOChildBean, System.Collections.Generic.IEnumerable<IItemDetailsAttachments> {
        
        public event System.EventHandler CodeChanged;
        
        public string Code {
            get {
                // A direct cast, so a stored null comes back as null, but a value of another type
                // throws InvalidCastException.
                return ((string)(this.FieldDictionary["Code"].Value));
            }
            set {
                this.FieldDictionary["Code"].Value = value;
            }
        }
        
        public event System.EventHandler LineIdChanged;
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int LineId {
            get {
                // Unboxing to int throws if the stored value is null or is boxed as a different
                // numeric type.
                return ((int)(this.FieldDictionary["LineId"].Value));
            }
            set {
                this.FieldDictionary["LineId"].Value = value;
            }
        }
        
        public event System.EventHandler ObjectChanged;
        
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Object {
            get {
                return ((string)(this.FieldDictionary["Object"].Value));
            }
            set {
                this.FieldDictionary["Object"].Value = value;
            }
        }
        
        public event System.EventHandler LogInstChanged;
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int LogInst {
            get {
                return ((int)(this.FieldDictionary["LogInst"].Value));
            }
            set {
                this.FieldDictionary["LogInst"].Value = value;
            }
        }
        
        public event System.EventHandler U_FullPathChanged;
        
        [System.ComponentModel.DefaultValueAttribute("")]
        public string U_FullPath {
            get {
                return ((string)(this.FieldDictionary["U_FullPath"].Value));
            }
            set {
                this.FieldDictionary["U_FullPath"].Value = value;
            }
        }
        
        public event System.EventHandler U_AttPathChanged;
        
        [System.ComponentModel.DefaultValueAttribute("")]
        public string U_AttPath {
            get {
                return ((string)(this.FieldDictionary["U_AttPath"].Value));
            }
            set {
                this.FieldDictionary["U_AttPath"].Value = value;
            }
        }
        
        public event System.EventHandler U_AttFileNameChanged;
        
        [System.ComponentModel.DefaultValueAttribute("")]
        public string U_AttFileName {
            get {
                return ((string)(this.FieldDictionary["U_AttFileName"].Value));
            }
            set {
                this.FieldDictionary["U_AttFileName"].Value = value;
            }
        }
        
        public event System.EventHandler U_AttDateChanged;
        
        public System.DateTime U_AttDate {
            get {
                // Unboxing to DateTime throws if the field holds null, so the field must already
                // carry a date value.
                return ((System.DateTime)(this.FieldDictionary["U_AttDate"].Value));
            }
            set {
                this.FieldDictionary["U_AttDate"].Value = value;
            }
        }
        
        /// <summary>
        /// Hides the base enumerator so that foreach yields IItemDetailsAttachments rows through
        /// ChildBeansEnum.
        /// </summary>
        public new System.Collections.Generic.IEnumerator<IItemDetailsAttachments> GetEnumerator() {
            return new ChildBeansEnum<IItemDetailsAttachments>(this);
        }
        
        /// <summary>
        /// The non-generic interface path routes to the typed enumerator above, so both ways of
        /// walking the rows behave the same.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        
        public string DS_RowNumber {
            get {
                // CurrentPos is zero-based, so the first row (CurrentPos 0) shows "1".
                return ((this.CurrentPos + 1).ToString());
            }
        }
        
        public ItemDetailsAttachments(CylaLia.ProcessForce.API.Core.ChildBeans childBeans) : 
                base(childBeans) {
        }
        
        public ItemDetailsAttachments(bool master) : 
                base(master) {
        }
        
        public ItemDetailsAttachments(bool master, CylaLia.ProcessForce.API.Core.IUDOBean masterbean) : 
                base(master, masterbean) {
        }
        
        public override void InitChild() {
            // Maps the computed DS_RowNumber property to the AttRowNoDs column, and names the same
            // column as the row-number source.
            this.List_DynamicFields.Add("DS_RowNumber", "AttRowNoDs");
            this.RowNumUDS = "AttRowNoDs";
            this.ValueChanged += new CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventHandler(ItemDetailsAttachments_ValueChanged);
        }

        private void ItemDetailsAttachments_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs) {
            // Only a change to U_FullPath is acted on, so the handler's own writes to U_AttPath,
            // U_AttFileName and U_AttDate never re-enter it.
            if (eventArgs.PropertyName == "U_FullPath")
                this.OnU_FullPathChanged(sender, eventArgs);
        }
        private void OnU_FullPathChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs) {
            var path = this.U_FullPath;
            if (!string.IsNullOrEmpty(path))
            {
                // For example, "C:\docs\spec.pdf" gives U_AttPath "C:\docs" and, below,
                // U_AttFileName "spec.pdf".
                this.U_AttPath = System.IO.Path.GetDirectoryName(path);
                // The date comes from the company connection for this bean's Token, not from the
                // local clock.
                this.U_AttDate = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(this.Token);
                this.U_AttFileName = System.IO.Path.GetFileName(path);
            }
            else
            {
                // U_AttDate keeps its old value here, but the row still fails IsRowFilled because
                // both path parts are now empty.
                this.U_AttPath = "";
                this.U_AttFileName = "";
            }
        }
        
        public override bool IsRowFilled() {
            // A row counts as filled only when path and file name are non-empty and the date is
            // neither MinValue nor MaxValue. A date that formats to 1899-12-30 under the invariant
            // culture is also rejected.
            return (!string.IsNullOrEmpty(this.U_AttPath) && !string.IsNullOrEmpty(this.U_AttFileName) && this.U_AttDate != System.DateTime.MinValue && this.U_AttDate != System.DateTime.MaxValue && this.U_AttDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) != "1899-12-30");
        }
    }
}
