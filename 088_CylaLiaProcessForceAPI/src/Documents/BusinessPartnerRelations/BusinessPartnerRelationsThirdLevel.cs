using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations
{
    /// <summary>
    /// Base class for BusinessPartnerRelationsThirdLevel documents
    /// </summary>
    [Log]
    internal class BusinessPartnerRelationsThirdLevel : BusinessPartnerRelations, IBusinessPartnerRelationsThridLevel
    {
        private int _u_BaseLineNum;

        #region Constructors

        /// <summary>
        /// BusinessPartnerRelationsThirdLevel child bean constructor
        /// </summary>
        /// <param name="master">Child beans collection</param>
        /// <remarks>Called from ChildBeans</remarks>
        public BusinessPartnerRelationsThirdLevel(ChildBeans master) : base(master) { }

        /// <summary>
        /// BusinessPartnerRelationsThirdLevel child bean constructor
        /// </summary>
        /// <param name="master">For child beans false</param>
        /// <param name="BaseUdo">Reference for UDO from upper level</param>
        /// <remarks>Called from child creation mechanism</remarks>
        public BusinessPartnerRelationsThirdLevel(bool master, IUDOBean BaseUdo) : base(master, BaseUdo) { }

        /// <summary>
        /// Constructro for child beans
        /// </summary>
        public BusinessPartnerRelationsThirdLevel(bool master) : base(master) { }
        #endregion 

        #region Events

        /// <summary>
        /// Called after value was changed
        /// </summary>
        public event EventHandler U_BaseLineNumChanged;

        #endregion

        #region Properties 

        /// <summary>
        /// Field U_BaseLineNum (int) description: Base Line Number
        /// </summary>
        public int U_BaseLineNum
        {
            get
            {

                // The getter must follow the same NewMechnism switch as the setter, or reads would
                // miss values written to the other store.
                if (NewMechnism)
                {
                    return FieldDictionary["U_BaseLineNum"].Value;
                }
                else
                {
                    return _u_BaseLineNum;
                }
            }
            set
            {


                // Under the new mechanism only the field dictionary is written: no NeedUpdate flag
                // or change event is raised here.
                if (NewMechnism)
                {
                    FieldDictionary["U_BaseLineNum"].Value = value;
                }
                else
                {
                    // Assigning the current value is a no-op: no update flag and no event.
                    if (_u_BaseLineNum != value)
                    {
                        _u_BaseLineNum = value;

                        // With RaiseEvents off, the value still changes but the record is not
                        // marked for update.
                        if (RaiseEvents)
                        {
                            NeedUpdate = true;
                        }

                        // Raised after the new value is stored, so handlers read the updated
                        // number.
                        if (U_BaseLineNumChanged != null && RaiseEvents)
                            U_BaseLineNumChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #region IEnumerable
        /// <summary>
        /// Interfance method - Allows use foreach with the class
        /// </summary>
        public new IEnumerator<IBusinessPartnerRelationsThridLevel> GetEnumerator()
        {

            return new ChildBeansEnum<IBusinessPartnerRelationsThridLevel>(this);
        }

        /// <summary>
        /// Delegates to the typed enumerator so both foreach paths yield the same sibling lines.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
