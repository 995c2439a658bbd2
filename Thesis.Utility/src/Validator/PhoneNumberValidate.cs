/*
 * Validates a mobile number written as 11 characters, or as those 11 preceded by "86" (13
 * characters) or "+86" (14 characters). Check chooses the prefix by length and strips it.
 * CheckPhone then requires all digits with a leading 1. On success the bare 11 digits become
 * FixedPhoneNumber.
 */
using System;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    /// <summary>
    /// 手机号码验证器
    /// </summary>
    public sealed class PhoneNumberValidate : Validate
    {
        private const string ERROR = "未能识别的手机号码或手机号码格式不正确。";
        private readonly string _phoneNumber;
        private string _fixedPhoneNumber;

        private PhoneNumberValidate() { }

        public PhoneNumberValidate(string phoneNumber)
        {
            _phoneNumber = phoneNumber;
        }

        /// <summary>
        /// 转换成规范的手机号码格式
        /// </summary>
        public string FixedPhoneNumber
        {
            get 
            {
                // Until a Check passes, reading this caches and returns the raw input; a passing
                // Check then overwrites it with the stripped digits.
                if (_fixedPhoneNumber == null)
                    _fixedPhoneNumber = _phoneNumber;
                return _fixedPhoneNumber; 
            }
        }

        public override ValidateResult Check()
        {
            int length = _phoneNumber.Length;
            string toBeTested = null;

            // For example, "+86" followed by 11 digits has length 14 and is reduced to those 11
            // digits. Any length other than 11, 13 or 14 leaves toBeTested null and fails.
            if (length == 14)
            {
                if (!_phoneNumber.StartsWith("+86"))
                {
                    Message = ERROR;
                    return ValidateResult.Failed;
                }
                toBeTested = _phoneNumber.Substring(3);

            }else if (length == 13)
            {
                if (!_phoneNumber.StartsWith("86"))
                {
                    Message = ERROR;
                    return ValidateResult.Failed;
                }

                toBeTested = _phoneNumber.Substring(2);
            }
            else if(length == 11)
            {
                toBeTested = _phoneNumber;
            }

            if (toBeTested == null)
            {
                Message = ERROR;
                return ValidateResult.Failed;
            }

            return CheckPhone(toBeTested);
        }

        private ValidateResult CheckPhone(string input)
        {
            // The error is set first, so every early return below leaves it in place; it is
            // cleared only on success.
            Message = ERROR;
            foreach(char c in input)
            {
                if (c < '0' || c > '9')
                    return ValidateResult.Failed;
            }

            // After the digit loop, this requires the first of the 11 digits to be '1'.
            if (input[0].ToString() != "1")
                return ValidateResult.Failed;

            Message = String.Empty;
            _fixedPhoneNumber = input;
            return ValidateResult.Passed;
        }
    }
}
