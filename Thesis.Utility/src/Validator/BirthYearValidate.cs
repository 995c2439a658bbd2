/*
 * Accepts a text input only if it parses as an integer year from 150 years ago up to the current
 * year. On success the year is stored in Output; on failure Message names the allowed range.
 */
using System;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public class BirthYearValidate : Validate
    {
        private const int MAX_AGE = 150;
        private const string ERROR_MSG = "错误的出生年份，请输入一个介于 {0}-{1} 之间的整数年份。";
        private readonly string _input;
        private int _output;

        public BirthYearValidate(string input)
        {
            _input = input;
        }

        public int Output
        {
            get { return _output; }
            set { _output = value; }
        }

        public override ValidateResult Check()
        {
            int age;
            DateTime now = DateTime.Today;
            // With a current year Y, the lower bound is Y-150, and both bounds are inclusive, so
            // for Y = 2000 the range is 1850 to 2000.
            int maxAge = now.AddYears(-MAX_AGE).Year;
            if (Int32.TryParse(_input, out age) &&
                age <= now.Year &&
                age >= maxAge)
            {
                _output = age;
                return ValidateResult.Passed;
            }

            Message = String.Format(ERROR_MSG, maxAge, now.Year);
            return ValidateResult.Failed;
        }
    }
}
