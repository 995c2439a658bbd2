/*
 * Passes only when the input is a well-formed absolute URI according to Uri.IsWellFormedUriString,
 * so relative paths fail. Message is cleared on a pass and set to ERROR_MESSAGE on a failure.
 */
using System;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public sealed class UrlValidate : Validate
    {
        private string _input;

        public string ERROR_MESSAGE = "URL路径不合法。";

        public UrlValidate() { }

        public UrlValidate(string input)
        {
            this._input = input;
        }

        public string Input
        {
            get { return _input; }
            set { _input = value; }
        }

        public override ValidateResult Check()
        {
            bool urlPassed = Uri.IsWellFormedUriString(_input, UriKind.Absolute);
            if (urlPassed)
            {
                Message = String.Empty;
                return ValidateResult.Passed;
            }
            else
            {
                Message = ERROR_MESSAGE;
                return ValidateResult.Failed;
            }
        }
    }
}
