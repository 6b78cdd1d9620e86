/*
 * Declares one business partner relation row, plus a third-level variant that adds a base line
 * number. Each row holds a required partner code, a from and to date, a ConditionType and a
 * numeric from and to value. Unlike the bulk-change rows, it carries no child-bean attribute.
 */
namespace CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations
{
    #region Usings

    using System;
    using System.Collections;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;

    using Enumerators;

    #endregion

    public interface IBusinessPartnerRelations : IUDOChildBean, IEnumerable<IBusinessPartnerRelations>, IEnumerable
    {

        #region Properties

        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        /// <summary>
        /// LineId has no AppEnginePropertyIgnore, unlike the other three read-only members.
        /// </summary>
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }

        [AppEngineProperty(Required = true)]
        string U_CardCode
        {
            get;
            set;
        }

        /// <summary>
        /// CardName is settable and lacks the U_ prefix of the other stored values.
        /// </summary>
        string CardName
        {
            get;
            set;
        }

        DateTime U_ToDate
        {
            get;
            set;
        }

        DateTime U_FromDate
        {
            get;
            set;
        }

        ConditionType U_Expression
        {
            get;
            set;
        }

        double U_ValueFrom
        {
            get;
            set;
        }

        double U_ValueTo
        {
            get;
            set;
        }

        #endregion

    }

    /// <summary>
    /// It inherits both IEnumerable&lt;IBusinessPartnerRelations&gt; and
    /// IEnumerable&lt;IBusinessPartnerRelationsThridLevel&gt;. As a result, a foreach directly over
    /// a variable of this type does not compile; cast to the wanted IEnumerable&lt;T&gt; first.
    /// </summary>
    public interface IBusinessPartnerRelationsThridLevel : IBusinessPartnerRelations, IEnumerable<IBusinessPartnerRelationsThridLevel>
    {
        int U_BaseLineNum { get; set; }
    }
}
