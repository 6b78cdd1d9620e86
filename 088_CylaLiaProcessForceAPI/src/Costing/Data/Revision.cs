/*
 * Pairs a revision code with a flag marking whether it is the default revision.
 */
namespace CylaLia.ProcessForce.API.Costing.Data
{
    public class Revision
    {
        public string Code { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// Starts with an empty code and a false flag instead of null.
        /// </summary>
        public Revision()
        {
            Code = "";
            IsDefault = false;
        }

        public Revision(string code, bool isDefault)
        {
            Code = code;
            IsDefault = isDefault;
        }
    }
}
