/*
 * Holds one row of label-field data in a child collection, with code, line id, object, log
 * instance and three label-definition values. Each setter stores a value only when it differs from
 * the current one. When RaiseEvents is true, the setter then marks the row as needing an update
 * and raises the matching changed event. A one-based row number is derived from the collection's
 * position, and a row counts as filled only once its label-field name is set.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using System.Collections;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    [Log]
    class PrintLabelDefinitionLabelFields : ChildBeans, IPrintLabelDefinitionLabelFields
    {
        /// <summary>
        /// Starts as an empty string rather than null, so the getter returns "" for a row that was
        /// never assigned.
        /// </summary>
        string _code = string.Empty;
        public event EventHandler CodeChanged;
        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                // Assigning the value already held does nothing, so no update flag is set and no
                // event fires.
                if (this._code != value)
                {
                    this._code = value;
                    // With RaiseEvents false the value is still stored, but the row is not marked
                    // for update and no event is raised. The flag is set before the handler runs,
                    // so a handler already sees the row as changed.
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.CodeChanged && RaiseEvents) this.CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        int _lineId;
        public event EventHandler LineIdChanged;
        public int LineId
        {
            get
            {
                return this._lineId;
            }
            set
            {
                if (this._lineId != value)
                {
                    this._lineId = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.LineIdChanged && RaiseEvents) this.LineIdChanged(this, EventArgs.Empty);
                }
            }
        }

        string _object = string.Empty;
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
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.ObjectChanged && RaiseEvents) this.ObjectChanged(this, EventArgs.Empty);
                }
            }
        }

        int _logInst;
        public event EventHandler LogInstChanged;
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
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.LogInstChanged && RaiseEvents) this.LogInstChanged(this, EventArgs.Empty);
                }
            }
        }

        int _u_LabelDFFieldType;
        public event EventHandler U_LabelDFFieldTypeChanged;
        public int U_LabelDFFieldType
        {
            get
            {
                return this._u_LabelDFFieldType;
            }
            set
            {
                if (this._u_LabelDFFieldType != value)
                {
                    this._u_LabelDFFieldType = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.U_LabelDFFieldTypeChanged && RaiseEvents) this.U_LabelDFFieldTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        string _u_LabelDFObjectType = string.Empty;
        public event EventHandler U_LabelDFObjectTypeChanged;
        public string U_LabelDFObjectType
        {
            get
            {
                return this._u_LabelDFObjectType;
            }
            set
            {
                if (this._u_LabelDFObjectType != value)
                {
                    this._u_LabelDFObjectType = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.U_LabelDFObjectTypeChanged && RaiseEvents) this.U_LabelDFObjectTypeChanged(this, EventArgs.Empty);
                }
            }
        }

        string _u_LabelDFName = string.Empty;
        public event EventHandler U_LabelDFNameChanged;
        public string U_LabelDFName
        {
            get
            {
                return this._u_LabelDFName;
            }
            set
            {
                if (this._u_LabelDFName != value)
                {
                    this._u_LabelDFName = value;
                    if (RaiseEvents) this.NeedUpdate = true;
                    if (null != this.U_LabelDFNameChanged && RaiseEvents) this.U_LabelDFNameChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Each constructor only passes its arguments to the base collection and adds no setup of
        /// its own.
        /// </summary>
        public PrintLabelDefinitionLabelFields(bool master)
            : base(master)
        {

        }

        public PrintLabelDefinitionLabelFields(ChildBeans childBeans)
            : base(childBeans)
        {

        }
        public PrintLabelDefinitionLabelFields(bool master, IUDOBean masterbean)
            : base(master, masterbean)
        {

        }

        public string DsRowNum
        {
            // CurrentPos is zero-based, so the row at position 0 reports "1" and the row at
            // position 4 reports "5".
            get { return (this.CurrentPos + 1).ToString(); }
        }

        public override void InitChild()
        {
            // Pairs the DsRowNum property with the name "RowNoUds" in the base's dynamic field
            // list.
            List_DynamicFields.Add("DsRowNum", "RowNoUds");
        }

        public override bool IsRowFilled()
        {
            // Only U_LabelDFName decides this. A row with a code and line id but a null or empty
            // name is still treated as unfilled.
            return !(string.IsNullOrEmpty(this.U_LabelDFName));
        }

        /// <summary>
        /// Hides the base enumerator with one that yields rows through the
        /// IPrintLabelDefinitionLabelFields interface.
        /// </summary>
        public new IEnumerator<IPrintLabelDefinitionLabelFields> GetEnumerator()
        {
            return new ChildBeansEnum<IPrintLabelDefinitionLabelFields>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path calls the typed enumerator, so both kinds of foreach walk the
            // rows the same way.
            return this.GetEnumerator();
        }
    }
}
