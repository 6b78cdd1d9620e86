/*
 * Models a child row in a collection of word entries whose fields track their own changes and
 * expose extra display-only columns. Each property setter stores a value only when it differs,
 * then, if RaiseEvents is on, sets NeedUpdate and raises that property's change event. InitChild
 * registers the DS_ display properties under short field names in List_DynamicFields before the
 * base initialisation runs. The DS_ getters derive the row number from CurrentPos and look up the
 * word name and remarks through ItemUtils using the shared Token.
 */
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    class ResourcePropertyWords : ChildBeans, IResourcePropertyWords
    {
        public ResourcePropertyWords(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ResourcePropertyWords(bool master) : base(master)
        {
        }

        public ResourcePropertyWords(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        private string _code = string.Empty;
        public string Code
        {
            get { return _code; }
            set
            {
                // Assigning an equal value does nothing, so reloading the same code neither marks
                // the row dirty nor raises CodeChanged; with RaiseEvents off, a new value is
                // stored but NeedUpdate and the event are left untouched.
                if (_code != value)
                {
                    _code = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CodeChanged;

        private int _lineId;
        public int LineId
        {
            get { return _lineId; }
            set
            {
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LineIdChanged;

        private string _object = string.Empty;
        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler ObjectChanged;

        private int _logInst;
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler LogInstChanged;

        private string _u_WordCode = string.Empty;
        public string U_WordCode
        {
            get { return _u_WordCode; }
            set
            {
                if (_u_WordCode != value)
                {
                    _u_WordCode = value;
                    if (RaiseEvents) NeedUpdate = true;
                    if (U_WordCodeChanged != null && RaiseEvents) U_WordCodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_WordCodeChanged;

        /// <summary>
        /// Iterates over the rows of this collection through ChildBeansEnum, typed as
        /// IResourcePropertyWords.
        /// </summary>
        public IEnumerator<IResourcePropertyWords> GetEnumerator()
        {
            return new ChildBeansEnum<IResourcePropertyWords>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Each entry pairs a read-only DS_ property with the field name it is shown under, for
            // example DS_WordName with WrdNameDs.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            List_DynamicFields.Add("DS_WordName", "WrdNameDs");
            List_DynamicFields.Add("DS_WordRemarks", "WrdRmkDs");
            base.InitChild();
        }

        /// <summary>
        /// CurrentPos is zero-based here, so position 0 is shown as row "1" and position 4 as row
        /// "5".
        /// </summary>
        public string DS_RowNumber { get { return (this.CurrentPos + 1).ToString(); } }
        /// <summary>
        /// A null or empty U_WordCode skips the lookup and gives an empty string; otherwise the
        /// name is looked up again on every read.
        /// </summary>
        public string DS_WordName { get { return (string.IsNullOrEmpty(this.U_WordCode) ? string.Empty : Tools.ItemUtils.ItemDetails.GetItemDetailWordName(Token, this.U_WordCode)); } }
        public string DS_WordRemarks { get { return (string.IsNullOrEmpty(this.U_WordCode) ? string.Empty : Tools.ItemUtils.ItemDetails.GetItemDetailWordRemarks(Token, this.U_WordCode)); } }

        /// <summary>
        /// Only U_WordCode decides whether the row counts as filled; values in Code, Object, LineId
        /// or LogInst do not change the result.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(this.U_WordCode))
                return true;
            return false;
        }
    }
}
