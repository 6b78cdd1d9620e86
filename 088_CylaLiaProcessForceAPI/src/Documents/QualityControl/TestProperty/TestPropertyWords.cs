/*
 * Exposes one row of word data for a test property as typed properties, each of which reads and
 * writes one FieldDictionary entry keyed by its own name. Instances are built through three
 * constructors that pass their arguments straight to ChildBeans, and enumeration runs through a
 * ChildBeansEnum wrapped around this object. InitChild sets the row-number name and registers two
 * string declarations before the base setup runs. IsRowFilled decides whether a row counts as
 * filled by looking only at U_WordCode.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty
{
    class TestPropertyWords : ChildBeans, ITestPropertyWords
    {
        /// <summary>
        /// Every property below uses its own name as the FieldDictionary key in both get and set,
        /// so renaming a property without changing its key string breaks that link.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public string DS_WordName
        {
            get
            {
                return FieldDictionary["DS_WordName"].Value;
            }
            set
            {
                FieldDictionary["DS_WordName"].Value = value;
            }
        }

        public string DS_WordRemarks
        {
            get
            {
                return FieldDictionary["DS_WordRemarks"].Value;
            }
            set
            {
                FieldDictionary["DS_WordRemarks"].Value = value;
            }
        }

        public string DS_WordTableCode
        {
            get
            {
                return FieldDictionary["DS_WordTableCode"].Value;
            }
            set
            {
                FieldDictionary["DS_WordTableCode"].Value = value;
            }
        }

        /// <summary>
        /// LineId and LogInst hand back the entry's Value as an int, unlike the string-typed
        /// properties around them.
        /// </summary>
        public int LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public int LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public string U_WordCode
        {
            get
            {
                return FieldDictionary["U_WordCode"].Value;
            }
            set
            {
                FieldDictionary["U_WordCode"].Value = value;
            }
        }

        /// <summary>
        /// Yields ITestPropertyWords items through a ChildBeansEnum built on this object; the
        /// non-generic version below returns this same enumerator.
        /// </summary>
        public IEnumerator<ITestPropertyWords> GetEnumerator()
        {
            return new ChildBeansEnum<ITestPropertyWords>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public TestPropertyWords(ChildBeans childBeans) : base(childBeans)
        { }

        public TestPropertyWords(bool master) : base(master)
        { }

        public TestPropertyWords(bool master, IUDOBean masterbean) : base(master, masterbean)
        { }

        #region Init

        public override void InitChild()
        {
            // Sets the row-number name, then registers DS_WordName as WrdNameDs and DS_WordRemarks
            // as WrdRmkDs, both typed string, before calling base.InitChild, so both declarations
            // are already added when the base setup runs.
            RowNumUDS = "RowNoDs";
            UDSDeclaration DS_WordNameUDS;
            DS_WordNameUDS = new UDSDeclaration("DS_WordName", "WrdNameDs", typeof(string));
            UDSDeclaration.Add(DS_WordNameUDS);
            UDSDeclaration DS_WordRemarksUDS;
            DS_WordRemarksUDS = new UDSDeclaration("DS_WordRemarks", "WrdRmkDs", typeof(string));
            UDSDeclaration.Add(DS_WordRemarksUDS);
            base.InitChild();
        }

        #endregion

        public override bool IsRowFilled()
        {
            // Only U_WordCode is checked: a row with Code and DS_WordName set but U_WordCode null
            // or "" returns false.
            if (!string.IsNullOrEmpty(U_WordCode)) return true;
            return false;
        }
    }
}
