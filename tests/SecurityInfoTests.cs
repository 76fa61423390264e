/*
 * Runs end-to-end checks against the security information page. Most tests first rewrite the
 * database rows for their own tokens through Rows, using the OM connection string from the site's
 * web.config. They then fetch securityinfo.aspx with an SD query string of tag=value pairs joined
 * by "|", through a client that sends a chosen User-Agent and has usually signed in. Cell pulls
 * single element texts out of the returned HTML for comparison. The final test calls the page
 * class's public static helpers directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FT.GenericBL;
using Npgsql;
using Xunit;

namespace FT.Tests
{
    // Asks for the page from the site that "./start.sh test" serves at SITE_URL, with rows of its own in the database.
    public class SecurityInfoTests
    {
        /// <summary>
        /// Climbs four directories from the test output folder to reach the folder that holds src.
        /// </summary>
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../"));
        const string Desktop = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0";
        const string IPhone = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148 Safari/604.1";
        /// <summary>
        /// The tests write to the same database the site reads; First throws if web.config has no
        /// entry named OM.
        /// </summary>
        static readonly string OMConString = XDocument.Load(Root + "src/Web/web.config").Descendants("add").First(e => (string)e.Attribute("name") == "OM").Attribute("connectionString").Value;
        /// <summary>
        /// Opening of an insert that fills the five columns every test row needs; callers append
        /// further column names and a VALUES list.
        /// </summary>
        const string Columns = "INSERT INTO securityinfo (marketsegmentid, tokenno, ssecuritydesc, ninstrumenttype, sisincode, ";

        // Replaces the rows of each table under the token with the given inserts.
        static void Rows(int token, params string[] inserts)
        {
            using (var connection = new NpgsqlConnection(OMConString))
            {
                connection.Open();
                // Deletes by token in all three tables whatever the segment, so a rerun starts
                // from a known state. The inserts then run in the same batch; with none given, the
                // token is left with no rows at all.
                new NpgsqlCommand($"DELETE FROM scrip WHERE tokenno = {token}; DELETE FROM securityinfo WHERE tokenno = {token}; DELETE FROM mcxsx_spos WHERE tokenno = {token}; " + string.Join(";", inserts), connection).ExecuteNonQuery();
            }
        }

        static HttpClient Client(string agent = Desktop, bool signIn = true)
        {
            // SITE_URL must be set, because the Uri constructor throws on null.
            var client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL")) };
            client.DefaultRequestHeaders.Add("User-Agent", agent);
            // The default handler keeps cookies, so the session that signin.aspx starts is sent
            // with this client's later requests.
            if (signIn)
                client.GetStringAsync("signin.aspx").Wait();
            return client;
        }

        /// <summary>
        /// Escaping keeps the "|", "=" and spaces of SD intact in the query string.
        /// </summary>
        static string Page(HttpClient client, string sd) => client.GetStringAsync("securityinfo.aspx?SD=" + Uri.EscapeDataString(sd)).Result;

        // The text of the element with that id (or of the element "title"); null when the page does not show it.
        static string Cell(string html, string id)
        {
            // Group 1 matches either an id attribute or an opening tag with that name; group 2
            // takes the text up to the next "<". For example, <td id="tdISIN">N.A</td> gives
            // "N.A", while a cell whose first child is a tag gives "".
            Match match = Regex.Match(html, "(id=\"" + id + "\"|<" + id + ")[^>]*>([^<]*)<");
            // Decoding makes "&amp;" compare as "&", and null (element absent) stays distinct from
            // "" (element empty).
            return match.Success ? WebUtility.HtmlDecode(match.Groups[2].Value).Trim() : null;
        }

        [Fact]
        public void DesktopShowsTheSecurityDetailsFromTheDatabase()
        {
            Rows(9001, Columns + "nregularlot, npricetick, nissuedcapital, nfacevalue, nfreezepercent, nmarginmultiplier, nintrinsicvalue, nbookclosurestartdate, nbookclosureenddate, nexdate, nnormal_securitystatus, spos, spostype, sremarks, npricequotfactor) VALUES (1, 9001, 'RELIANCE INDUSTRIES', 'EQUITY', 'INE002A01018', 25, 5, 1234567.5, 1000, 2000, 750, 1, 1263513600, 1263945600, 0, 'Normal', 2, 2, 'Dividend', 0)");
            // 100 and 101 are the SegmentID and TOKENNO tags. 200 carries the exchange, and the
            // test expects the 1111 text both in the title and in divDetails.
            string html = Page(Client(), "100=1|101=9001|200=NSE|1111=NSE RELIANCE EQ");

            Assert.Equal("Security Information - NSE RELIANCE EQ", Cell(html, "title"));
            Assert.Equal("NSE RELIANCE EQ", Cell(html, "divDetails"));
            // The test expects values stored in hundredths: a tick of 5 shows as 0.05, a face
            // value of 1000 as 10.00, a freeze of 2000 as 20.00% and a margin of 750 as 7.50. An
            // ex-date of 0 shows blank.
            var expected = new Dictionary<string, string>
            {
                ["tdSecurityName"] = "RELIANCE INDUSTRIES", ["tdISIN"] = "INE002A01018", ["tdInstrumentType"] = "EQUITY", ["tdMarketLot"] = "25",
                ["tdPriceTick"] = "0.05", ["tdIssuedCapital"] = "1,234,567.50", ["tdFaceValue"] = "10.00", ["tdQtyFreeze"] = "20.00%",
                ["tdMargin"] = "7.50", ["tdExMultiplier"] = "1", ["tdStartDate"] = "15Jan2020", ["tdEndDate"] = "20Jan2020", ["tdExDate"] = "",
                ["tdPurpose"] = "Dividend", ["tdAuction"] = "No", ["tdPreOpen"] = "Normal", ["tdSPreOpen"] = "No", ["tdPCA"] = "Yes"
            };
            foreach (var field in expected)
                Assert.Equal(field.Value, Cell(html, field.Key));
            // A desktop agent is neither a phone nor a tablet, so no page menu is rendered.
            Assert.DoesNotContain("divPageMenu", html);
        }

        [Fact]
        public void BlankIsinMarginAndMissingDetailsShowBlank()
        {
            // An empty ISIN is expected to show "N.A", and a NULL margin is expected to show blank
            // rather than zero.
            Rows(9002, Columns + "nmarginmultiplier) VALUES (1, 9002, 'NO ISIN', 'EQUITY', '', NULL)");
            HttpClient client = Client();
            string html = Page(client, "100=1|101=9002|200=NSE|1111=NO ISIN");
            Assert.Equal("N.A", Cell(html, "tdISIN"));
            Assert.Equal("", Cell(html, "tdMargin"));

            // Calling Rows with no inserts leaves token 9003 without any rows. The page should
            // still render blank cells and build its title from 1111.
            Rows(9003);
            html = Page(client, "100=1|101=9003|200=BSE|1111=NOT STORED");
            Assert.Equal("", Cell(html, "tdSecurityName"));
            Assert.Equal("Security Information - NOT STORED", Cell(html, "title"));

            // A token of -1 drops the title suffix, but divDetails still shows the 1111 caption.
            html = Page(client, "100=1|101=-1|200=NSE|1111=NO TOKEN");
            Assert.Equal("NO TOKEN", Cell(html, "divDetails"));
            Assert.Equal("Security Information", Cell(html, "title"));
            Assert.Equal("", Cell(html, "tdSecurityName"));
        }

        [Fact]
        public void PhoneLooksTheScripUpAndShowsThePageMenu()
        {
            int segment = (int)ENMARKETSEGMENTID.BSE_EQTYID;
            // The request names segment 4, yet the securityinfo row sits under 8. That is the id
            // GetExchangeId gives for BSE with EQUITIES, so the test expects the lookup to remap
            // the segment.
            Rows(9004, $"INSERT INTO scrip VALUES ({segment}, 9004, 'BSE', 'EQUITIES', 'TCS', 'A', '', 0, '')", Columns + "nregularlot) VALUES (8, 9004, 'TATA CONSULTANCY', 'EQUITY', 'INE467B01029', 1)");
            // 9005 has security info but no scrip row, so the phone path, which depends on the
            // scrip lookup, is expected to show blank details.
            Rows(9005, Columns + "nregularlot) VALUES (8, 9005, 'NOT IN LOOKUP', 'EQUITY', '', 1)");
            HttpClient client = Client(IPhone);

            string html = Page(client, $"100={segment}|101=9004");
            // Without 200 and 1111, divDetails is expected to be built from the looked-up scrip
            // fields joined by spaces, with empty fields kept as extra spaces.
            Assert.Equal("BSE EQUITIES TCS A  0    9004", Cell(html, "divDetails"));
            Assert.Equal("TATA CONSULTANCY", Cell(html, "tdSecurityName"));
            // The control's id gets the PageMenuUC1_ prefix from its naming container.
            Assert.Equal("SecurityInfo", Cell(html, "PageMenuUC1_divPageMenu"));

            Assert.Equal("", Cell(Page(client, $"100={segment}|101=9005"), "tdSecurityName"));
        }

        [Fact]
        public void OnlyPhonesGetThePageMenu()
        {
            // Android with "Mobile" counts as a phone. An iPad, or Android without "Mobile",
            // counts as a tablet and gets no menu.
            var agents = new Dictionary<string, bool>
            {
                [IPhone] = true,
                ["Mozilla/5.0 (Linux; Android 14; Pixel 8) Chrome/120.0 Mobile Safari/537.36"] = true,
                ["Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X) Mobile/15E148 Safari/604.1"] = false,
                ["Mozilla/5.0 (Linux; Android 14; SM-X710) Chrome/120.0 Safari/537.36"] = false,
                [Desktop] = false
            };
            // No rows are prepared for 9006; only the presence of the menu is checked.
            foreach (var agent in agents)
                Assert.Equal(agent.Value, Page(Client(agent.Key), "100=4|101=9006").Contains("divPageMenu"));
        }

        [Fact]
        public void PostbackShowsTheScripInTheHiddenField()
        {
            Rows(9007, Columns + "nregularlot) VALUES (1, 9007, 'FIRST', 'EQUITY', '', 1)");
            Rows(9008, Columns + "nregularlot) VALUES (1, 9008, 'MAHINDRA & MAHINDRA', 'EQUITY', '', 1)");
            HttpClient client = Client();
            // The caption's "AMP;" is expected to be shown as "&".
            string url = "securityinfo.aspx?SD=" + Uri.EscapeDataString("100=1|101=9007|200=NSE|1111=NSE AAMP;B EQ");
            string html = client.GetStringAsync(url).Result;
            Assert.Equal("NSE A&B EQ", Cell(html, "divDetails"));

            // Copies the hidden ASP.NET fields whose names start with "__" so the server accepts
            // the postback. The pattern needs name to come before value in each tag.
            var form = Regex.Matches(html, "name=\"(__\\w+)\"[^>]*value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            // The URL still names 9007, but the posted hidden field is expected to win, so the
            // second scrip is shown.
            form["hdnConcatValues"] = "100=1|101=9008|200=NSE|1111=NSE MAMP;M EQ";
            form["btnSubmit"] = "Submit";
            html = client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;

            Assert.Equal("NSE M&M EQ", Cell(html, "divDetails"));
            Assert.Equal("MAHINDRA & MAHINDRA", Cell(html, "tdSecurityName"));
        }

        [Fact]
        public void McxSxEquitiesTakeSpecialPreOpenFromTheTransactionDatabase()
        {
            // MCX_COMEQTYID is 17, that is 4 plus 13 steps in the enum; rows are stored under 512,
            // the id GetMappedMarketSegmentId gives for it.
            int segment = (int)ENMARKETSEGMENTID.MCX_COMEQTYID;
            // A status row of 1 in mcxsx_spos is expected to show "Yes". Token 9010 has none, so
            // GetMCXSXSPOSStatus returns -1 and "No" is expected.
            Rows(9009, Columns + "spos, spostype, sremarks) VALUES (512, 9009, 'STORED', 'EQUITY', '', 12, 12, 'Bonus')", "INSERT INTO mcxsx_spos VALUES (512, 9009, 1)");
            Rows(9010, Columns + "spos, spostype, sremarks) VALUES (512, 9010, 'NOT STORED', 'EQUITY', '', 12, 12, 'Bonus')");
            HttpClient client = Client();
            foreach (var scrip in new[] { Tuple.Create(9009, "Yes"), Tuple.Create(9010, "No") })
            {
                string html = Page(client, $"100={segment}|101={scrip.Item1}|200=MSE|1111=MCX-SX");
                Assert.Equal("EQUITIES", Cell(html, "tdInstrumentType"));
                Assert.Equal(scrip.Item2, Cell(html, "tdSPreOpen"));
                // The stored remark "Bonus" is expected not to appear as the purpose for this
                // segment.
                Assert.Equal("", Cell(html, "tdPurpose"));
            }
        }

        [Fact]
        public void BondOnMseFimShowsTheBondFields()
        {
            // Bond rows sit under -1, the value GetMappedMarketSegmentId returns for CBNRY. A
            // coupon rate of 725 is stored in hundredths and is expected to show as 7.25.
            Rows(9011, Columns + "couponfrequency, couponrate, daysinyear, daysinmonth, mathcingtype, valuemethod, lastinterestpaymentdate, nextinterestpaymentdate, maturitydate, status, settlementtype, creditrating, instrumentcode) " +
                "VALUES (-1, 9011, 'GOVT BOND', 'BOND', '', 'Semi-annual', 725, '365', '30', 'Price', 'Clean', '2020-01-01', '2020-07-01', '2030-01-01', 'Active', 'T+1', 'AAA', 'GB30')");
            string html = Page(Client(), $"100={(int)ENMARKETSEGMENTID.CBNRY}|101=9011|200=MSE-FIM|1111=MSE-FIM GOVT BOND");

            string[] values = { "Semi-annual", "7.25", "365", "30", "Price", "Clean", "2020-01-01", "2020-07-01", "2030-01-01", "Active", "T+1", "AAA", "GB30" };
            string[] cells = { "tdCouponFrequency", "tdCouponRate", "tdDaysInYear", "tdDaysInMonth", "tdMatchingType", "tdValueMethod", "tdLastIntPayDate", "tdNextIntPayDate", "tdMaturityDate", "tdStatus", "tdSettlementType", "tdCreditRating", "tdInstrumentCode" };
            for (int i = 0; i < cells.Length; i++)
                Assert.Equal(values[i], Cell(html, cells[i]));
            Assert.Equal("Maturity Date", Cell(html, "tdMaturityDateCaption"));
            Assert.Contains("Coupon Rate", html);
        }

        [Fact]
        public void ExchangeRulesForAuctionUnlistedExchangesAndBondCells()
        {
            // Auction is expected to read "Yes" when npricequotfactor is non-zero or spostype is
            // 12, and "No" when neither holds.
            Rows(9012, Columns + "npricequotfactor, spostype) VALUES (1, 9012, 'QUOT FACTOR 5', 'EQUITY', '', 5, 0)");
            Rows(9013, Columns + "npricequotfactor, spostype) VALUES (1, 9013, 'SPOSTYPE 12', 'EQUITY', '', 0, 12)");
            Rows(9014, Columns + "npricequotfactor, spostype) VALUES (1, 9014, 'NEITHER', 'EQUITY', '', 0, 0)");
            HttpClient client = Client();
            foreach (var scrip in new[] { Tuple.Create(9012, "Yes"), Tuple.Create(9013, "Yes"), Tuple.Create(9014, "No") })
            {
                string html = Page(client, $"100=1|101={scrip.Item1}|200=NSE|1111=NSE");
                Assert.Equal(scrip.Item2, Cell(html, "tdAuction"));
                Assert.Contains(">Auction<", html);
                // Bond cells must be absent, not merely empty, for a non-bond segment.
                Assert.Null(Cell(html, "tdCouponRate"));
                Assert.DoesNotContain("Coupon Rate", html);
            }

            // A BSE request is expected to omit the Auction row entirely.
            Assert.DoesNotContain(">Auction<", Page(client, "100=1|101=9012|200=BSE|1111=BSE"));
            // MCX is not among the handled exchanges, so only the caption is expected to show and
            // every detail stays blank.
            string unlisted = Page(client, "100=1|101=9012|200=MCX|1111=MCX GOLD");
            Assert.Equal("MCX GOLD", Cell(unlisted, "divDetails"));
            Assert.Equal("", Cell(unlisted, "tdSecurityName"));
        }

        [Fact]
        public void UnreadableDetailsShowMessageSI1AndAreLogged()
        {
            // A segment of "x" cannot be read as a number. The test expects the SI1 message from
            // Messages.txt and one log line, and it relies on ErrorLogFile pointing at
            // App_Data/Error.log.
            string html = Page(Client(), "100=x|101=9015|200=NSE|1111=BAD SEGMENT");
            Assert.Equal("Security information could not be loaded.", Cell(html, "lblErrMsg"));
            string line = File.ReadAllLines(Root + "src/Web/App_Data/Error.log").Last();
            Assert.Contains("\tSecurityInfo.aspx\tPopulateSecurityInfo\t", line);
            // No " at " means no stack trace was logged, so the site's EXCEPTION_STACKTRACE_STATUS
            // must be false.
            Assert.DoesNotContain(" at ", line);
        }

        [Fact]
        public void VisitorWhoHasNotSignedInSeesNoDetails()
        {
            Rows(9016, Columns + "nregularlot) VALUES (1, 9016, 'SIGNED IN ONLY', 'EQUITY', '', 1)");
            // Without the signin request there is no session user, and the details are expected to
            // stay blank.
            string html = Page(Client(signIn: false), "100=1|101=9016|200=NSE|1111=NSE SIGNED IN ONLY");
            Assert.Equal("", Cell(html, "divDetails"));
            Assert.Equal("", Cell(html, "tdSecurityName"));
        }

        [Fact]
        public void PublicStaticsFollowTheirRules()
        {
            // Pairs are exchange and instrument. NSE gives 2 for any instrument, while an unknown
            // pair such as DSE or BSE with SPOT gives -1.
            var exchanges = new Dictionary<string, int>
            {
                ["NSE|ANY"] = 2, ["BSE|EQUITIES"] = 8, ["BSE|OPTSTK"] = 4, ["MCX|OPTFUT"] = 16, ["MCX|COM"] = 32, ["NCDEX|COMDTY"] = 64, ["NCDEX|SPOT"] = 128,
                ["NSEL|SPTCOM"] = 256, ["NSEL|COM"] = 257, ["MSE|FUTINT"] = 1024, ["MSE|CUR"] = 1025, ["NSECDS|FUTCUR"] = 2048, ["NSECDS|CUR"] = 2049,
                ["BSECDS|FUTCUR"] = 268435456, ["BSECDS|CUR"] = 268435457, ["BSE|SPOT"] = -1, ["DSE|EQUITIES"] = -1
            };
            foreach (var exchange in exchanges)
                Assert.Equal(exchange.Value, SecurityInfo.GetExchangeId(exchange.Key.Split('|')[0], exchange.Key.Split('|')[1]));

            // CASH (1) maps to 1, FAO (3) to 4, MCX_COMEQTYID (17) to 512, NSECMETF (20) to 16384,
            // and CBNRY (21) has no mapping and gives -1.
            Assert.Equal(1, SecurityInfo.GetMappedMarketSegmentId((int)ENMKTREQUESTFIELDS.CASH));
            Assert.Equal(4, SecurityInfo.GetMappedMarketSegmentId((int)ENMKTREQUESTFIELDS.FAO));
            Assert.Equal(512, SecurityInfo.GetMappedMarketSegmentId((int)ENMARKETSEGMENTID.MCX_COMEQTYID));
            Assert.Equal(16384, SecurityInfo.GetMappedMarketSegmentId((int)ENMARKETSEGMENTID.NSECMETF));
            Assert.Equal(-1, SecurityInfo.GetMappedMarketSegmentId((int)ENMARKETSEGMENTID.CBNRY));

            // ConvertToDate counts seconds from the start of 1980, so 90000 seconds is one day and
            // one hour later.
            Assert.Equal("01/01/1980 00:00", SecurityInfo.ConvertToDate(0, "dd/MM/yyyy HH:mm"));
            Assert.Equal("02/01/1980 01:00", SecurityInfo.ConvertToDate(90000, "dd/MM/yyyy HH:mm"));

            // Surrounding spaces are trimmed first, so " 5 " passes, while blank text, null and
            // "0" all fail.
            Assert.True(SecurityInfo.CheckNonBlankNonZero(" 5 "));
            Assert.False(SecurityInfo.CheckNonBlankNonZero(" "));
            Assert.False(SecurityInfo.CheckNonBlankNonZero("0"));
            Assert.False(SecurityInfo.CheckNonBlankNonZero(null));
        }
    }
}
