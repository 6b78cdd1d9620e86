/*
 * Child rows of a downtime document. Each row exposes reason code, remarks, type and reason name,
 * all read and written through the inherited FieldDictionary by field name. InitChild adds a
 * ReasonName column declaration. The rows enumerate as IDownTimeLines.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.DownTime
{
    internal class DownTimeLines : ChildBeans, IDownTimeLines
    {
        public string U_ReasonCode { get => this.FieldDictionary["U_ReasonCode"].Value; set => this.FieldDictionary["U_ReasonCode"].Value = value; }

        public string U_Remarks { get => this.FieldDictionary["U_Remarks"].Value; set => this.FieldDictionary["U_Remarks"].Value = value; }
        public string U_Type { get => this.FieldDictionary["U_Type"].Value; set => this.FieldDictionary["U_Type"].Value = value; }


        /// <summary>
        /// Unlike the U_ prefixed fields, ReasonName matches the UDSDeclaration that InitChild
        /// adds.
        /// </summary>
        public string ReasonName { get => this.FieldDictionary[nameof(ReasonName)].Value; set => this.FieldDictionary[nameof(ReasonName)].Value = value; }

        public DownTimeLines(bool master)
            : base(master)
        {
        }
        public DownTimeLines(ChildBeans childBeans) : base(childBeans)
        {

        }
        public DownTimeLines(bool master, IUDOBean ub)
            : base(master, ub)
        {
        }
        public override void InitChild()
        {
            // Base initialization runs before this class adds its ReasonName declaration and sets
            // the row number name.
            base.InitChild();

            var us = new UDSDeclaration("ReasonName", "ReasonName", typeof(string));
            this.UDSDeclaration.Add(us);

            RowNumUDS = "RowNum";
        }
        public override bool IsRowFilled()
        {
            // A row counts as filled only when U_ReasonCode is neither null nor empty, so remarks
            // or type alone leave it unfilled.
            return !String.IsNullOrEmpty(this.U_ReasonCode);
        }

        public IEnumerator<IDownTimeLines> GetEnumerator()
        {
            // Wraps this collection in a ChildBeansEnum typed as IDownTimeLines.
            return new ChildBeansEnum<IDownTimeLines>(this);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration delegates to the typed enumerator.
            return GetEnumerator();
        }
    }


}
