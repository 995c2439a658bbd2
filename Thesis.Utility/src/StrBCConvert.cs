/*
 * Converts strings between half-width and full-width forms. A space maps to U+3000, and the
 * printable ASCII characters '!' to '~' (0x21–0x7E) map to U+FF01–U+FF5E. Each character's UTF-16
 * little-endian bytes are inspected and rewritten in a char array, and a new string is returned.
 * All other characters pass through unchanged.
 */
using System.Text;

namespace Thesis.Utility
{
    /// <summary>
    /// 全角半角转换
    /// </summary>
    public static class StrBCConvert
    {
        //将字符串转换成全角
        public static string ChangeStrToSBC(string str)
        {

            char[] ch = str.ToCharArray();
            for (int i = 0; i < ch.Length; i++)
            {
                //全角空格为U+3000，其余只有'!'到'~'有全角形式
                if (ch[i] == ' ')
                {
                    ch[i] = '\u3000';
                    continue;
                }
                byte[] arry = System.Text.Encoding.Unicode.GetBytes(ch, i, 1);
                // Unicode encoding is little-endian, so arry[0] is the low byte and arry[1] the
                // high byte. For 'A' (0x0041) the bytes are 0x41, 0x00; the low byte becomes 0x21
                // and the high byte 0xFF, giving U+FF21, the full-width A.
                if (arry.Length == 2 && arry[1] == 0 && arry[0] > 32 && arry[0] < 127)
                {
                    arry[0] = (byte)(arry[0] - 32);
                    arry[1] = 255;
                    ch[i] = System.Text.Encoding.Unicode.GetChars(arry)[0];
                }
            }
            string result = new string(ch);
            return result;
        }

        //将字符串转换成半角函数
        public static string ChangeStrToDBC(string str)
        {
            string sqlstr = str;
            char[] ch = sqlstr.ToCharArray();
            for (int i = 0; i < ch.Length; i++)
            {
                if (ch[i] == '\u3000')
                {
                    ch[i] = ' ';
                    continue;
                }
                byte[] arry = System.Text.Encoding.Unicode.GetBytes(ch, i, 1);
                // This is the reverse of the mapping above. For U+FF21 the low byte 0x21 lies in
                // 1..94, so it becomes 0x41 and the high byte becomes 0, giving 'A'. The range
                // 1..94 covers exactly U+FF01–U+FF5E.
                if (arry.Length == 2 && arry[1] == 255 && arry[0] > 0 && arry[0] < 95)
                {
                    arry[0] = (byte)(arry[0] + 32);
                    arry[1] = 0;
                    ch[i] = System.Text.Encoding.Unicode.GetChars(arry)[0];
                }
            }
            string result = new string(ch);
            return result;
        }
    }
}
