using System;
using System.Linq;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public sealed class HtmlValidate : Validate
    {
        private readonly string _input;
        private readonly string[] BAD_TAGS = new string[] {
                                                "<%",// asp
		                                         
                                                "<BODY", // whole page tag block
                                                "<HEAD",
                                                "<HTML",
                                                "<BASE",

                                                "<LINK", // link the style
                                                "<META",
                                                "<SCRIPT",
                                                "<STYLE"
                                                ,"<NOSCRIPT",

                                                "<FORM", // special margin of form

                                                "<INPUT", // submit input tool..
                                                "<SELECT",
                                                "<TEXTAREA",

                                                "<APPLET", // inline control

                                                "<FRAME",
                                                "<FRAMESET",
                                                "<IFRAME",
                                                "<NOFRAME"
                                          };

        private HtmlValidate() { }

        public HtmlValidate(string input)
        {
            _input = input;
        }

        public override ValidateResult Check()
        {
            if (!String.IsNullOrEmpty(_input))
            {
                var testInput = _input.ToUpper();
                foreach (string badTag in BAD_TAGS)
                {
                    if (testInput.Contains(badTag))
                    {
                        Message = String.Format("标签 {0}... 不被允许。", badTag.ToLower());
                        return ValidateResult.Failed;
                    }
                }
            }
            return ValidateResult.Passed;
        }
    }
}
