/*
 * Describes an operation master record as an AppEngine UDO bean stored in @CT_PF_OOPR under object
 * code CT_PF_Operation. It has three child collections, for operation properties, resources and
 * resource properties. System fields are get-only, and the create and update stamps and DataSource
 * are excluded via AppEnginePropertyIgnore. It is disposable and adds a lookup by operation code.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "Operation", TableName = "@CT_PF_OOPR", ObjectCode = "CT_PF_Operation", UDOVersion ="UDO_10")]
    public interface IOperation : IUDOBean, IDisposable
    {
        
        [AppEnginePropertyAttribute(IsMasterKey = true)]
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

        
        [AppEnginePropertyIgnore()]
        DateTime CreateDate
        {
            get;
        }

        
        [AppEnginePropertyIgnore()]
        DateTime CreateTime
        {
            get;
        }

        
        [AppEnginePropertyIgnore()]
        DateTime UpdateDate
        {
            get;
        }

        
        [AppEnginePropertyIgnore()]
        DateTime UpdateTime
        {
            get;
        }

        
        [AppEnginePropertyIgnore()]
        string DataSource
        {
            get;
        }


        /// <summary>
        /// Marked Required with Priority 2; it is the only field in this interface flagged
        /// required.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 2, Required =true)]
        string U_OprCode { get; set; }
        string U_OprName { get; set; }
        string U_Remarks { get; set; }
        string U_TestProtocolNo { get; set; }
        YesNoType U_QCActive { get;set; }
        YesNoType U_Rounding { get; set; }
        YesNoType U_ForceExecOrder { get; set; }
        YesNoType U_IgnoreYield { get;set; }

        /// <summary>
        /// Unlike the wizard's child collections, these three have setters, so a whole child set
        /// can be replaced.
        /// </summary>
        IOperationProperties OperationProperties { get; set;}
        IOperationResourceProperties OperationResourceProperties { get; set; }
        IOperationResources OperationResources { get; set; }
       
        /// <summary>
        /// Takes an operation code and returns an int rather than a bean.
        /// </summary>
        int GetByOprCode( string oprCode);
    }
}
