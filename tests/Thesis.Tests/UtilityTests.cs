/*
 * Exercises the Thesis.Utility helpers against small in-memory tables, temporary files and fixed
 * inputs, and asserts the exact text, numbers or exceptions each helper produces. Temp gives every
 * call its own folder, so file-based tests never share paths, and Orders supplies the three-row
 * table whose totals many assertions rely on. Some tests touch process-wide state: the thread
 * culture (restored afterwards), an ASP.NET application domain, the registry, and ini and log
 * files under the base directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web;
using Thesis.Utility;
using Thesis.Utility.Common;
using Thesis.Utility.Encryption;
using Thesis.Utility.Log;
using Thesis.Utility.Validator;
using Thesis.Utility.VerificationCode;
using Xunit;

namespace Thesis.Tests
{
    public class UtilityTests
    {
        public UtilityTests()
        {
            // This runs before every test because xUnit constructs the class once per test.
            TestDomain.Ensure();
        }

        /// <summary>
        /// Every call creates a new GUID-named folder under the temp path, for example
        /// thesis-tests\&lt;32 hex digits&gt;\name. The folder exists afterwards, but the file does
        /// not.
        /// </summary>
        static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "thesis-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>A stream that hands out at most one byte a read, as a network stream may.</summary>
        class TrickleStream : MemoryStream
        {
            public TrickleStream(byte[] bytes) : base(bytes) { }

            /// <summary>
            /// The count is capped at 1, so code that assumes one Read fills its buffer gets only a
            /// single byte. UploadFile's save must loop until the stream ends.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                return base.Read(buffer, offset, Math.Min(count, 1));
            }
        }

        /// <summary>
        /// The table has two PP rows (2.5 + 4 = 6.5) and one WP row (1), for a grand total of 7.5;
        /// the grouping and footer assertions use these sums.
        /// </summary>
        static DataTable Orders()
        {
            var dt = new DataTable("orders");
            dt.Columns.Add("name");
            dt.Columns.Add("kind");
            dt.Columns.Add("money", typeof(decimal));
            dt.Rows.Add("b", "PP", 2.5m);
            dt.Rows.Add("a", "WP", 1m);
            dt.Rows.Add("c", "PP", 4m);
            return dt;
        }

        [Fact]
        public void Validators_AcceptGoodInputAndRefuseBadInput()
        {
            // A five-character Chinese name passes and a two-character one fails with the
            // length-range message. A Latin-only name and a name containing '|' also fail.
            Assert.Equal(ValidateResult.Passed, new UserNameValidate("张三丰先生").Check());
            var tooShort = new UserNameValidate("张三");
            Assert.Equal(ValidateResult.Failed, tooShort.Check());
            Assert.Equal("用户名的长度必须为4到50个字符", tooShort.Message);
            Assert.Equal(ValidateResult.Failed, new UserNameValidate("abcdef").Check());
            Assert.Equal(ValidateResult.Failed, new UserNameValidate("张三丰|先生").Check());

            var birth = new BirthYearValidate("1990");
            Assert.Equal(ValidateResult.Passed, birth.Check());
            Assert.Equal(1990, birth.Output);
            // The year is taken from today, so "next year" stays invalid whenever the test runs.
            Assert.Equal(ValidateResult.Failed, new BirthYearValidate((DateTime.Today.Year + 1).ToString()).Check());

            // The +86 prefix is stripped: "+8613812345678" leaves FixedPhoneNumber "13812345678".
            // A number starting with 2 and a seven-digit number both fail.
            var phone = new PhoneNumberValidate("+8613812345678");
            Assert.Equal(ValidateResult.Passed, phone.Check());
            Assert.Equal("13812345678", phone.FixedPhoneNumber);
            Assert.Equal(ValidateResult.Failed, new PhoneNumberValidate("23812345678").Check());
            Assert.Equal(ValidateResult.Failed, new PhoneNumberValidate("1381234").Check());

            Assert.Equal(ValidateResult.Passed, new UrlValidate("http://127.0.0.1/a.aspx?x=1").Check());
            Assert.Equal(ValidateResult.Failed, new UrlValidate("not a url").Check());

            // Tag matching ignores case, so <Script> is caught, and the message shows the
            // lowercased tag prefix.
            var html = new HtmlValidate("<p>ok</p><Script>x</script>");
            Assert.Equal(ValidateResult.Failed, html.Check());
            Assert.Equal("标签 <script... 不被允许。", html.Message);
            Assert.Equal(ValidateResult.Passed, new HtmlValidate("<b>论文</b>").Check());
            Assert.Equal(ValidateResult.Failed, new HtmlValidate("<object data='a.swf'></object>").Check());
            // An event-handler attribute is refused even inside an allowed img tag, and the
            // message names the attribute.
            var handler = new HtmlValidate("<p>图</p><img src='a.png' onerror='x()'>");
            Assert.Equal(ValidateResult.Failed, handler.Check());
            Assert.Equal("标签中的 onerror... 不被允许。", handler.Message);
            Assert.Equal(ValidateResult.Failed, new HtmlValidate("<a href='javascript:x()'>链接</a>").Check());
            // Link text such as "one = 1, online" must not be taken for an on... handler, so this
            // well-formed link passes.
            Assert.Equal(ValidateResult.Passed, new HtmlValidate("<a href='http://127.0.0.1/a.aspx'>one = 1, online</a>").Check());

            var info = new ValidationInfo { Message = "旧的错误" };
            // Setting Result to Passing clears any earlier Message.
            info.Result = ValidateResult.Passing;
            Assert.Null(info.Message);
        }

        [Fact]
        public void FileValidators_CheckExtensionSizeAndPicture()
        {
            // With these arguments a 10-byte .TXT file fails with the size message, which shows
            // the limit as 0KB. A 1-byte .exe fails against the txt/doc list.
            var file = new FileValidate(UploadFile.FromBytes("a.TXT", new byte[10]), 0, 5, "txt");
            Assert.Equal(ValidateResult.Failed, file.Check());
            Assert.Equal("文件太大，请不要上传超过 0KB 的文件。", file.Message);
            Assert.Equal(ValidateResult.Failed, new FileValidate(UploadFile.FromBytes("a.exe", new byte[1]), 0, 5, "txt", "doc").Check());

            var png = new MemoryStream();
            // A 30×20 PNG is built in memory. Limits of 30 and 20 pass, GetOriginalSize reports
            // width 30, and a width of 31 fails.
            using (var bmp = new Bitmap(30, 20)) bmp.Save(png, ImageFormat.Png);
            var picture = new BitmapValidate(UploadFile.FromBytes("p.png", png.ToArray()), 30, 20, "png");
            Assert.Equal(ValidateResult.Passed, picture.Check());
            Assert.Equal(30, picture.GetOriginalSize().Width);
            Assert.Equal(ValidateResult.Failed, new BitmapValidate(UploadFile.FromBytes("p.png", png.ToArray()), 31, 0, "png").Check());

            string zip = Temp("u.zip");
            // Seeding Random with 1 makes the 5000 noise bytes repeat on every run. After
            // ZipValidate checks the archive, an updates folder exists under the base directory.
            var noise = new byte[5000];
            new Random(1).NextBytes(noise);
            File.WriteAllBytes(zip, ZipUtility.Zip(noise));
            Assert.Equal(ValidateResult.Passed, new ZipValidate(zip).Check());
            Assert.True(Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updates")));
        }

        [Fact]
        public void ArgumentValidation_StopsAtTheFirstFailedArgumentUnlessItMaySkip()
        {
            // The url item may be skipped (third argument true), so its failure is passed over.
            // The phone item fails next and stops the check, so the year item is never reported.
            var result = new ArgumentValidation().Check(
                new ArgumentValidateItem("url", new UrlValidate("bad"), true),
                new ArgumentValidateItem("phone", new PhoneNumberValidate("1")),
                new ArgumentValidateItem("year", new BirthYearValidate("x")));
            Assert.Equal(ValidateResult.Failed, result.Result);
            Assert.Equal("phone", result.ArgumentName);
            Assert.Equal("未能识别的手机号码或手机号码格式不正确。", result.ErrorMessage);
        }

        [Fact]
        public void JsonHelpers_WriteGridsTreesAndPropertyGrids()
        {
            // With total 1 only the first row, b, appears even though the table holds three.
            // Decimals are written as quoted strings, so 2.5 becomes "2.5".
            Assert.Equal("{\"isErrorFlag\":0,\"Msg\":\"\",\"total\":1,\"rows\":[{\"name\":\"b\",\"kind\":\"PP\",\"money\":\"2.5\"}]}",
                JSONHelper.DataTableToJson(0, "", 1, Orders()));
            // The footer sums money over all rows (2.5 + 1 + 4 = 7.5) under the name column, and
            // writes the row count of 3 under the kind column.
            string footer = JSONHelper.GetDatagridJsonWithFooter(Orders(), new List<string> { "money" }, "name", "kind");
            Assert.Contains("{" + Environment.NewLine + "\"name\":\"合计:\",\"money\":\"7.5\",\"kind\":\"共3记录\"}]}", footer);
            // Both overloads write flag -1 and turn the null message into an empty Msg.
            Assert.StartsWith("{\"isErrorFlag\":-1,\"Msg\":\"\",\"total\":1,", JSONHelper.DataTableToJson(-1, null, null, null, 1, Orders()));
            Assert.StartsWith("{\"isErrorFlag\":-1,\"Msg\":\"\",\"total\":1,", JSONHelper.DataTableToJson(-1, null, null, 1, Orders()));

            var helper = new JSONHelper();
            DataTable files = Orders();
            // The backslash in the value must come out escaped as \\ both in the plain array and
            // in the grid footer output.
            files.Rows[0]["name"] = @"C:\data";
            Assert.Equal("[{\"name\":\"C:\\\\data\",\"kind\":\"PP\",\"money\":\"2.5\"},{\"name\":\"a\",\"kind\":\"WP\",\"money\":\"1\"},{\"name\":\"c\",\"kind\":\"PP\",\"money\":\"4\"}]",
                helper.DatatableConvertToJSON(files));
            Assert.Contains("{" + Environment.NewLine + "\"name\":\"C:\\\\data\",", JSONHelper.GetDatagridJsonWithFooter(files, new List<string> { "money" }, "name", "kind"));
            // Tree rows carry id, parent id, text, an attributes fragment and a state. Row 2,
            // whose parent is 1, is nested under row 1's children. The quote in the text is
            // escaped, the attributes fragment goes in raw inside braces, an empty state is left
            // out, and "false" becomes checked:false.
            DataTable tree = helper.GetTreeJSONDataStruct();
            tree.Rows.Add(1, 0, "根\"节点", "\"url\":\"a.aspx\"", "closed");
            tree.Rows.Add(2, 1, "子", "", "");
            Assert.Equal("[{\"id\":\"1\",\"text\":\"根\\\"节点\",\"attributes\":{\"url\":\"a.aspx\"},\"state\": \"closed\",\"checked\":false,\"children\": [{\"id\":\"2\",\"text\":\"子\",\"attributes\":{},\"checked\":false}]}]",
                helper.DataTableConverToTreeJSON(tree, "false"));

            DataTable grid = JSONHelper.GetPropertyGridJSONDtStruct();
            // The editor column is inserted as raw JSON, so "\"text\"" is written as "text".
            grid.Rows.Add("标题", "论文", "基本", "\"text\"", "");
            Assert.Equal("{\"total\":1,\"rows\":[{\"Name\":\"标题\",\"value\":\"论文\",\"group\":\"基本\",\"editor\":\"text\",\"Tag\":\"\"}]}",
                JSONHelper.DataTableToPropertyGridJSON(1, grid));

            // Only the row whose selected column holds "selected" gets selected:true. The fields
            // follow the column order given, kind then name.
            DataTable combo = Orders();
            combo.Columns.Add("selected");
            combo.Rows[1]["selected"] = "selected";
            Assert.Equal("[{\"kind\":\"PP\",\"name\":\"b\"},{\"kind\":\"WP\",\"name\":\"a\",\"selected\":true},{\"kind\":\"PP\",\"name\":\"c\"}]",
                TreegridHelper.DataTableToComboboxJSON(combo, "kind", "name"));
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The de-DE culture writes decimals with a comma, so this checks that the footer still
            // writes 7.5 with a dot. The finally block restores the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.EndsWith(",\"footer\":[{\"name\":\"合计：\",\"money\":7.5,\"iconCls\":\"icon-sum\"}]}",
                    TreegridHelper.DataTableToTreegridJSON(Orders(), 3, "name", "money", 7.5m));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Treegrid_GroupsRowsUnderATotal()
        {
            DataTable dt = Orders();
            // The builder adds group rows to dt itself. The expected total is read after the call,
            // so it equals the grown row count, which the next assertion shows is above the
            // original 3.
            string json = TreegridHelper.ConvertToTreegridJSON(dt, "kind", new List<string> { "money" });
            Assert.StartsWith("{\"Msg\":\"\",\"total\":" + dt.Rows.Count + ",\"rows\":[", json);
            Assert.True(dt.Rows.Count > 3);
            Assert.Contains("7.5", json);

            // A group value with an apostrophe, as in a person's name, in each of the four builders.
            var builders = new Func<DataTable, string>[]
            {
                t => TreegridHelper.ConvertToTreegridJSON(t, "kind", new List<string> { "money" }),
                t => TreegridHelper.ConvertToTreegridJSONWithoutRoot(t, "kind", new List<string> { "money" }),
                t => TreegridHelper.ConvertToTreegridJSON(t, "name", "kind", new List<string> { "money" }),
                t => TreegridHelper.ConvertToTreegridJSONWithoutRoot(t, "name", "kind", new List<string> { "money" })
            };
            foreach (var build in builders)
            {
                DataTable named = Orders();
                // Rows 0 and 2 share a kind with an apostrophe, so their group total is 2.5 + 4 =
                // 6.5, and every builder must still produce it.
                named.Rows[0]["kind"] = named.Rows[2]["kind"] = "O'Neil";
                named.Rows[2]["name"] = "O'Brien";
                Assert.Contains("6.5", build(named));
            }
        }

        [Fact]
        public void HtmlTable_SortsAndMergesCells()
        {
            // Sorting by name descending gives c, b, a.
            var html = new CreateHTMLTableByDataTable(Orders(), "name", "desc");
            DataTable sorted = html.SortDataTable();
            Assert.Equal(new object[] { "c", "b", "a" }, new[] { sorted.Rows[0][0], sorted.Rows[1][0], sorted.Rows[2][0] });

            // With these merge settings over the sorted table, c's cell spans two columns, b stays
            // a single cell, and no cell starts with a.
            var merged = new CreateHTMLTableByDataTable("name", "asc", new[] { "1,2" }, new[] { "0,0,2" }, new[] { "名称", "类型", "金额" }, sorted);
            string table = merged.GetTableHTMLByDataTable();
            Assert.Contains("<td>名称", table);
            Assert.Contains("<td colspan='2'>c", table);
            Assert.Contains("<td>b", table);
            Assert.DoesNotContain("<td>a", table);
            Assert.EndsWith("</table>" + Environment.NewLine, table);
            // merged reads the same sorted table, so the changed value appears on the next call,
            // HTML-encoded.
            sorted.Rows[0][0] = "<b>c</b> & d";
            Assert.Contains("<td colspan='2'>&lt;b&gt;c&lt;/b&gt; &amp; d", merged.GetTableHTMLByDataTable());
            // A table with no columns or rows gives null rather than an empty table.
            Assert.Null(new CreateHTMLTableByDataTable(new DataTable()).GetTableHTMLByDataTable());
        }

        [Fact]
        public void DataTableConvert_RoundTripsSchemaAndRows()
        {
            byte[] data;
            string schema;
            DataTable orders = Orders();
            // The added row holds null and DBNull. After the round trip the money column is still
            // decimal and DBNull is restored.
            orders.Rows.Add("d", null, DBNull.Value);
            DataTableConvert.Serialize(orders, out data, out schema);
            DataTable back = DataTableConvert.Deserialize(data, schema);
            Assert.Equal(typeof(decimal), back.Columns["money"].DataType);
            Assert.Equal(4, back.Rows.Count);
            Assert.Equal("c", back.Rows[2]["name"]);
            Assert.Equal(DBNull.Value, back.Rows[3]["money"]);

            // Only plain values are read back: a row holding any other type is refused.
            var versions = new DataTable("versions");
            versions.Columns.Add("version", typeof(Version));
            versions.Rows.Add(new Version(1, 2));
            DataTableConvert.Serialize(versions, out data, out schema);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => DataTableConvert.Deserialize(data, schema));
        }

        [Fact]
        public void LinqHelper_SumsByGroupWithCompiledCode()
        {
            // Grouping by kind gives PP with 6.5 and WP with 1, each as an anonymous object.
            // EnumerableToDatatable turns the property names into columns and keeps money as
            // decimal.
            IList<object> sums = new LinqHelper().Sum(Orders(), new List<string> { "kind" }, new List<string> { "money" });
            Assert.Equal(2, sums.Count);
            Assert.Equal("{ kind = PP, money = 6.5 }", sums[0].ToString());
            DataTable table = LinqHelper.EnumerableToDatatable(sums);
            Assert.Equal(new object[] { "kind", "money", typeof(decimal) }, new object[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[1].DataType });
            Assert.Equal(new object[] { "WP", 1m }, table.Rows[1].ItemArray);
            // A column name containing ';' gives null instead of a result.
            Assert.Null(new LinqHelper().Sum(Orders(), new List<string> { "kind;" }, new List<string> { "money" }));
        }

        [Fact]
        public void WordCountCalculator_CountsCharactersAndWords()
        {
            Assert.Equal(4, WordCountCalculator.CalculateEnglish("hello 世界 2024"));
            // Only non-whitespace characters are counted: a, b, c, the two CJK characters and d
            // make 6.
            Assert.Equal(6, WordCountCalculator.CalculateNoSpace("ab c\r\n论文 d"));
            // Spaces count but the line break does not: the string's 11 characters minus the \n
            // give 10.
            Assert.Equal(10, WordCountCalculator.CalculateHaveSpace(" ab c\n论文 d "));
        }

        [Fact]
        public void XmlHelper_ReadsAndChangesAFileByXPath()
        {
            // Escape encodes &, < and >. UNEscape decodes one level only, so "&amp;lt;" becomes
            // "&lt;".
            Assert.Equal("a &amp; &lt;b&gt;", XmlHelper.Escape("a & <b>"));
            Assert.Equal("&lt;", XmlHelper.UNEscape("&amp;lt;"));

            string path = Temp("data.xml");
            File.WriteAllText(path, "<root><item id='1'>一</item></root>");
            // Given an element name, Insert adds a child item with id 2. Given an empty element
            // name, Insert sets an attribute on the matched node. Update with an empty attribute
            // replaces the node's text.
            XmlHelper.Insert("", path, "/root", "item", "id", "2");
            XmlHelper.Update("", path, "/root/item[@id='1']", "", "壹");
            XmlHelper.Insert("", path, "/root/item[@id='2']", "", "name", "二");
            Assert.Equal("壹", XmlHelper.Read("", path, "/root/item[@id='1']", ""));
            Assert.Equal("二", XmlHelper.Read("", path, "/root/item[@id='2']", "name"));
            XmlHelper.Delete("", path, "/root/item[@id='1']", "");
            // The overload without an attribute argument returns the matched nodes. After the
            // delete, one item remains.
            Assert.Equal(1, XmlHelper.Read("", path, "/root/item").Count);
            // Reading a path that matches nothing gives "", unlike the changes below, which throw.
            Assert.Equal("", XmlHelper.Read("", path, "/root/none", ""));
            // A change that cannot be made is not passed over in silence.
            Assert.ThrowsAny<Exception>(() => XmlHelper.Insert("", path, "/root/none", "item", "id", "3"));
            Assert.ThrowsAny<Exception>(() => XmlHelper.Update("", path, "/root/none", "", "三"));
            Assert.ThrowsAny<Exception>(() => XmlHelper.Delete("", path, "/root/none", ""));
        }

        [Fact]
        public void ZipUtility_RoundTripsStringsStreamsBytesAndFiles()
        {
            byte[] zipped = ZipUtility.Zip("<a>论文 thesis</a>");
            Assert.Equal("<a>论文 thesis</a>", Encoding.UTF8.GetString(ZipUtility.UnZip(zipped)));

            var names = new List<string>();
            // The stream overload takes a name and an extension, and UnZip reports the entry name,
            // data.bin, in the list it is given.
            byte[] fromStream = ZipUtility.Zip(new MemoryStream(new byte[] { 1, 2, 3 }), "data", "bin");
            Assert.Equal(new byte[] { 1, 2, 3 }, ZipUtility.UnZip(new MemoryStream(fromStream), names));
            Assert.Equal("data.bin", names[0]);

            string fileName;
            // The byte overload takes an entry name, and UnZip hands a name back through fileName.
            Assert.Equal(new byte[] { 9 }, ZipUtility.UnZip(ZipUtility.Zip(new byte[] { 9 }, "x"), out fileName));
            string path = Temp("a.zip");
            File.WriteAllBytes(path, ZipUtility.Zip("文件"));
            Assert.Equal("文件", Encoding.UTF8.GetString(ZipUtility.UnZip(path)));
        }

        /// <summary>A request of the site, carrying the browser's Cookie header.</summary>
        class SiteRequest : System.Web.Hosting.SimpleWorkerRequest
        {
            readonly string _cookie;

            public SiteRequest(string cookie) : base("Default.aspx", "", new StringWriter()) { _cookie = cookie; }

            /// <summary>
            /// Only the Cookie header is replaced; a null cookie means the request carries no
            /// Cookie header.
            /// </summary>
            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderCookie ? _cookie : base.GetKnownRequestHeader(index);
            }
        }

        /// <summary>Runs inside an ASP.NET application domain, as a site's page would.</summary>
        public class CookieSite : MarshalByRefObject
        {
            /// <summary>
            /// The first request writes the cookie. The second request sends it back as
            /// "name=value", so GetCookie can read it. The different spellings (user, USER, User)
            /// check that lookups ignore case, and the value with a space and CJK text must come
            /// back unchanged. After RemoveCookie the expiry must be set and already in the past.
            /// </summary>
            public string[] WriteThenRead()
            {
                HttpContext.Current = new HttpContext(new SiteRequest(null));
                CookiesHelp.WriteCookie("user", "张 三", DateTime.Now.AddDays(1));
                HttpCookie written = HttpContext.Current.Response.Cookies["USER"];

                HttpContext.Current = new HttpContext(new SiteRequest(written.Name + "=" + written.Value));
                string[] read = { written.Path, CookiesHelp.GetCookie("User"), CookiesHelp.GetCookie("none"), null };
                CookiesHelp.RemoveCookie("user");
                DateTime expires = HttpContext.Current.Response.Cookies["USER"].Expires;
                read[3] = (expires > DateTime.MinValue && expires < DateTime.Now).ToString();
                return read;
            }
        }

        [Fact]
        public void CookiesHelp_ReadsBackTheCookieItWrote()
        {
            // The test and utility assemblies are copied into the temp site's bin folder so the
            // ASP.NET domain can load CookieSite. CreateApplicationHost returns a proxy into that
            // domain, which is why CookieSite derives from MarshalByRefObject.
            string site = Path.GetDirectoryName(Temp("x"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            foreach (string dll in new[] { "Thesis.Tests.dll", "Thesis.Utility.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(site, "bin", dll));
            var host = (CookieSite)System.Web.Hosting.ApplicationHost.CreateApplicationHost(typeof(CookieSite), "/", site);
            Assert.Equal(new[] { "/", "张 三", null, "True" }, host.WriteThenRead());
        }

        [Fact]
        public void DateTimeUtility_GivesWeeksDaysAndText()
        {
            // Wednesday 2026-12-16 maps to Sunday 2026-12-13, while GetWeekStart yields a Monday.
            Assert.Equal(new DateTime(2026, 12, 13), DateTimeUtility.GetWeekStartDay(new DateTime(2026, 12, 16, 10, 0, 0)));
            Assert.Equal(DayOfWeek.Monday, DateTimeUtility.GetWeekStart().DayOfWeek);
            // The whole day of 2026-03-01 runs from the previous day's 23:59:59 to this day's
            // 23:59:59.
            var day = DateTimeUtility.GetWholeDay(new DateTime(2026, 3, 1, 8, 0, 0));
            Assert.Equal(new DateTime(2026, 2, 28, 23, 59, 59), day.DateStart);
            Assert.Equal(new DateTime(2026, 3, 1, 23, 59, 59), day.DateEnd);
            // The minute is padded to two digits (05) but the hour is not (9).
            Assert.Equal("2007年2月14日 9:05", DateTimeUtility.StringFormat(new DateTime(2007, 2, 14, 9, 5, 0), true));
        }

        [Fact]
        public void RSService_EncryptsWithTheEmbeddedPublicKey()
        {
            string a = new RSService().Encrypt("密码");
            // The ciphertext is 128 bytes, which is the size of the key's modulus. RSA padding is
            // random, so the same text encrypts differently each time. A null input gives null.
            Assert.Equal(128, Convert.FromBase64String(a).Length);
            Assert.NotEqual(a, new RSService().Encrypt("密码"));
            Assert.Null(new RSService().Encrypt(null));
        }

        [Fact]
        public void FileHelpers_NameSizeExtensionFolderAndExcelCopy()
        {
            // Only the last extension is removed: "a.b.txt" becomes "a.b", with either slash
            // style. Passing true keeps the extension.
            Assert.Equal("a.b", FileUtility.GetFileName(@"C:\dir\a.b.txt"));
            Assert.Equal("a.b.txt", FileUtility.GetFileName("/dir/a.b.txt", true));
            Assert.Equal("txt", FileUtility.GetFileExtension("a.b.txt"));
            // 1536 = 1.5 × 1024 gives "1.5KB", and 1572864 = 1.5 × 1024² gives "1.5MB".
            Assert.Equal("1.5KB", FileUtility.GetFileSizeString(1536));
            Assert.Equal("1.5MB", FileUtility.GetFileSizeString(1572864));
            Assert.True(FileUtility.IsExtensionIn("XLS", "doc", "xls"));
            // A path ending in a separator has no file name and throws ArgumentException.
            Assert.Throws<ArgumentException>(() => FileUtility.GetFileName("/dir/"));

            string root = Path.GetDirectoryName(Temp("x")) + "\\";
            // Both nested levels, a and then b, are created under root.
            FileUtility.CreateDirectory(root, root + @"a\b\");
            Assert.True(Directory.Exists(Path.Combine(root.TrimEnd('\\'), "a", "b")));

            string source = Temp("book.xlsx");
            File.WriteAllText(source, "sheet");
            // The source is copied into the folder under the returned GUID with an .xls extension,
            // and its contents are kept byte for byte.
            string guid = new ExcelOper().CreateExcelFile(source, Path.GetDirectoryName(source));
            Assert.Equal("sheet", File.ReadAllText(Path.Combine(Path.GetDirectoryName(source), guid + ".xls")));
        }

        [Fact]
        public void INIFile_ReadsAndWritesSectionsAndKeys()
        {
            var ini = new INIFile();
            // The relative name resolves under the base directory, and the random name keeps each
            // run on a new file.
            string name = Guid.NewGuid().ToString("N") + ".ini";
            Assert.Equal("", ini.GetValueByKey(name, "Soft", "Account"));
            Assert.True(ini.SetValueByKey(name, "Soft", "Account", "张三"));
            Assert.True(ini.SetValueByKey(name, "Proxy", "IsProxy", "1"));
            Assert.True(ini.SetValueByKey(name, "Soft", "Password", "p"));
            // Section names ignore case, so "soft" updates the value already in [Soft].
            Assert.True(ini.SetValueByKey(name, "soft", "Account", "李四"));
            Assert.Equal("李四", ini.GetValueByKey(name, "Soft", "Account"));
            Assert.Equal("p", ini.GetValueByKey(name, "Soft", "Password"));
            Assert.Equal("1", ini.GetValueByKey(name, "Proxy", "IsProxy"));
            Assert.Equal("", ini.GetValueByKey(name, "Proxy", "ProxyIp"));
            Assert.Equal("", ini.GetValueByKey(name, "None", "Account"));
            // New keys are appended to their section, sections stay in the order first written,
            // and lines end with \n.
            Assert.Equal("[Soft]\nAccount=李四\nPassword=p\n[Proxy]\nIsProxy=1\n",
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name)));
        }

        [Fact]
        public void ExceptionLog_WritesUnderTheSiteRootLogFolder()
        {
            // The log folder must exist first. The file is named by year and month, for example
            // 202403.config, and is read back as gb2312.
            string folder = WebUtility.SitePhysicalRoot + "Log";
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, DateTime.Today.ToString("yyyyMM") + ".config");
            ExceptionLog.WriteToLog(new InvalidOperationException("坏了"), typeof(UtilityTests), "说明");
            ExceptionLog.WriteToLog("标题", "内容");
            string text = File.ReadAllText(file, Encoding.GetEncoding("gb2312"));
            Assert.Contains("Message:\t\t坏了", text);
            Assert.Contains("Thrower:\t\tThesis.Tests.UtilityTests", text);
            Assert.Contains("Title:\t\t\t标题", text);
        }

        [Fact]
        public void Regedit_KeepsAValue()
        {
            // A random key name keeps runs apart. SetValue returns "" when it succeeds, and a
            // missing key reads back as "".
            string key = "k" + Guid.NewGuid().ToString("N");
            Assert.Equal("", Regedit.SetValue(key, "值"));
            Assert.Equal("值", Regedit.GetValue(key));
            Assert.Equal("", Regedit.GetValue("missing" + key));
        }

        [Fact]
        public void StrBCConvert_TurnsHalfWidthIntoFullWidthAndBack()
        {
            // Half-width ASCII maps to full width by adding 0xFEE0, so 'A' (U+0041) becomes 'Ａ'
            // (U+FF21). The space becomes U+3000, while the tab and é are left unchanged. The
            // reverse direction maps U+3000 back to a space and leaves ￥ alone.
            Assert.Equal("ＡＢ１２，论文", StrBCConvert.ChangeStrToSBC("AB12,论文"));
            Assert.Equal("AB12,论文", StrBCConvert.ChangeStrToDBC("ＡＢ１２，论文"));
            Assert.Equal("Ｗｅｂ２．０，\u3000（ＡＩ）！\té", StrBCConvert.ChangeStrToSBC("Web2.0, (AI)!\té"));
            Assert.Equal("ABC 123￥", StrBCConvert.ChangeStrToDBC("ＡＢＣ\u3000１２３￥"));
        }

        [Fact]
        public void UploadFile_SavesWhatItWasGiven()
        {
            string source = Temp("in.txt");
            File.WriteAllText(source, "论文内容");
            // FromFile keeps only the file name, not the folder.
            var fromFile = UploadFile.FromFile(source);
            Assert.Equal("in.txt", fromFile.FileName);
            string target = Temp("out.txt");
            fromFile.SaveAs(target);
            Assert.Equal("论文内容", File.ReadAllText(target));

            var fromStream = UploadFile.FromStream("s.txt", new MemoryStream(new byte[] { 1, 2 }));
            Assert.Equal(2, fromStream.ContentLength);
            // The trickle stream yields one byte per read, and all three bytes must still reach
            // the file.
            UploadFile.FromStream("t.txt", new TrickleStream(new byte[] { 1, 2, 3 })).SaveAs(target);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(target));
            Assert.Throws<ArgumentNullException>(() => UploadFile.FromStream("s.txt", null));
            // Assert.Throws matches the exact type, so saving to a relative path must throw a
            // plain Exception.
            Assert.Throws<Exception>(() => UploadFile.FromBytes("b", new byte[1]).SaveAs("relative.txt"));
        }

        [Fact]
        public void CaptchaImage_DrawsTheGivenSize()
        {
            // An unknown font name still draws an image of the requested size, but a width of 0
            // throws.
            using (var captcha = new CaptchaImage("AB12", 120, 40, "no such font"))
            {
                Assert.Equal(120, captcha.Image.Width);
                Assert.Equal(40, captcha.Image.Height);
                Assert.Equal("AB12", captcha.Text);
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => new CaptchaImage("A", 0, 40));
        }

        [Fact]
        public void doAppConfig_ReadsAndWritesAppSettings()
        {
            string path = Temp("app.config");
            File.WriteAllText(path, "<configuration><appSettings><add key='Address' value='127.0.0.1' /></appSettings></configuration>");
            // After the constructor is given the path, the static GetConfigValue calls read that
            // same file. The first read joins a base path with a node path; the later reads pass
            // the full path.
            var config = new doAppConfig(path);
            Assert.Equal("127.0.0.1", doAppConfig.GetConfigValue("/configuration/appSettings/", "add[@key='Address']", "value"));
            // Setting an existing key updates its value, and setting an unknown key adds a new add
            // element.
            config.SetValue("/configuration/appSettings", "add", "Address", "localhost:8080");
            config.SetValue("/configuration/appSettings", "add", "DirectIp", "127.0.0.1:8080");
            Assert.Equal("localhost:8080", doAppConfig.GetConfigValue("/configuration/appSettings/add[@key='Address']", "value"));
            Assert.Equal("127.0.0.1:8080", doAppConfig.GetConfigValue("/configuration/appSettings/add[@key='DirectIp']", "value"));
            Assert.Equal("读取错误！", doAppConfig.GetConfigValue("/configuration/none", "value"));
        }

        [Fact]
        public void Common_FormatsConvertsAndSerializes()
        {
            // Each IP octet is padded to three digits. The 18-digit ID keeps its first 13
            // characters and masks the last 5.
            Assert.Equal("192.168.001.010", Thesis.Utility.Common.Common.doIPFormate("192.168.1.10"));
            Assert.Equal("1101011990010*****", Thesis.Utility.Common.Common.doIdentityCard("110101199001011234"));
            Assert.Equal("a\\\"b\\r\\nc\\u000ad", Thesis.Utility.Common.Common.ConvertToJSONStr("a\"b\r\nc\nd"));
            Assert.Equal("a\\u0009b\\u000dc", Thesis.Utility.Common.Common.ConvertToJSONStr("a\tb\rc"));
            // Column names use bijective base 26: 26 is Z, 27 is AA, and 256 = 9 × 26 + 22 gives
            // IV.
            Assert.Equal("Z", Thesis.Utility.Common.Common.TransferNumberToExcelColumnName(26));
            Assert.Equal("AA", Thesis.Utility.Common.Common.TransferNumberToExcelColumnName(27));
            Assert.Equal("IV", Thesis.Utility.Common.Common.TransferNumberToExcelColumnName(256));
            Assert.Equal("2024-03-05", Thesis.Utility.Common.Common.FormateSAPDatetime("20240305"));
            // 1234 has 4 in position 1, 3 in position 2 and 2 in position 3, counting digits from
            // the right.
            Assert.Equal(2, new Thesis.Utility.Common.Common().GetNumericalDigits(1234, 3));

            // Column names are uppercased, and values are matched by element name even when the
            // order differs, so the second Row gives NAME = 论文.
            DataTable dt = new Thesis.Utility.Common.Common().XmlStrConvertToDataTable(
                "<DataGrid><Rows><Row><name>名称</name><kind>类型</kind></Row><Row><kind>PP</kind><name>论文</name></Row></Rows></DataGrid>");
            Assert.Equal("NAME", dt.Columns[0].ColumnName);
            Assert.Equal("论文", dt.Rows[1]["NAME"]);

            byte[] binary = Thesis.Utility.Common.Common.SerializeBinary(new[] { "论文" });
            Assert.Equal(0x0B, binary[binary.Length - 1]);  // the format's end record, with nothing after it
            Assert.Equal(new[] { "论文" }, Thesis.Utility.Common.Common.DeserializeBinary(binary));
            // A DataTable also survives the binary round trip with its three rows.
            Assert.Equal(3, ((DataTable)Thesis.Utility.Common.Common.DeserializeBinary(Thesis.Utility.Common.Common.SerializeBinary(Orders()))).Rows.Count);
            string xml = Thesis.Utility.Common.Common.XmlSerializerBinary(new List<string> { "a", "论文" });
            Assert.Equal("论文", ((List<string>)Thesis.Utility.Common.Common.XmlDeserializeBinary(xml, typeof(List<string>)))[1]);
            // getComputerIP must return text that parses as an IPv4 address.
            Assert.Equal(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.IPAddress.Parse(Thesis.Utility.Common.Common.getComputerIP()).AddressFamily);
        }
    }
}
