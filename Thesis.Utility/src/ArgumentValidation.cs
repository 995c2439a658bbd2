/*
 * Validates a sequence of method arguments and reports the first one that fails. Each
 * ArgumentValidateItem pairs an argument name with a Validate object and a flag that allows it to
 * be skipped. ArgumentValidation.Check walks the items in the order given and runs each validator
 * that is not skipped. On the first failure it copies the name and the validator's Message into a
 * single ArgumentValidateResult, which starts as Passed and stays so only if no checked validator
 * fails.
 */
using System;

using Thesis.Utility.Common;

namespace Thesis.Utility
{
    /// <summary>
    /// 入参校验项
    /// </summary>
    internal sealed class ArgumentValidateItem
    {
        /// <summary>
        /// All three fields are set once in the constructor and only exposed through getters, so an
        /// item cannot change after it is built.
        /// </summary>
        private readonly string _argumentName;
        private readonly Validate _validator;
        private readonly bool _couldSkip;

        public ArgumentValidateItem(string argumentName, Validate validator, bool couldSkip)
        {
            _argumentName = argumentName;
            _validator = validator;
            _couldSkip = couldSkip;
        }

        /// <summary>
        /// Items built with this overload always take part in Check, because couldSkip defaults to
        /// false.
        /// </summary>
        public ArgumentValidateItem(string argumentName, Validate validator) : this(argumentName, validator, false)
        {
        }

        public Validate Validator
        {
            get
            {
                return _validator;
            }
        }

        public string ArgumentName
        {
            get
            {
                return _argumentName;
            }
        }

        public bool CouldSkip
        {
            get
            {
                return _couldSkip;
            }
        }
    }

    /// <summary>
    /// 入参校验结果
    /// </summary>
    public sealed class ArgumentValidateResult
    {
        /// <summary>
        /// Unlike the item, these fields have setters: Check creates one result as Passed and
        /// overwrites Result, ArgumentName and ErrorMessage on the first failure.
        /// </summary>
        private string _argumentName;
        private ValidateResult _result;
        private string _errorMessage;

        /// <summary>
        /// Built this way, ErrorMessage and ArgumentName stay null, which is what a Passed result
        /// from Check carries.
        /// </summary>
        public ArgumentValidateResult(ValidateResult result)
        {
            _result = result;
        }

        public ArgumentValidateResult(ValidateResult result, string errorMessage)
            : this(result)
        {
            _errorMessage = errorMessage;

        }
        public ArgumentValidateResult(ValidateResult result, string errorMessage, string argumentName)
            : this(result, errorMessage)
        {
            _argumentName = argumentName;
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        public ValidateResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        public string ArgumentName
        {
            get
            {
                return _argumentName;
            }
            set
            {
                _argumentName = value;
            }
        }
    }

    /// <summary>
    /// 入参校验类
    /// </summary>
    internal sealed class ArgumentValidation
    {
        /// <summary>
        /// 校验成功则返回校验成功的结果对象
        /// 校验失败则返回校验失败的结果对象
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public ArgumentValidateResult Check(params ArgumentValidateItem[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("item");
            }

            // Returned unchanged when items is empty, or when every item is either skipped or
            // passes.
            ArgumentValidateResult result = new ArgumentValidateResult(ValidateResult.Passed);

            foreach (ArgumentValidateItem item in items)
            {
                // Items with CouldSkip set are never validated, so their validator's Check is not
                // called at all.
                if (!item.CouldSkip)
                {
                    if (item.Validator.Check() == ValidateResult.Failed)
                    {
                        result.Result = ValidateResult.Failed;
                        result.ArgumentName = item.ArgumentName;
                        result.ErrorMessage = item.Validator.Message;
                        // Returning here ends the loop, so validators after the first failure are
                        // not run; with items A and B that would both fail, only A's name and
                        // message are reported.
                        return result;
                    }
                }
            }

            return result;
        }
    } 
}
