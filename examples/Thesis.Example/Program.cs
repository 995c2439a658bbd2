/*
 * Runs each Thesis.Utility helper once, in a fixed sequence, and prints its result to the console.
 * No state is shared between steps except the thesis string, which feeds both the word counts and
 * the zip round trip.
 */
using System;
using System.Data;
using System.Text;
using Thesis.Utility;
using Thesis.Utility.Common;
using Thesis.Utility.Validator;

namespace Thesis.Example
{
    /// <summary>
    /// A caller of Thesis.Utility: checks input, counts a thesis' words, writes its orders as JSON and
    /// HTML, zips the text, and keeps a setting in an INI file.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var phone = new PhoneNumberValidate("+8613812345678");
            Console.WriteLine("手机号码: {0} {1}", phone.Check(), phone.FixedPhoneNumber);
            var name = new UserNameValidate("ab");
            Console.WriteLine("用户名: {0} {1}", name.Check(), name.Message);

            // Mixes Chinese characters, English words, digits and a CRLF line break, so both
            // word-count methods get varied input.
            string thesis = "论文 thesis checking 2024\r\n第二段";
            Console.WriteLine("字数: {0} (不含空格 {1})", WordCountCalculator.CalculateEnglish(thesis), WordCountCalculator.CalculateNoSpace(thesis));

            var orders = new DataTable("orders");
            orders.Columns.Add("tid");
            orders.Columns.Add("money", typeof(decimal));
            orders.Rows.Add("T2", 3.5m);
            orders.Rows.Add("T1", 1.2m);
            Console.WriteLine(JSONHelper.DataTableToJson(0, "", orders.Rows.Count, orders));
            // The inner instance is used only for SortDataTable; its returned table goes to a
            // second instance, which renders the HTML.
            Console.Write(new CreateHTMLTableByDataTable(new CreateHTMLTableByDataTable(orders, "tid").SortDataTable()).GetTableHTMLByDataTable());

            byte[] zipped = ZipUtility.Zip(thesis);
            // Prints the UTF-8 size before and after zipping, then True only if unzipping restores
            // the exact original string.
            Console.WriteLine("压缩: {0} -> {1} 字节, 还原: {2}", Encoding.UTF8.GetByteCount(thesis), zipped.Length,
                Encoding.UTF8.GetString(ZipUtility.UnZip(zipped)) == thesis);

            var ini = new INIFile();
            // Writes first, so the read below shows the value just stored under the same file,
            // section and key.
            ini.SetValueByKey("Example.ini", "SoftSetting", "LastRun", DateTimeUtility.StringFormat(DateTime.Now, true));
            Console.WriteLine("INI: LastRun = {0}", ini.GetValueByKey("Example.ini", "SoftSetting", "LastRun"));
            Console.WriteLine("全角: {0}", StrBCConvert.ChangeStrToSBC("Thesis 2024"));
        }
    }
}
