namespace Thesis.Utility.Common
{
    /// <summary>
    /// 验证抽象基类
    /// </summary>
    public abstract class Validate
    {
        /// <summary>
        /// 错误消息
        /// </summary>
        private string _message;

        /// <summary>
        /// 默认构造器
        /// </summary>
        protected Validate()
        {
        }

        /// <summary>
        /// 校验数据
        /// </summary>
        /// <returns>校验结果</returns>
        public abstract ValidateResult Check();

        /// <summary>
        /// 错误消息
        /// </summary>
        public virtual string Message
        {
            // Only subclasses can set the message, normally while running Check.
            protected set { _message = value; }
            get { return _message; }
        }
    }

    /// <summary>
    /// 验证结果
    /// </summary>
    public sealed class ValidationInfo
    {
        /// <summary>
        /// 验证结果
        /// </summary>
        private ValidateResult _result = ValidateResult.Failed;

        /// <summary>
        /// 错误消息
        /// </summary>
        private string _message;

        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message
        {
            set { _message = value; }
            get { return _message; }
        }

        /// <summary>
        /// 验证结果
        /// </summary>
        public ValidateResult Result
        {
            // Setting Passing clears any earlier message, so a result that passed never carries a
            // stale error text. Setting Failed keeps the message.
            set
            {
                _result = value;
                if (value == ValidateResult.Passing)
                {
                    if (!string.IsNullOrEmpty(_message)) _message = null;
                }
            }
            get
            {
                return _result;
            }
        }
    }
}
