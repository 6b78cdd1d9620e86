/*
 * Describes a manufacturing relation record as a disposable UDO bean with no AppEngine attributes.
 * Get-only system fields run from Code to DataSource. Settable U_ fields then tie an item,
 * revision and quantity from a parent document line to a child document line of a given child
 * type.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingRelations
{
    public interface IManufacturingRelations : IUDOBean, IDisposable
    {
        
        string Code
        {
            get;
        }

        
        string Name
        {
            get;
        }

        
        int DocEntry
        {
            get;
        }

        
        string Canceled
        {
            get;
        }

        
        string Object
        {
            get;
        }

        
        int LogInst
        {
            get;
        }

        
        int UserSign
        {
            get;
        }

        
        string Transfered
        {
            get;
        }

        
        DateTime CreateDate
        {
            get;
        }

        
        DateTime CreateTime
        {
            get;
        }

        
        DateTime UpdateDate
        {
            get;
        }

        
        DateTime UpdateTime
        {
            get;
        }

        
        string DataSource
        {
            get;
        }

        
        string U_ItemCode { get; set; }

        
        string U_Revision { get; set; }

        
        double U_Quantity { get; set; }

        
        /// <summary>
        /// Parent and child are each addressed by a DocEntry plus a line number; U_ChildType is a
        /// free string.
        /// </summary>
        int U_ParentDocEntry { get; set; }

        
        int U_ParentLineNum { get; set; }

        
        int U_ChildDocEntry { get; set; }

        
        int U_ChildLineNum { get; set; }

        
        string U_ChildType { get; set; }
    }
}
