/*
 * Shows the details of one security (scrip) for a logged-in user. Page_Load takes a pipe-separated
 * request string, from the "SD" query value on first load or from the hidden field hdnConcatValues
 * on postback, and splits it into fields. It reads the market segment and token from those fields,
 * then gets the exchange name and description either from two more fields or, on mobile devices,
 * from a database lookup. PopulateSecurityInfo uses GetMappedMarketSegmentId to translate the
 * segment, loads one row through Scrip.GetSecurityInfoData and writes it into the page's cells.
 * Both methods catch their own errors, show message "SI1" and log them; the static helpers can
 * also be called on their own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using FT.GenericBL;
using FT.TradingBL;
using FT;
using System.Collections.ObjectModel;

namespace FT
{
	public partial class SecurityInfo : BasePage
	{
        /// <summary>
        /// Raw pipe-separated details. It starts empty, so when neither the query string nor the
        /// hidden field supplies a value, the Length check in Page_Load skips all lookups.
        /// </summary>
        private string strScripDetails = string.Empty;
        /// <summary>
        /// Tokens of strScripDetails after splitting on '|', searched by CommonMethods.FindValue
        /// for each field Page_Load needs.
        /// </summary>
        private string[] arrScripDetails;
        /// <summary>
        /// Both device flags are set on every load for a logged-in user; they are protected, so the
        /// page markup can read them as well.
        /// </summary>
        protected bool IsMobileRequest;
        protected bool IsTabletRequest;
        
        protected System.Web.UI.HtmlControls.HtmlHead hdSecurityInfo;
        /// <summary>
        /// Begins as "Security Information" on each load; PopulateSecurityInfo adds " - " and the
        /// description, but only for the exchanges it lists.
        /// </summary>
        protected string strPageTitle = string.Empty;
        /// <summary>
        /// Filled from Utility.IncludeCSS("Info") on every load for a logged-in user.
        /// </summary>
        protected string strCSS = string.Empty;
        /// <summary>
        /// Static, so the stack-trace setting is read once when the class is first used and shared
        /// by all requests after that.
        /// </summary>
        private static bool bIncludeStackTrace = GenericConfigManager.EXCEPTION_STACKTRACE_STATUS;

        /// <summary>
        /// Works out which scrip to show and passes its segment, token, exchange and description to
        /// PopulateSecurityInfo; any exception in here shows message "SI1" rather than reaching the
        /// user.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // With no logged-in user nothing is set or looked up, and the page renders with
                // its markup defaults and no error text.
                if (SessionManager.GetLoggedinUser != null)
                {
                    IsMobileRequest = Utility.IsMobileDevice();
                    IsTabletRequest = Utility.IsTabletDevice();
                    strCSS = Utility.IncludeCSS("Info");

                    // The first request takes the details from the query string; a postback takes
                    // them from the hidden field, so the page keeps showing the same scrip after a
                    // post.
                    if (!Page.IsPostBack)
                    {
                        if (Request.QueryString["SD"] != null)
                        {
                            strScripDetails = Request.QueryString["SD"];
                        }
                        // The page menu is built only on the first mobile load.
                        if (IsMobileRequest == true)
                        {
                            PageMenuUC1.CreatePageMenu("SecurityInfo");
                        }
                    }
                    else
                    {
                        strScripDetails = hdnConcatValues.Value;
                    }

                    // Every "AMP;" in the incoming text becomes "&" before splitting, so "A AMP;
                    // B" is read as "A & B".
                    if (strScripDetails.IndexOf("AMP;") != -1)
                    {
                        strScripDetails = strScripDetails.Replace("AMP;", "&");
                    }

                    strPageTitle = "Security Information";
                    // An empty details string leaves the title as set and fills no cells.
                    if (strScripDetails.Length > 0)
                    {
                        arrScripDetails = strScripDetails.Split('|');
                        if (arrScripDetails != null)
                        {
                            // Fields are looked up by key, and each key is an enum member's
                            // integer value written as text.
                            string strMarketSegmentID = CommonMethods.FindValue(arrScripDetails, ((int)ENMKTREQUESTFIELDS.SegmentID).ToString());
                            string strTokenNo = CommonMethods.FindValue(arrScripDetails, ((int)ENMKTREQUESTFIELDS.TOKENNO).ToString());
                            string strExchange = "";
                            string strScripDescription = "";

                            // Desktop requests take the exchange and description from the fields
                            // keyed "200" and "1111"; mobile requests look them up by token and
                            // segment instead.
                            if (IsMobileRequest == false)
                            {
                                strExchange = CommonMethods.FindValue(arrScripDetails, "200");
                                strScripDescription = CommonMethods.FindValue(arrScripDetails, "1111");
                            }
                            else
                            {
                                Scrip oScrip = new Scrip();
                                // A token or segment that is not numeric makes Convert.ToInt32
                                // throw FormatException, which lands in the catch below.
                                oScrip.TokenNo = Convert.ToInt32(strTokenNo);
                                oScrip.MarketSegmentId = Convert.ToInt32(strMarketSegmentID);
                                Collection<Scrip> oLstLookup = Scrip.GetLookupFromDb(SessionManager.GetLoggedinUser.UserInfo.OMConString, oScrip);

                                // Only the first lookup entry is used; an empty but non-null
                                // collection makes the [0] index throw, which is caught below.
                                if (oLstLookup != null)
                                {
                                    strExchange = oLstLookup[0].ExchangeName;
                                    // The description joins the lookup fields with single spaces,
                                    // with two spaces before the option type and the token.
                                    strScripDescription = oLstLookup[0].ExchangeName + " " + oLstLookup[0].InstrumentName + " " + oLstLookup[0].Symbol + " " + oLstLookup[0].Series + " "
                                        + oLstLookup[0].ExpiryDate + " " + oLstLookup[0].StrikePrice + "  " + oLstLookup[0].OptionType + "  " + oLstLookup[0].TokenNo;
                                }
                            }
                            // PopulateSecurityInfo catches its own errors, so a failure there is
                            // logged under its own method name rather than Page_Load.
                            PopulateSecurityInfo(strMarketSegmentID, strTokenNo, strExchange, strScripDescription);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // The user sees only the text for code "SI1"; the details go to the error log,
                // with a stack trace if bIncludeStackTrace is set.
                lblErrMsg.Text = MsgManager.GetMsgCodeValue("SI1");
                ErrorLog.WriteLog("SecurityInfo.aspx", "Page_Load", bIncludeStackTrace, exp);
            }
        }

        #region Events

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
        }
        
        #endregion
    
        #region private methods

        /// <summary>
        /// Writes the description, sets which cells are visible and fills the cells from the first
        /// row of the security-info data. Which fields appear depends on both the exchange name and
        /// the segment id.
        /// </summary>
        private void PopulateSecurityInfo(string strMarketSegmentID, string strScripTokenID, string strExchangeName,string strScripDescription)
        {
            try
            {
                // The description is written before the ids are checked, so it shows even when the
                // rest of the page stays empty.
                divDetails.InnerText = strScripDescription;
                // Both ids must be non-blank and other than "-1"; otherwise only the description
                // is shown.
                if (strMarketSegmentID.Trim().Length > 0 && strMarketSegmentID.Trim().Equals("-1") == false && strScripTokenID.Trim().Length > 0 && strScripTokenID.Trim().Equals("-1") == false)
                {
                    // The auction caption is shown only for "NSE".
                    if (strExchangeName.Equals("NSE"))
                    {
                        litAuctionCaption.Visible = true;
                    }

                    // Every exchange except "MSE-FIM" hides these cells and captions. Some of them
                    // are still filled below, but they stay hidden.
                    if (strExchangeName.Equals("MSE-FIM") == false)
                    {
                        tdInstrumentCode.Visible = false;
                        tdStatus.Visible = false;
                        tdValueMethod.Visible = false;
                        tdMatchingType.Visible = false;
                        tdSettlementType.Visible = false;
                        tdNextIntPayDate.Visible = false;
                        tdLastIntPayDate.Visible = false;
                        tdDaysInYear.Visible = false;
                        tdCouponFrequency.Visible = false;
                        tdCouponRate.Visible = false;
                        tdCreditRating.Visible = false;
                        tdDaysInMonth.Visible = false;
                        tdMaturityDate.Visible = false;
                        tdMaturityDateCaption.Visible = false;

                        litCouponFrequency.Visible = false;
                        litCouponRate.Visible = false;
                        litCreditRating.Visible = false;
                        litDaysInMonth.Visible = false;
                        litDaysInYear.Visible = false;
                        litLastIntPayDate.Visible = false;
                        litNextIntPayDate.Visible = false;
                        litSettlementType.Visible = false;
                        litStatus.Visible = false;
                        litValueMethod.Visible = false;
                        litInsCode.Visible = false;
                        litMatchingType.Visible = false;
                        litMaturityDate.Visible = false;
                    }

                    // The match is exact and case-sensitive against these seven names; any other
                    // exchange gets no data and keeps the plain title.
                    if (strExchangeName.Equals("BSE") || strExchangeName.Equals("NSE") || strExchangeName.Equals("NSEL") || strExchangeName.Equals("MSE") || strExchangeName.Equals("DSE") || strExchangeName.Equals("NSE-OTS") || strExchangeName.Equals("MSE-FIM"))
                    {
                        strPageTitle = strPageTitle + " - " + strScripDescription;
                        // The segment id is translated before the data call; a segment with no
                        // mapping becomes -1 and is passed on unchanged.
                        int iTNetMktSegId = GetMappedMarketSegmentId(Convert.ToInt32(strMarketSegmentID));
                        DataSet dsSecurityInfo = Scrip.GetSecurityInfoData(SessionManager.GetLoggedinUser.UserInfo.OMConString, iTNetMktSegId, Convert.ToInt32(strScripTokenID));
                        DataRow dr;
                        if (dsSecurityInfo.Tables[0] != null)
                        {
                            // With no rows, these cells are blanked, while tdPreOpen, tdSPreOpen,
                            // tdPCA and the bond cells keep their markup values.
                            if (dsSecurityInfo.Tables[0].Rows.Count == 0)
                            {
                                tdSecurityName.InnerText = string.Empty;
                                tdISIN.InnerText = string.Empty;
                                tdInstrumentType.InnerText = string.Empty;
                                tdMarketLot.InnerText = string.Empty;
                                tdPriceTick.InnerText = string.Empty;
                                tdIssuedCapital.InnerText = string.Empty;
                                tdQtyFreeze.InnerText = string.Empty;
                                tdFaceValue.InnerText = string.Empty;
                                tdStartDate.InnerText = string.Empty;
                                tdEndDate.InnerText = string.Empty;
                                tdExDate.InnerText = string.Empty;
                                tdMargin.InnerText = string.Empty;
                                tdExMultiplier.InnerText = string.Empty;
                                tdPurpose.InnerText = string.Empty;
                                tdAuction.InnerText = string.Empty;
                            }
                            else
                            {
                                // Only the first row is read, even if the query returns more.
                                dr = dsSecurityInfo.Tables[0].Rows[0];
                                tdSecurityName.InnerText = dr["sSecurityDesc"].ToString().Trim();
                                tdInstrumentType.InnerText = dr["nInstrumentType"].ToString().Trim();
                                // For the MCX_COMEQTYID segment, an instrument type of "EQUITY" is
                                // shown as "EQUITIES".
                                if (strMarketSegmentID == ((int)ENMARKETSEGMENTID.MCX_COMEQTYID).ToString() && tdInstrumentType.InnerText == "EQUITY")
                                {
                                    tdInstrumentType.InnerText = "EQUITIES";
                                }
                                // A blank ISIN is shown as "N.A".
                                if (dr["sISINCode"].ToString().Trim().Length == 0)
                                {
                                    tdISIN.InnerText = "N.A";
                                }
                                else
                                {
                                    tdISIN.InnerText = dr["sISINCode"].ToString().Trim();
                                }
                                tdMarketLot.InnerText = dr["nRegularLot"].ToString().Trim();

                                // Stored amounts are divided by 100. A price tick of 5 shows as
                                // "0.05" with default formatting, so 500 shows as "5", not "5.00".
                                tdPriceTick.InnerText = (Convert.ToDouble(dr["nPriceTick"]) / 100).ToString();
                                tdIssuedCapital.InnerText = CommonMethods.FormatNumber(Convert.ToDouble(dr["nIssuedCapital"]),2);
                                // Face value and freeze percent are fixed to two decimals: 1000
                                // shows as "10.00" and a freeze of 2000 as "20.00%".
                                tdFaceValue.InnerText = (Convert.ToDouble(dr["nFaceValue"]) / 100).ToString("0.00").Trim();
                                tdQtyFreeze.InnerText = (Convert.ToDouble(dr["nFreezePercent"]) / 100).ToString("0.00").Trim() + "%";
                                if (Convert.ToString(dr["nMarginMultiplier"]) == "")
                                {
                                    tdMargin.InnerText = "";
                                }
                                else
                                {
                                    tdMargin.InnerText = (Convert.ToDouble(dr["nMarginMultiplier"]) / 100).ToString("0.00").Trim();
                                }
                                tdExMultiplier.InnerText = dr["nIntrinsicValue"].ToString().Trim();
                                // A stored "0" means no date and shows blank. Any other value
                                // counts seconds from 1 Jan 1980, so 86400 shows as "02Jan1980".
                                if (dr["nBookClosureStartDate"].ToString().Trim().Equals("0"))
                                {
                                    tdStartDate.InnerText = string.Empty;
                                }
                                else
                                {
                                    tdStartDate.InnerText = ConvertToDate(Convert.ToDouble(dr["nBookClosureStartDate"]), "ddMMMyyyy").Trim();
                                }
                                if (dr["nBookClosureEndDate"].ToString().Trim().Equals("0"))
                                {
                                    tdEndDate.InnerText = string.Empty;
                                }
                                else
                                {
                                    tdEndDate.InnerText = ConvertToDate(Convert.ToDouble(dr["nBookClosureEndDate"]), "ddMMMyyyy").Trim();
                                }
                                    tdPreOpen.InnerText = dr["nNormal_SecurityStatus"].ToString().Trim();
                                    // Special pre-open is "Yes" only when both SPOS and SPOSTYPE
                                    // are "12". The MCX_COMEQTYID branch below can override it.
                                    if (dr["SPOS"].ToString().Trim() == "12" && dr["SPOSTYPE"].ToString().Trim() == "12")
                                    {
                                        tdSPreOpen.InnerText = "Yes";
                                    }
                                    else
                                    {
                                        tdSPreOpen.InnerText = "No";
                                    }
                                    // PCA is "Yes" only when both SPOS and SPOSTYPE are "2".
                                    if (dr["SPOS"].ToString().Trim() == "2" && dr["SPOSTYPE"].ToString().Trim() == "2")
                                    {
                                        tdPCA.InnerText = "Yes";
                                    }
                                    else
                                    {
                                        tdPCA.InnerText = "No";
                                    }
                                    // The ex-date follows the same rule, where "0" means blank;
                                    // unlike the book-closure dates, its result is not trimmed
                                    // again.
                                    if (dr["nExDate"].ToString().Trim().Equals("0"))
                                    {
                                        tdExDate.InnerText = string.Empty;
                                    }
                                    else
                                    {
                                        tdExDate.InnerText = ConvertToDate(Convert.ToDouble(dr["nExDate"]), "ddMMMyyyy");
                                    }
                                    tdPurpose.InnerText = dr["sRemarks"].ToString().Trim();

                                    // Auction is decided only for the CASH segment, where a
                                    // price-quote factor of "5" or an SPOSTYPE of "12" gives
                                    // "Yes"; other segments keep the cell's markup value.
                                    if (strMarketSegmentID == ((int)ENMKTREQUESTFIELDS.CASH).ToString())
                                    {
                                        if (dr["nPriceQuotFactor"].ToString().Trim().Equals("5") || dr["SPOSTYPE"].ToString().Trim() == "12")
                                        {
                                            tdAuction.InnerText = "Yes";
                                        }
                                        else
                                        {
                                            tdAuction.InnerText = "No";
                                        }
                                    }

                                    // For MCX_COMEQTYID, special pre-open comes from a separate
                                    // status query on the transaction database: any result other
                                    // than -1 means "Yes". The purpose cell is cleared here,
                                    // replacing the remarks set above.
                                    if (strMarketSegmentID == ((int)ENMARKETSEGMENTID.MCX_COMEQTYID).ToString())
                                    {
                                        int CCASStatus = Scrip.GetMCXSXSPOSStatus(SessionManager.GetLoggedinUser.UserInfo.OCTransactionDBConString, iTNetMktSegId, Convert.ToInt32(strScripTokenID));
                                        if (CCASStatus != -1)
                                        {
                                            tdSPreOpen.InnerText = "Yes";
                                        }
                                        else
                                        {
                                            tdSPreOpen.InnerText = "No";
                                        }
                                        tdPurpose.InnerText = string.Empty;
                                    }

                                    // Bond fields are filled only for the CBNRY segment. Coupon
                                    // rate is divided by 100, and the three dates are shown as
                                    // stored rather than through ConvertToDate.
                                    if (strMarketSegmentID == ((int)ENMARKETSEGMENTID.CBNRY).ToString())
                                    {
                                        tdCouponFrequency.InnerText = dr["CouponFrequency"].ToString();
                                        tdCouponRate.InnerText = (Convert.ToDouble(dr["CouponRate"]) / 100).ToString();
                                        tdDaysInYear.InnerText = dr["DaysInYear"].ToString();
                                        tdDaysInMonth.InnerText = dr["DaysInMonth"].ToString();
                                        tdMatchingType.InnerText = dr["MathcingType"].ToString();
                                        tdValueMethod.InnerText = dr["ValueMethod"].ToString();
                                        tdLastIntPayDate.InnerText = dr["LastInterestPaymentDate"].ToString();
                                        tdNextIntPayDate.InnerText = dr["NextInterestPaymentDate"].ToString();
                                        tdMaturityDate.InnerText = dr["MaturityDate"].ToString();
                                    }

                                    // These four columns are read for every segment; if a column
                                    // is missing, the DataRow indexer throws and the catch below
                                    // shows "SI1".
                                    tdStatus.InnerText = dr["Status"].ToString();
                                    tdSettlementType.InnerText = dr["SettlementType"].ToString();
                                    tdCreditRating.InnerText = dr["CreditRating"].ToString();
                                    tdInstrumentCode.InnerText = dr["InstrumentCode"].ToString();
                                }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure part way through leaves the cells already written in place, along with
                // the error text.
                lblErrMsg.Text = MsgManager.GetMsgCodeValue("SI1");
                ErrorLog.WriteLog("SecurityInfo.aspx", "PopulateSecurityInfo", bIncludeStackTrace, exp);
            }
        }

        /// <summary>
        /// Maps an exchange name and instrument code to a numeric id through a chain of exact,
        /// case-sensitive comparisons, where the first match wins. "NSE" gives 2 for any
        /// instrument; ("BSE", "OPTIDX") gives 4; an unlisted pair such as ("BSE", "CUR") keeps -1.
        /// </summary>
        public static int GetExchangeId(string sExchange, string sInstrument)
        {
            int iExchId = -1;

            try
            {
                if (sExchange == "NSE")
                {
                    iExchId = 2;
                }
                else if (sExchange == "BSE" && sInstrument == "EQUITIES")
                {
                    iExchId = 8;
                }
                else if (sExchange == "BSE" && sInstrument == "FUTIDX")
                {
                    iExchId = 4;
                }
                else if (sExchange == "BSE" && sInstrument == "FUTSTK")
                {
                    iExchId = 4;
                }
                else if (sExchange == "BSE" && sInstrument == "OPTIDX")
                {
                    iExchId = 4;
                }
                else if (sExchange == "BSE" && sInstrument == "OPTSTK")
                {
                    iExchId = 4;
                }
                else if (sExchange == "MCX" && (sInstrument == "FUTCOM" || sInstrument == "OPTFUT"))
                {
                    iExchId = 16;
                }
                else if (sExchange == "MCX" && (sInstrument == "SPOT" || sInstrument == "COM"))
                {
                    iExchId = 32;
                }
                else if (sExchange == "NCDEX" && (sInstrument == "FUTCOM" || sInstrument == "COMMODITIES" || sInstrument == "COMDTY"))
                {
                    iExchId = 64;
                }
                else if (sExchange == "NCDEX" && (sInstrument == "SPOT" || sInstrument == "COM"))
                {
                    iExchId = 128;
                }
                else if (sExchange == "NSEL" && sInstrument == "SPTCOM")
                {
                    iExchId = 256;
                }
                else if (sExchange == "NSEL" && sInstrument == "COM")
                {
                    iExchId = 257;
                }
                else if (sExchange == "MSE" && (sInstrument == "FUTCUR" || sInstrument == "FUTINT" || sInstrument == "OPTCUR"))
                {
                    iExchId = 1024;
                }
                else if (sExchange == "MSE" && sInstrument == "CUR")
                {
                    iExchId = 1025;
                }
                else if (sExchange == "NSECDS" && sInstrument == "FUTCUR")
                {
                    iExchId = 2048;
                }
                else if (sExchange == "NSECDS" && sInstrument == "CUR")
                {
                    iExchId = 2049;
                }
                else if (sExchange == "BSECDS" && sInstrument == "FUTCUR")
                {
                    iExchId = 268435456;
                }
                else if (sExchange == "BSECDS" && sInstrument == "CUR")
                {
                    iExchId = 268435457;
                }
            }
            catch
            {
                iExchId = -1;
            }

            return iExchId;
        }

        /// <summary>
        /// Translates a market segment id into the value that Scrip.GetSecurityInfoData takes. It
        /// compares the id with enum members from two enums in order, so if two members share a
        /// number, the earlier branch wins. An unmatched id keeps -1.
        /// </summary>
        public static int GetMappedMarketSegmentId(int iMarketSegmentId)
        {
            int iMappedMkt = -1;

            try
            {
                if (iMarketSegmentId == ((int)ENMKTREQUESTFIELDS.CASH))
                {
                    iMappedMkt = 1;
                }
                else if (iMarketSegmentId == ((int)ENMKTREQUESTFIELDS.NORM))
                {
                    iMappedMkt = 2;
                }
                else if (iMarketSegmentId == ((int)ENMKTREQUESTFIELDS.FAO))
                {
                    iMappedMkt = 4;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.BSE_EQTYID))
                {
                    iMappedMkt = 8;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.MCX_COMFUT))
                {
                    iMappedMkt =16 ;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.MCXINDEX))
                {
                    iMappedMkt = 32;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NCDEXFUT))
                {
                    iMappedMkt = 64;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NCDEXINDEX))
                {
                    iMappedMkt = 128;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NSEL_SPTINDEX))
                {
                    iMappedMkt = 256;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NSEL_INDEX))
                {
                    iMappedMkt = 257;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.MSE_FAO))
                {
                    iMappedMkt = 1024;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.MSE_CURR))
                {
                    iMappedMkt = 1025;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NSE_CD_FAO))
                {
                    iMappedMkt = 2048;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NSE_CD_CURR))
                {
                    iMappedMkt = 2049;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.SX_FAO))
                {
                    iMappedMkt = 268435456;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.SX_CURR))
                {
                    iMappedMkt = 268435457;
                }
                else if(iMarketSegmentId == ((int)ENMARKETSEGMENTID.MCX_COMEQTYID))
                {
                    iMappedMkt = 512;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NSECMEQUITY))
                {
                    iMappedMkt = 4096;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.BSECMEQUITY))
                {
                    iMappedMkt = 8192;
                }
                else if (iMarketSegmentId == ((int)ENMARKETSEGMENTID.NSECMETF))
                {
                    iMappedMkt = 16384;
                }
            }
            catch
            {
                iMappedMkt = -1;
            }

            return iMappedMkt;
        }

        #endregion 
    
        #region Public Methods
        /// <summary>
        /// Counts the seconds as an offset from 1 Jan 1980 00:00:00 and formats the result. Day and
        /// month are both 01, so the culture's date order does not change the parsed start. For
        /// example, 86400 with "ddMMMyyyy" gives "02Jan1980", and a negative value gives a date
        /// before 1980.
        /// </summary>
        public static string ConvertToDate(double seconds, string strFormat)
        {
            DateTime orgDateTime = DateTime.Parse("01/01/1980 00:00:00");
            return orgDateTime.AddSeconds(seconds).ToString(strFormat).Trim();
        }

        /// <summary>
        /// Returns true only for text that is non-blank and not "0" after trimming. " 0 " gives
        /// false, but "00" gives true, because the check compares text rather than numbers. Null
        /// makes Trim throw, which the catch turns into false.
        /// </summary>
        public static bool CheckNonBlankNonZero(string strInput)
        {
            bool bResult = false;
            try
            {
                if (strInput.Trim().Length > 0 && strInput.Trim().Equals("0") == false)
                {
                    bResult = true;
                }
            }
            catch
            {
                bResult = false;
            }
            return bResult;

        }

        public static void GetScriptData()
        {

        }
        #endregion
    }
}
