/*
 * Holds three string properties, each paired with a change event whose add and remove accessors
 * forward to the handler fields ChangeHandler15, ChangeHandler16 and ChangeHandler17. Each setter
 * follows the same pattern: store the value only when it differs, then invoke the matching handler
 * if a subscriber exists and RaiseEvents is true.
 */
using System;

using CylaLia.ProcessForce.API.Core;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
internal partial class IngredientClassification : UDOBean, IIngredientClassification
{
    ///<summary>  PFDBVERSION  
    ///</summary>
    public event EventHandler U_PFDBVersionChanged
    {
        add { ChangeHandler15 += value; }
        remove { ChangeHandler15 -= value; }
    }
    public  string U_PFDBVersion
    {
        get { return _u_PFDBVersion; }
        set
        {
            // String != compares contents, so assigning an equal string changes nothing and raises
            // no event.
            if (_u_PFDBVersion != value)
            {
                _u_PFDBVersion = value;
                // When RaiseEvents is false the new value is still stored, but subscribers are not
                // notified.
                if (ChangeHandler15 != null && RaiseEvents)
                    ChangeHandler15(this, EventArgs.Empty);
            }
        }
    }
    ///<summary>  CODE  
    ///</summary>
    public event EventHandler U_CodeChanged
    {
        add { ChangeHandler16 += value; }
        remove { ChangeHandler16 -= value; }
    }
    public  string U_Code
    {
        get { return _u_Code; }
        set
        {
            if (_u_Code != value)
            {
                _u_Code = value;
                if (ChangeHandler16 != null && RaiseEvents)
                    ChangeHandler16(this, EventArgs.Empty);
            }
        }
    }
    ///<summary>  DESC  
    ///</summary>
    public event EventHandler U_DescChanged
    {
        add { ChangeHandler17 += value; }
        remove { ChangeHandler17 -= value; }
    }
    public  string U_Desc
    {
        get { return _u_Desc; }
        set
        {
            if (_u_Desc != value)
            {
                _u_Desc = value;
                if (ChangeHandler17 != null && RaiseEvents)
                    ChangeHandler17(this, EventArgs.Empty);
            }
        }
    }
}
}
