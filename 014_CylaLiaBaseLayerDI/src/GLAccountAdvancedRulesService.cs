/*
 * Defines the service that reads, creates, changes, deletes and lists GLAccountAdvancedRule
 * records, plus the enum used to ask it for blank data objects. Get and Delete take a params
 * object, Add takes a full rule and returns params, Update takes a full rule, and GetList returns
 * a params collection.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects which data interface GetDataInterface returns: 0 for the rule, 1 for the params
    /// collection and 2 for a single params object.
    /// </summary>
    public enum GLAccountAdvancedRulesServiceDataInterfaces
    {
        glaarsGLAccountAdvancedRule,
        glaarsGLAccountAdvancedRuleParamsCollection,
        glaarsGLAccountAdvancedRuleParams
    }
    [SAP]
    [PublicAPI]
    public partial interface GLAccountAdvancedRulesService : System.IDisposable, IBaseSap
    {

        /// <summary>
        /// Returns object, so the caller must cast the result to the interface that matches the
        /// enum value passed.
        /// </summary>
        object GetDataInterface(GLAccountAdvancedRulesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        GLAccountAdvancedRule Get(GLAccountAdvancedRuleParams pIGLAccountAdvancedRuleParams);

        GLAccountAdvancedRuleParams Add(GLAccountAdvancedRule pIGLAccountAdvancedRule);

        void Update(GLAccountAdvancedRule pIGLAccountAdvancedRule);

        void Delete(GLAccountAdvancedRuleParams pIGLAccountAdvancedRuleParams);

        GLAccountAdvancedRuleParamsCollection GetList();
    };
}
