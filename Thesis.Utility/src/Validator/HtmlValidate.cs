/*
 * Rejects HTML text that contains forbidden tag openings or event-handler and script-link
 * attributes. The input is upper-cased once. It is then searched for each BAD_TAGS entry as a
 * plain substring, and then matched against BAD_ATTRIBUTE. The first hit sets a message naming the
 * token in lower case and fails the check. Null or empty input passes without any check.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Thesis.Utility.Common;

namespace Thesis.Utility.Validator
{
    public sealed class HtmlValidate : Validate
    {
        private readonly string _input;
        /// <summary>
        /// Entries are upper case to match the upper-cased input, and matching is by substring, so
        /// "&lt;FRAME" also matches "&lt;FRAMESET". Because "&lt;FRAME" comes first, a frameset is
        /// reported as "&lt;frame".
        /// </summary>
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
                                                "<OBJECT",
                                                "<EMBED",

                                                "<FRAME",
                                                "<FRAMESET",
                                                "<IFRAME",
                                                "<NOFRAME"
                                          };
        // 标签中的事件属性（onclick= 等）和脚本链接（javascript:、vbscript:）
        private static readonly Regex BAD_ATTRIBUTE = new Regex(@"<[^>]*?(?:[\s/""'](?<bad>ON[A-Z]+)\s*=|(?<bad>JAVASCRIPT|VBSCRIPT)\s*:)");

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
                // The pattern has no IgnoreCase option and relies on the upper-cased input. For <a
                // href="x" onclick = "f()"> the text ONCLICK follows a space inside the tag, so
                // the group "bad" is ONCLICK and the message shows "onclick". A "javascript:" link
                // inside a tag is reported as "javascript". Because [^>]*? cannot cross a '>',
                // text outside tags never matches.
                Match badAttribute = BAD_ATTRIBUTE.Match(testInput);
                if (badAttribute.Success)
                {
                    Message = String.Format("标签中的 {0}... 不被允许。", badAttribute.Groups["bad"].Value.ToLower());
                    return ValidateResult.Failed;
                }
            }
            return ValidateResult.Passed;
        }
    }
}
