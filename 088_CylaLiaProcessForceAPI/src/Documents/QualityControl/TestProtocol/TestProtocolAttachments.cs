/*
 * Represents the attachment rows of a test protocol as a child collection whose fields are stored
 * in FieldDictionary under their column names. InitChild wires ValueChanged to a handler. When
 * U_FullPath is set, that handler splits the path into U_Path and U_FileName and stamps U_AttDate
 * with the company date. IsRowFilled judges a row from those derived fields, and enumeration
 * yields the rows as ITestProtocolAttachments.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    class TestProtocolAttachments : CylaLia.ProcessForce.API.Core.ChildBeans, ITestProtocolAttachments
    {
        public TestProtocolAttachments(ChildBeans childBeans) : base(childBeans)
        {
        }

        public TestProtocolAttachments(bool master) : base(master)
        {
        }

        public TestProtocolAttachments(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        [Log]
        public override void InitChild()
        {
            this.RowNumUDS = "AttRowDs";
            base.InitChild();

            // Subscribed after base initialization, so any ValueChanged raised inside
            // base.InitChild does not reach the handler.
            this.ValueChanged += TestProtocolAttachments_ValueChanged;

        }

        void TestProtocolAttachments_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            
            var propName = eventArgs.PropertyName;

            // Only U_FullPath changes are acted on; other property changes have no effect here.
            switch(propName)
            {
                case nameof(this.U_FullPath):
                    OnU_FullPathChanged(sender,eventArgs);
                    break;
            }

        }

        void OnU_FullPathChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var fullPath = this.U_FullPath;
            // Example: "C:\Docs\report.pdf" gives U_Path "C:\Docs" and U_FileName "report.pdf". A
            // root such as "C:\" gives a null directory and an empty file name.
            if (!string.IsNullOrEmpty(fullPath))
            {
                this.U_Path = Path.GetDirectoryName(fullPath);
                // The date comes from the connection identified by Token, not from the local
                // clock.
                this.U_AttDate = ConnectionHolder.GetCompanyDate(Token);
                this.U_FileName = Path.GetFileName(fullPath);
            }
            else
            {
                // Clearing the path leaves U_AttDate unchanged; IsRowFilled still fails because
                // the path and file name are empty.
                this.U_Path = "";
                this.U_FileName = "";
            }
        }

        [Log]
        public override bool IsRowFilled()
        {

            // The date check compares only the day, formatted in invariant culture, so any time on
            // 1899-12-30 counts as unset, just as MinValue and MaxValue do.
            return (!string.IsNullOrEmpty(this.U_Path) && !string.IsNullOrEmpty(this.U_FileName) && this.U_AttDate != DateTime.MinValue
                 && this.U_AttDate != DateTime.MaxValue && this.U_AttDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) != "1899-12-30");
        }

        /// <summary>
        /// Hides the inherited Code, so reads and writes go through this row's field dictionary.
        /// </summary>
        new public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }
        
        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public DateTime U_AttDate
        {
            get { return FieldDictionary["U_AttDate"].Value; }
            set { FieldDictionary["U_AttDate"].Value = value; }
        }

        public string U_FileName
        {
            get { return FieldDictionary["U_FileName"].Value; }
            set { FieldDictionary["U_FileName"].Value = value; }
        }

        public string U_Path
        {
            get { return FieldDictionary["U_Path"].Value; }
            set { FieldDictionary["U_Path"].Value = value; }
        }

        public string U_FullPath
        {
            get { return FieldDictionary["U_FullPath"].Value; }
            set { FieldDictionary["U_FullPath"].Value = value; }
        }

        [Log]
        new public IEnumerator<ITestProtocolAttachments> GetEnumerator()
        {
            // Walks this collection as ITestProtocolAttachments rows; the non-generic enumerator
            // below returns this one.
            return new ChildBeansEnum<ITestProtocolAttachments>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
