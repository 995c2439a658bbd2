/*
 * Validation outcome; Failed is 0, so it is the default value.
 */
namespace Thesis.Utility.Common
{
    /// <summary>
    /// 验证结果
    /// </summary>
    public enum ValidateResult
    {
        Failed,
        Passed,
        Passing
    }
}
