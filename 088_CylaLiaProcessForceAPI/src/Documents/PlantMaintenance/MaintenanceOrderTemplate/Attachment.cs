/*
 * Exposes one attachment row of a maintenance order template as typed properties, each reading and
 * writing the FieldDictionary entry whose key is the property name. It enumerates its rows through
 * ChildBeansEnum, registers a one-based row number as a dynamic field in InitChild, and decides in
 * IsRowFilled whether a row counts as filled.
 */
using System;

using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;
using System.Collections;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
        internal class Attachment : ChildBeans, IAttachment, IUDOChildBean, IEnumerable<IAttachment>
        {
                public string Code
                {
                        // Every getter and setter here and below uses the property name verbatim
                        // as the dictionary key.
                        get { return FieldDictionary["Code"].Value; }
                        set { FieldDictionary["Code"].Value = value; }
                }

                public int LineId
                {
                        get { return FieldDictionary["LineId"].Value; }
                        set { FieldDictionary["LineId"].Value = value; }
                }

                public string Object
                {
                        get { return FieldDictionary["Object"].Value; }
                        set { FieldDictionary["Object"].Value = value; }
                }

                public int LogInst
                {
                        get { return FieldDictionary["LogInst"].Value; }
                        set { FieldDictionary["LogInst"].Value = value; }
                }

                public string U_Path
                {
                        get { return FieldDictionary["U_Path"].Value; }
                        set { FieldDictionary["U_Path"].Value = value; }
                }

                public string U_FileName
                {
                        get { return FieldDictionary["U_FileName"].Value; }
                        set { FieldDictionary["U_FileName"].Value = value; }
                }

                public DateTime U_AttDate
                {
                        get { return FieldDictionary["U_AttDate"].Value; }
                        set { FieldDictionary["U_AttDate"].Value = value; }
                }

                public Attachment(bool master, IUDOBean bean) : base(master, bean)
                {
                }

                public Attachment(bool master) : base(master)
                {
                }

                public Attachment(ChildBeans b) : base(b)
                {
                }

                /// <summary>
                /// Turns the zero-based CurrentPos into a one-based string: position 0 yields "1",
                /// position 4 yields "5".
                /// </summary>
                public string UdsRowNo { get { return (CurrentPos + 1).ToString(); } }

                /// <summary>
                /// Wraps this object in ChildBeansEnum, and the non-generic GetEnumerator below
                /// delegates here.
                /// </summary>
                public IEnumerator<IAttachment> GetEnumerator()
                {
                        return new ChildBeansEnum<IAttachment>(this);
                }

                IEnumerator IEnumerable.GetEnumerator()
                {
                        return GetEnumerator();
                }

                public override void InitChild()
                {
                        // UdsRowNo is registered under MOT5_RowNo, the same name then stored in
                        // RowNumUDS.
                        List_DynamicFields.Add("UdsRowNo", "MOT5_RowNo");
                        RowNumUDS = "MOT5_RowNo";
                }

                public override bool IsRowFilled()
                {
                        // True only when path and file name are non-empty and the date is not
                        // DateTime.MinValue, not DateTime.MaxValue and not on 1899-12-30; a row
                        // with both names set but U_AttDate left at MinValue returns false.
                        if(!string.IsNullOrEmpty(U_Path) && !string.IsNullOrEmpty(U_FileName) && U_AttDate != DateTime.MinValue && U_AttDate != DateTime.MaxValue && U_AttDate.ToString("yyyy-MM-dd") != "1899-12-30") return true;
                        return false;
                }
        }
}
