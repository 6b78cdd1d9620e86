using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Database.DataStructure
{
    /// <summary>
    /// The filter and paging inputs of a select: equal, in, not in and between conditions, the order and the
    /// row limit (0 = all), and the database the table lives in: the service's own database NORRAZO (the one the
    /// mappers name) unless a company's is given.
    /// </summary>
    public class DbParameters : IParameterList
    {
        public IList<BaseParameters> BaseParameters { get; set; } = new List<BaseParameters>();
        public IList<InParameters> InParameters { get; set; } = new List<InParameters>();
        public IList<InParameters> NotInParameters { get; set; } = new List<InParameters>();
        public IList<BetweenParameters> BetweenParameters { get; set; } = new List<BetweenParameters>();
        public IList<string> OrderBy { get; set; } = new List<string>();
        public int RecordCount { get; set; }
        public string DatabaseName { get; set; } = "NORRAZO";

        public DbParameters()
        {
        }

        public DbParameters(params BaseParameters[] parameters)
        {
            foreach (var parameter in parameters) BaseParameters.Add(parameter);
        }

        public DbParameters(string databaseName, params BaseParameters[] parameters) : this(parameters)
        {
            DatabaseName = databaseName;
        }

        public DbParameters(IEnumerable<BaseParameters> parameters) : this(parameters.ToArray())
        {
        }

        public DbParameters(string databaseName, IEnumerable<BaseParameters> parameters) : this(databaseName, parameters.ToArray())
        {
        }

        public bool arethereanyparameters
        {
            get { return BaseParameters.Count + InParameters.Count + NotInParameters.Count + BetweenParameters.Count > 0; }
        }

        /// <summary>The equal parameters and both ends of every between, as the command's parameters.</summary>
        public IEnumerable<BaseParameters> AllParameters()
        {
            return BaseParameters.Concat(InParameters.SelectMany(p => p.GetBaseParametersList()))
                .Concat(BetweenParameters.SelectMany(b => new[] { b.GetFirst(), b.GetSecond() }));
        }
    }
}
