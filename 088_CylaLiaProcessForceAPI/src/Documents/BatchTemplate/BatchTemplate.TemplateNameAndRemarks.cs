/*
 * Exposes three string values, U_PFDBVersion, U_TemplateName and U_Remarks, each paired with a
 * change event whose handlers sit in a private delegate field. A setter stores a value only when
 * it differs, then calls the handlers if any exist and RaiseEvents is true.
 */
using System;

using static System.String;

using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;
using PostSharp.Serialization;

using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{ 
internal partial   class BatchTemplate: UDOBean , IBatchTemplate

{

      
	
#region Properties

public event EventHandler U_PFDBVersionChanged {
add { this.pfdbVersionChanged += value; }
remove { this.pfdbVersionChanged -= value; }
}
/// <summary>
/// U_PFDBVersion
/// </summary>        
public string U_PFDBVersion {
get { return this._u_PFDBVersion; }
set {
    // The string inequality compares content, so assigning "A" over "A" does nothing and fires no
    // event.
    if (this._u_PFDBVersion != value)
    {
        this._u_PFDBVersion = value; 
        // When RaiseEvents is false, the value still changes but no handler runs.
        if (this.pfdbVersionChanged!=null && this.RaiseEvents)
            this.pfdbVersionChanged(this, EventArgs.Empty);
    }
}}



public event EventHandler U_TemplateNameChanged {
// Handlers added here go into statusChangedHandlers, the delegate the U_TemplateName setter calls.
add { this.statusChangedHandlers += value; }
remove { this.statusChangedHandlers -= value; }
}
/// <summary>
/// U_TemplateName
/// </summary>        
public string U_TemplateName {
get { return this._u_TemplateName; }
set {
    if (this._u_TemplateName != value)
    {
        this._u_TemplateName = value; 
        if (this.statusChangedHandlers!=null && this.RaiseEvents)
            this.statusChangedHandlers(this, EventArgs.Empty);
    }
}}



public event EventHandler U_RemarksChanged {
add { this.remarksChanged += value; }
remove { this.remarksChanged -= value; }
}
/// <summary>
/// U_Remarks
/// </summary>        
public string U_Remarks {
get { return this._u_Remarks; }
set {
    // A change from null to "" counts as a change, but null to null does not.
    if (this._u_Remarks != value)
    {
        this._u_Remarks = value; 
        if (this.remarksChanged!=null && this.RaiseEvents)
            this.remarksChanged(this, EventArgs.Empty);
    }
}}

#endregion

      


      }
}
