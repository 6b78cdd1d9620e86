/*
 * Wraps a row of the parameters view and turns it into a RunParameters object from the Drivers
 * namespace. Validation always passes and the four data hooks are empty, so the class adds no
 * behavior on load, add, update or remove. Its one working method copies each positional parameter
 * field across by matching name.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.DataTier.Views;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Drivers;

namespace CylaLia.LabelPrinting.API.Models.Views
{
    public class ParametersViewBM : BaseModel<ParametersViewTR>
    {
        public ParametersViewBM(IDbService dbService) : base(dbService) { }

        public ParametersViewBM(IDbService dbService, ParametersViewTR entity) : base(dbService, entity) { }

        

        /// <summary>
        /// No field is checked; every transaction type returns true.
        /// </summary>
        public override bool ValidateData(TransactionType type)
        {
            return true;
        }

        /// <summary>
        /// Unlike the other models in these files, these hooks do not call their BaseModel
        /// versions, so any base handling of add, load, remove or update is not run for this type.
        /// </summary>
        public override void DataAdded()
        {
            
        }

        /// <summary>
        /// Empty, with no base call.
        /// </summary>
        public override void DataLoaded()
        {
            
        }

        /// <summary>
        /// Empty as well; removal leaves this model untouched.
        /// </summary>
        public override void DataRemoved()
        {
            
        }

        /// <summary>
        /// Empty as well; an update runs no code here.
        /// </summary>
        public override void DataUpdated()
        {
            
        }

        /// <summary>
        /// Builds a new RunParameters on each call from the current field values, so two calls give
        /// two separate instances.
        /// </summary>
        public RunParameters ReturnRunParameters()
        {
            // Copies 65 fields in four groups, each index to the same index: IntPar1 to IntPar10,
            // StringPar1 to StringPar30, NumericPar1 to NumericPar15 and DatePar1 to DatePar10;
            // e.g. TDT.StringPar7 lands in StringPar7. Any member RunParameters has beyond these
            // keeps its default.
            return new RunParameters()
            {
                IntPar1 = TDT.IntPar1,
                IntPar2 = TDT.IntPar2,
                IntPar3 = TDT.IntPar3,
                IntPar4 = TDT.IntPar4,
                IntPar5 = TDT.IntPar5,
                IntPar6 = TDT.IntPar6,
                IntPar7 = TDT.IntPar7,
                IntPar8 = TDT.IntPar8,
                IntPar9 = TDT.IntPar9,
                IntPar10 = TDT.IntPar10,

                StringPar1 = TDT.StringPar1,
                StringPar2 = TDT.StringPar2,
                StringPar3 = TDT.StringPar3,
                StringPar4 = TDT.StringPar4,
                StringPar5 = TDT.StringPar5,
                StringPar6 = TDT.StringPar6,
                StringPar7 = TDT.StringPar7,
                StringPar8 = TDT.StringPar8,
                StringPar9 = TDT.StringPar9,
                StringPar10 = TDT.StringPar10,
                StringPar11 = TDT.StringPar11,
                StringPar12 = TDT.StringPar12,
                StringPar13 = TDT.StringPar13,
                StringPar14 = TDT.StringPar14,
                StringPar15 = TDT.StringPar15,
                StringPar16 = TDT.StringPar16,
                StringPar17 = TDT.StringPar17,
                StringPar18 = TDT.StringPar18,
                StringPar19 = TDT.StringPar19,
                StringPar20 = TDT.StringPar20,
                StringPar21 = TDT.StringPar21,
                StringPar22 = TDT.StringPar22,
                StringPar23 = TDT.StringPar23,
                StringPar24 = TDT.StringPar24,
                StringPar25 = TDT.StringPar25,
                StringPar26 = TDT.StringPar26,
                StringPar27 = TDT.StringPar27,
                StringPar28 = TDT.StringPar28,
                StringPar29 = TDT.StringPar29,
                StringPar30 = TDT.StringPar30,

                NumericPar1 = TDT.NumericPar1,
                NumericPar2 = TDT.NumericPar2,
                NumericPar3 = TDT.NumericPar3,
                NumericPar4 = TDT.NumericPar4,
                NumericPar5 = TDT.NumericPar5,
                NumericPar6 = TDT.NumericPar6,
                NumericPar7 = TDT.NumericPar7,
                NumericPar8 = TDT.NumericPar8,
                NumericPar9 = TDT.NumericPar9,
                NumericPar10 = TDT.NumericPar10,
                NumericPar11 = TDT.NumericPar11,
                NumericPar12 = TDT.NumericPar12,
                NumericPar13 = TDT.NumericPar13,
                NumericPar14 = TDT.NumericPar14,
                NumericPar15 = TDT.NumericPar15,

                DatePar1 = TDT.DatePar1,
                DatePar2 = TDT.DatePar2,
                DatePar3 = TDT.DatePar3,
                DatePar4 = TDT.DatePar4,
                DatePar5 = TDT.DatePar5,
                DatePar6 = TDT.DatePar6,
                DatePar7 = TDT.DatePar7,
                DatePar8 = TDT.DatePar8,
                DatePar9 = TDT.DatePar9,
                DatePar10 = TDT.DatePar10,


            };
        }
    }
}
