using System.Text;
using Thesis.Utility.Common;
using Thesis.Utility.Validator;
using Xunit;

namespace Thesis.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ZipUtility_RoundTripsAString()
        {
            byte[] zipped = ZipUtility.Zip("<a>论文 thesis</a>");
            Assert.Equal("<a>论文 thesis</a>", Encoding.UTF8.GetString(ZipUtility.UnZip(zipped)));
        }

        [Fact]
        public void WordCountCalculator_CountsRunsOfLettersAsOneWord()
        {
            Assert.Equal(4, WordCountCalculator.CalculateEnglish("hello 世界 2024"));
            Assert.Equal(6, WordCountCalculator.CalculateNoSpace("ab c\r\n论文 d"));
        }

        [Fact]
        public void UserNameValidate_WantsAChineseNameOfTheRightLength()
        {
            Assert.Equal(ValidateResult.Passed, new UserNameValidate("张三丰先生").Check());
            var tooShort = new UserNameValidate("张三");
            Assert.Equal(ValidateResult.Failed, tooShort.Check());
            Assert.Equal("用户名的长度必须为4到50个字符", tooShort.Message);
            Assert.Equal(ValidateResult.Failed, new UserNameValidate("abcdef").Check());
        }
    }
}
