/*
 * Holds three text values for an ingredient nutrient record, each paired with a change event so
 * listeners learn when the value is replaced. Every setter follows one sequence: compare with the
 * stored value, store it if different, then notify subscribers only when any exist and the
 * RaiseEvents flag is true.
 */
namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    
    
    internal partial class Nutrient : CylaLia.ProcessForce.API.Core.UDOBean, INutrient
    {
        /// <summary>
        /// Each delegate field backs one event: 13 for U_PFDBVersionChanged, 14 for U_CodeChanged
        /// and 15 for U_DescChanged.
        /// </summary>
        private System.EventHandler SpareHandler13;
        private System.EventHandler SpareHandler14;
        private System.EventHandler SpareHandler15;
        /// <summary>
        /// The explicit add and remove accessors keep subscribers in the backing field, so the
        /// setter can check and invoke that field directly.
        /// </summary>
        public event System.EventHandler U_PFDBVersionChanged
        {
            add
            {
                SpareHandler13 += value;
            }
            remove
            {
                SpareHandler13 -= value;
            }
        }
        
        public event System.EventHandler U_CodeChanged
        {
            add
            {
                SpareHandler14 += value;
            }
            remove
            {
                SpareHandler14 -= value;
            }
        }
        
        public event System.EventHandler U_DescChanged
        {
            add
            {
                SpareHandler15 += value;
            }
            remove
            {
                SpareHandler15 -= value;
            }
        }
        
        public string U_PFDBVersion
        {
            get
            {
                return _u_PFDBVersion;
            }
            set
            {
                // String != compares content, so assigning "A" over "A" (or null over null) stores
                // nothing and raises no event.
                if (_u_PFDBVersion != value)
                {
                    _u_PFDBVersion = value;
                    // With RaiseEvents false the new value is still kept; only the notification is
                    // skipped.
                    if (SpareHandler13 != null)
                    {
                        if (RaiseEvents)
                        {
                            SpareHandler13(this, System.EventArgs.Empty);
                        }
                    }
                }
            }
        }
        
        public string U_Code
        {
            get
            {
                return _u_Code;
            }
            set
            {
                // Same check as U_PFDBVersion, so only a real change in code text reaches
                // U_CodeChanged subscribers.
                if (_u_Code != value)
                {
                    _u_Code = value;
                    if (SpareHandler14 != null)
                    {
                        if (RaiseEvents)
                        {
                            SpareHandler14(this, System.EventArgs.Empty);
                        }
                    }
                }
            }
        }
        
        public string U_Desc
        {
            get
            {
                return _u_Desc;
            }
            set
            {
                // Same pattern again, with U_DescChanged fired only after the new description is
                // stored.
                if (_u_Desc != value)
                {
                    _u_Desc = value;
                    if (SpareHandler15 != null)
                    {
                        if (RaiseEvents)
                        {
                            SpareHandler15(this, System.EventArgs.Empty);
                        }
                    }
                }
            }
        }
    }
}
