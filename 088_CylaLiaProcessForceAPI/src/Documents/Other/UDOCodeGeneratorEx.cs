using System;
using System.Linq;
using System.Text;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// (The same generator as CylaLia.Core2.Beans.UDOCodeGeneratorEx, over the ProcessForce beans.)
    /// Produces the next key for a user-defined object's table by reading the highest stored key
    /// and counting it up by one in base 36, using digits 0-9 and capital letters A-Z.
    /// </summary>
    internal class UDOCodeGeneratorEx
    {
        private IUDOBean _udoObject;
        private string _fieldName;
        int[] _code;
        private string _previousCode;
        private int _codeLenght;
        private bool _useLog;
        string Token;
        public UDOCodeGeneratorEx(IUDOBean udoObject, bool useLog = true, string fieldName = "Code")
        {
            Token = (udoObject as UDOBean).Token;
            _udoObject = udoObject;
            _fieldName = fieldName;
            _useLog = useLog;
        }

        private bool CheckIfLogTableExists()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "OUDO";
            qm.SetSimpleResultFields("LogTable");
            qm.SetSimpleWhereFields("Code");
            using (CTRecordset rec = qm.ExecuteSimpleParameters(Token, _udoObject.UdoName))
            {
                dynamic temp = rec.Fields.Item("LogTable").Value;
                return !string.IsNullOrEmpty(temp);
            }
        }

        private string GetMaxCode()
        {
            string code = string.Empty;
            bool useLog = false;
            if (_useLog)
            {
                useLog = CheckIfLogTableExists();
            }


            string commandText = string.Empty;
            if (useLog)
            {
                var udoName = _udoObject.UdoName;
                // This reads the log table name a second time, because the check above returns
                // only whether the name is present.
                var tableName = QueryManager.ExecuteSimpleQuery<string>(Token, "OUDO", "LogTable", "Code", udoName);
                commandText = $"select Max(\"{_fieldName}\") as \"{_fieldName}\" from \"@{tableName}\"";

            }
            else {
                commandText = $"select Max(\"{_fieldName}\") as \"{_fieldName}\" from \"@{_udoObject.UdoTableName}\"";
            }

            var qm = new QueryManager();
            qm.CommandText = commandText;

            using (CTRecordset rec = qm.Execute(Token))
            {
                code = rec.Fields.Item(_fieldName).Value;
                int fieldLenght = 11;
                if (!string.IsNullOrEmpty(code))
                {
                    // Only the character '\x88' is stripped from both ends of the stored key.
                    code = code.Trim('\x88');
                }
                else
                {
                    // An empty table gives eleven zeros, so the first key comes out as
                    // "00000000001".
                    code = GenerateDefaultCode(fieldLenght);
                }
                return code;
            }
        }

        private string GenerateDefaultCode(int fieldSize)
        {
            StringBuilder _sb = new StringBuilder();
            for (int i = 0; i < fieldSize; i++)
            {
                _sb.Append("0");
            }
            return _sb.ToString();
        }

        private string CompareCodes(string code, string logCode)
        {
            int source = string.Compare(code, logCode, StringComparison.InvariantCulture);
            string response = string.Empty;
            // This picks the larger of the two codes. Only the results -1, 0 and 1 set a response,
            // and any other value leaves it empty.
            if (source == -1) response = logCode;
            if (source == 1 || source == 0) response = code;
            return response;
        }

        public string NextCode()
        {
            _previousCode = GetMaxCode();
            // The output keeps the length of the previous code, so a key longer than this gets cut
            // short.
            _codeLenght = _previousCode.Length;
            GetPreviousCode();
            Increment();
            return GetNextCode();
        }

        public string NextCode(string prevcode)
        {
            _previousCode = prevcode;
            _codeLenght = _previousCode.Length;
            GetPreviousCode();
            Increment();
            return GetNextCode();
        }

        private void GetPreviousCode()
        {
            _code = new int[_previousCode.Length];

            int index = 0;
            for (int i = 0; i < _previousCode.Length; i++)
            {
                var c = _previousCode[i];
                int temp = (int)c;
                // Only '0'-'9' and 'A'-'Z' are kept. Any other character is skipped, and the last
                // slots of _code stay 0 while the length still counts them.
                if (Enumerable.Range(48, 10).Contains(temp))
                {
                    temp -= 48;
                    _code[index] = temp;
                    index++;
                }
                else if (Enumerable.Range(65, 26).Contains(temp))
                {
                    temp = temp + 10 - 65;
                    _code[index] = temp;
                    index++;
                }
            }
        }

        private void Increment()
        {
            int i = _codeLenght - 1;
            // A trailing 'Z' (35) rolls over to 0 and carries left, e.g. "0Z" becomes "10". When
            // every digit is 'Z', i drops below zero and the index throws.
            while (_code[i] == 35)
            {
                _code[i] = 0;
                i--;
            }
            _code[i]++;
        }

        public string IncrementNewCode()
        {
            // This calls NextCode the first time. Later calls count up from the last generated key
            // without asking the database again.
            if (_code == null) return NextCode();
            Increment();
            return GetNextCode();
        }

        private string GetNextCode()
        {
            StringBuilder _sb = new StringBuilder();
            for (int i = 0; i < _codeLenght; i++)
            {
                if (_code[i] < 10)
                    _sb.Append((char)(_code[i] + 48));

                else
                    _sb.Append((char)(_code[i] - 10 + 65));

            }
            return _sb.ToString();
        }


    }
}
