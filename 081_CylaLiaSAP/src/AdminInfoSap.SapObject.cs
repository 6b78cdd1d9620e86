/*
 * Lets the wrapper hand out or replace its underlying admin-info object, and releases its COM
 * object on disposal.
 */
using System;
using CylaLia.SAP.Common;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;

	partial  class AdminInfoSap 
	{
        public override void DisposeImp()
        {
              Memory.ReleaseCOMObject(OriginalSapObject);
              // Clearing the reference after the release keeps later code from reaching the freed
              // COM object.
              OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
           return admininfo;
        }

        public override void SetOriginalSapObject(object newObject)
        {
         this.admininfo=(dynamic)newObject;
        }

	}
}
