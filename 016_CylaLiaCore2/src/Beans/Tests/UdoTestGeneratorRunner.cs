/*
 * Runs generated round-trip tests of a UDO bean through an executor. Fluent methods choose add,
 * update or add-then-update mode and an iteration count. Start initializes the executor once, then
 * runs the chosen test that many times and joins each run's Result. Each test fills an object with
 * generated values, saves it, reloads it by key and compares it with those values. The add test
 * stores the new object's code in UpdateTestKey, which the update test reads, so add must come
 * first.
 */
using System;
using System.Linq;
using CylaLia.Core2.Exceptions;

namespace CylaLia.Core2.Beans.Tests
{
    public class UdoTestGeneratorRunner<T> where T: IUDOBean
    {
        UdoTestExecutor<T> _executor;
        public string GetTestedObjectName()
        {
            return string.Format("{0} ObjectID:{1}",typeof(T).Name, _executor.ObjecdID); 
        }
        internal UdoTestGeneratorRunner(UdoTestExecutor<T> executor)
        {
            // Default mode is add-only with one iteration.
            this.AddTest = true;
            this._executor = executor;
            this.NumberOfIterations = 1;
        }

        internal bool AddTest { get; private set; }
        internal bool AddAndUpdateTest { get; private set; }
        internal int NumberOfIterations { get; set; }

        public UdoTestGeneratorRunner<T> TestsForAdd()
        {
            this.AddTest = true;
            return this;
        }
        public bool UpdateTest { get; private set; }
        private string UpdateTestKey { get; set; }
        public UdoTestGeneratorRunner<T> TestsForAddAndUpdate()
        {
            this.AddTest = true;
            this.UpdateTest = true;
            return this;
        }
        public UdoTestGeneratorRunner<T> TestsForUpdate(string code)
        {
            // Clearing AddTest makes StartSingleTest pick the update-only branch against the
            // existing object keyed by code.
            this.AddTest = false;
            this.UpdateTest = true;
            this.UpdateTestKey = code;
            return this;
        }
        public UdoTestGeneratorRunner<T> WithNumberOfiterations(int v)
        {
            // A value of zero or less makes Start run no test.
            this.NumberOfIterations = v;
            return this;
        }
        public CylaLia.Core2.Exceptions.Result Start(string token)
        {
            var result = new CylaLia.Core2.Exceptions.Result();
            _executor.InitializeExecutor(token);
            // For example, three iterations in add mode add three objects and join their three
            // results.
            for(int i = 0; i < this.NumberOfIterations; i++)
            {
                var singleRun = StartSingleTest(token);
                result.Join(singleRun);
            }
            return result;
        }

        private CylaLia.Core2.Exceptions.Result StartSingleTest(string token)
        {
            // Combined mode wins over update-only; any other flag state falls through to the add
            // test.
            if (this.AddTest && this.UpdateTest)
            {
              return  PerformAddUpdateTest(token);
            }
            else if (this.UpdateTest)
            {
                return PerformUpdateTest(token);
            }
            else
            {
               return PerformAddTest(token);
            }
        }

        private CylaLia.Core2.Exceptions.Result PerformAddTest(string token)
        {
            var udoObj = _executor.Createudo(token);
            var testResult = _executor.Generate(udoObj,true);
            _executor.FillUdo(udoObj, testResult);
            var res = udoObj.Add();
            // A nonzero return from Add ends the run with a message Result, skipping reload and
            // compare.
            if(res != 0)
            {
                return new Core2.Exceptions.Result("Cannot Add Object");
            }
            this.UpdateTestKey = udoObj.GetLastObjectCode().ToString();
            // A fresh instance is loaded, so the comparison reads stored data rather than the
            // values just filled in.
            udoObj = _executor.Createudo(token);
            udoObj.GetByKey(this.UpdateTestKey );
            var comparation = _executor.Compare(udoObj, testResult);
            return comparation;
        }
        private CylaLia.Core2.Exceptions.Result PerformUpdateTest(string token)
        {
            var udoObj = _executor.Createudo(token);
            udoObj.GetByKey(UpdateTestKey);
            var testResult = _executor.Generate(udoObj, false);
            _executor.FillUdo(udoObj,testResult);
            var res = udoObj.Update();
            if (res != 0)
            {
                return new Core2.Exceptions.Result("Cannot Add Object");
            }
            udoObj.GetByKey(this.UpdateTestKey);
            var comparation = _executor.Compare(udoObj, testResult);
            return comparation;



        }
        private CylaLia.Core2.Exceptions.Result PerformAddUpdateTest(string token)
        {

            // Array elements are evaluated left to right, so the add sets the key before the
            // update uses it.
            return new Core2.Exceptions.Result(new Core2.Exceptions.Result[] { PerformAddTest(token), PerformUpdateTest(token) });

        }
    }
}
