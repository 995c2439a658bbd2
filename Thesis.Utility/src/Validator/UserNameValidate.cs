/*
 * Checks a name in three steps, returning at the first failure: the length must lie between
 * MIN_LENGTH and MAX_LENGTH, none of the listed path or control characters may appear, and
 * StringUtility.IsChineseCharIn must accept it. Each step runs only while its public message field
 * is non-blank, so a caller can turn a step off by blanking that message.
 */
using System;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public sealed class UserNameValidate : Validate
    {
        private string _input;

        public Int32 MIN_LENGTH = 4;
        public Int32 MAX_LENGTH = 50;
        public string ERROR_MSG_BAD_isEmpty = "用户名不能为空";
        public string ERROR_MSG_BAD_LENGTH = "用户名的长度必须为{0}到{1}个字符";
        public string ERROR_MES_BAD_CHAR
            = @"用户名不能含制表符、换行符等不可见字符和以下任意字符: \/:*?<>|@";
		 public string ERROR_MES_Have_Chinese
            = @"真实的姓名必须是中文！";

        private UserNameValidate() { }

        public UserNameValidate(string input)
        {
            _input = input;
        }

        public override ValidateResult Check()
        {
            // With the defaults 4 and 50, a 3-character input fails here with the text "4到50".
            if (ERROR_MSG_BAD_LENGTH.Trim() != "")
            {
                if (_input.Length < MIN_LENGTH || _input.Length > MAX_LENGTH)
                {
                    Message = String.Format(ERROR_MSG_BAD_LENGTH, MIN_LENGTH, MAX_LENGTH);
                    return ValidateResult.Failed;
                }
            }

            char[] BAD_CHARS = new char[] {'\\','/',':','*','?','"',
            '<','>','|','@','\t','\n','\r'};

            // IndexOfAny returns -1 when none of BAD_CHARS occurs, so any value above -1 means a
            // forbidden character was found.
            if(ERROR_MES_BAD_CHAR.Trim()!="" &&_input.IndexOfAny(BAD_CHARS) > -1)
            {
                Message = ERROR_MES_BAD_CHAR;
                return ValidateResult.Failed;
            }

			//另外控制输入为汉字
			if (ERROR_MES_Have_Chinese.Trim()!="" &&!StringUtility.IsChineseCharIn(_input))
            {
                // This failure is reached only when ERROR_MES_Have_Chinese is non-blank and
                // StringUtility.IsChineseCharIn returns false for the input.
                Message = ERROR_MES_Have_Chinese;
                return ValidateResult.Failed;
            }
            Message = String.Empty;
            return ValidateResult.Passed;
        }
    }
}
