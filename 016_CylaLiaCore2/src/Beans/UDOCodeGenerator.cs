/*
 * Treats a code string as a base-36 number, with digits 0-9 then uppercase A-Z, and returns the
 * code that follows it. NextCode parses the string into the digit array, adds one with carry, then
 * turns the array back into text of the same length.
 */
using System;
using System.Linq;
using System.Text;

namespace CylaLia.Core2.Beans
{
    internal class UDOCodeGenerator
    {
        private int[] _code;
        private string _previousCode;
        /// <summary>
        /// Holds the index of the last digit, not the length.
        /// </summary>
        private int _codeLenght;

        public UDOCodeGenerator(string previousCode)
        {
            _previousCode = previousCode;
            _code = new int[_previousCode.Length];
            _codeLenght = _previousCode.Length - 1;
        }

        /// <summary>
        /// Each call parses the constructor's string again, and that string is never replaced, so
        /// repeated calls return the same successor.
        /// </summary>
        public string NextCode()
        {
            GetPreviousCode();
            Increment();
            return GetNextCode();
        }

        private void GetPreviousCode()
        {
            int count = 0;
            foreach (char tmpCharacrer in _previousCode)
            {
                var charToTest = (int)tmpCharacrer;
                if (Enumerable.Range(48, 10).Contains(charToTest))
                {
                    // Arabic numerals
                    charToTest -= 48;
                    _code[count++] = charToTest;
                }
                else if (Enumerable.Range(65, 26).Contains(charToTest))
                {
                    // Letters
                    charToTest = charToTest + 10 - 65;
                    _code[count++] = charToTest;
                }
                else
                {
                    // Other characters, lowercase included, are skipped without advancing count,
                    // so later digits shift left and the last slots keep their earlier values.
                    continue;
                }
            }
        }

        private void Increment()
        {
            int tmpCounter = _codeLenght;

            // Carry example: "A9Z" gives 10,9,35, then 10,10,0, which renders as "AA0". A code
            // made only of Z runs the index below zero and throws.
            while (_code[tmpCounter] == 35 /* Z */)
            {
                _code[tmpCounter] = 0; //0
                tmpCounter--;
            }
            _code[tmpCounter]++;
        }

        private string GetNextCode()
        {
            var sb = new StringBuilder();
            for (int count = 0; count <= _codeLenght; count++)
            {
                // Values 0-9 become '0'-'9', and values 10-35 become 'A'-'Z'.
                if (_code[count] < 10)
                    sb.Append((char)(_code[count] + 48));
                else
                    sb.Append((char)(_code[count] - 10 + 65));
            }

            return sb.ToString();
        }
    }
}
