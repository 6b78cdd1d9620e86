/*
 * Holds word entries for an item property as a child bean collection with a current row position.
 * Each setter changes its backing field only when the value differs. It then marks the row as
 * needing update and raises the matching changed event, but only while RaiseEvents is on. The DS_
 * properties are computed on each read: a one-based row number from CurrentPos, and the word name
 * and remarks looked up through Token by U_WordCode. InitChild registers these computed properties
 * as dynamic fields, and enumeration walks the rows through ChildBeansEnum.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemProperty
{
    internal class ItemPropertyWords : ChildBeans, IItemPropertyWords, IUDOChildBean, IEnumerable<IItemPropertyWords>
    {
        public event EventHandler CodeChanged;

        private string _code = string.Empty;
        /// <summary>
        /// Assigning an equal value does nothing, so neither NeedUpdate nor CodeChanged fires; with
        /// RaiseEvents off, the value still changes but silently.
        /// </summary>
        public string Code { get { return _code; } set { if (_code != value) { _code = value; if (RaiseEvents) NeedUpdate = true; if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty); } } }


        public event EventHandler LineIdChanged;

        private int _lineId;
        public int LineId { get { return _lineId; } set { if (_lineId != value) { _lineId = value; if (RaiseEvents) NeedUpdate = true; if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, EventArgs.Empty); } } }


        public event EventHandler ObjectChanged;

        private string _object = string.Empty;
        public string Object { get { return _object; } set { if (_object != value) { _object = value; if (RaiseEvents) NeedUpdate = true; if (ObjectChanged != null && RaiseEvents) ObjectChanged(this, EventArgs.Empty); } } }

        public event EventHandler LogInstChanged;
        private int _logInst;
        public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (RaiseEvents) NeedUpdate = true; if (LogInstChanged != null && RaiseEvents) LogInstChanged(this, EventArgs.Empty); } } }

        public event EventHandler U_WordCodeChanged;
        private string _u_WordCode = string.Empty;
        public string U_WordCode { get { return _u_WordCode; } set { if (_u_WordCode != value) { _u_WordCode = value; if (RaiseEvents) NeedUpdate = true; if (U_WordCodeChanged != null && RaiseEvents) U_WordCodeChanged(this, System.EventArgs.Empty); } } }
        /// <summary>
        /// Converts the zero-based CurrentPos to a display number, e.g. CurrentPos 0 gives "1".
        /// </summary>
        public string DS_RowNumber { get => (this.CurrentPos + 1).ToString(); }
        /// <summary>
        /// Returns empty without a lookup when no word code is set; otherwise every read repeats
        /// the lookup, as nothing is cached.
        /// </summary>
        public string DS_WordName { get { if (string.IsNullOrEmpty(U_WordCode)) return string.Empty; return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailWordName(Token, U_WordCode); } }
        public string DS_WordRemarks { get { if (string.IsNullOrEmpty(U_WordCode)) return string.Empty; return CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailWordRemarks(Token, U_WordCode); } }

        public ItemPropertyWords(ChildBeans childBeans) : base(childBeans)
        {
        }

        public ItemPropertyWords(bool master) : base(master)
        {
        }

        public ItemPropertyWords(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        public override void InitChild()
        {
            // Each computed property name is paired with its dynamic field key, and these are
            // added before base.InitChild runs.
            List_DynamicFields.Add("DS_RowNumber", "RowNoDs");
            List_DynamicFields.Add("DS_WordName", "WrdNameDs");
            List_DynamicFields.Add("DS_WordRemarks", "WrdRmkDs");
            base.InitChild();
        }


        /// <summary>
        /// A row counts as filled only when U_WordCode is non-empty; the other fields are not
        /// checked.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !string.IsNullOrEmpty(U_WordCode);
        }


        public IEnumerator<IItemPropertyWords> GetEnumerator()
        {
            return new ChildBeansEnum<IItemPropertyWords>(this);
        }

        /// <summary>
        /// Non-generic enumeration forwards to the typed enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
