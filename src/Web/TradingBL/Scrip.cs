/*
 * Reads scrip and security rows from a PostgreSQL database by market segment and token. Each of
 * the three public readers passes its query to the shared GetData, which opens a fresh connection
 * for each call, binds the segment and token as parameters and fills a DataSet. The readers then
 * either return that DataSet as it is, map its rows into Scrip objects, or pull out one status
 * value.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using Npgsql;

namespace FT.TradingBL
{
    public class Scrip
    {
        public int TokenNo { get; set; }
        public int MarketSegmentId { get; set; }
        public string ExchangeName { get; set; }
        public string InstrumentName { get; set; }
        public string Symbol { get; set; }
        public string Series { get; set; }
        public string ExpiryDate { get; set; }
        public double StrikePrice { get; set; }
        public string OptionType { get; set; }

        // The scrips with the segment and token of oScrip; null when there is none.
        public static Collection<Scrip> GetLookupFromDb(string strConString, Scrip oScrip)
        {
            // The one SELECT yields one table, so Tables[0] holds every match. The mapping below
            // reads columns by name and converts them, so TokenNo, MarketSegmentId and StrikePrice
            // must not be NULL, because Convert throws on DBNull.
            DataTable dtScrips = GetData(strConString, "SELECT * FROM scrip WHERE marketsegmentid = @segment AND tokenno = @token", oScrip.MarketSegmentId, oScrip.TokenNo).Tables[0];
            if (dtScrips.Rows.Count == 0)
            {
                // Callers get null rather than an empty collection when nothing matches, so they
                // must check for null before looping.
                return null;
            }
            Collection<Scrip> oLstLookup = new Collection<Scrip>();
            foreach (DataRow dr in dtScrips.Rows)
            {
                oLstLookup.Add(new Scrip
                {
                    TokenNo = Convert.ToInt32(dr["TokenNo"]),
                    MarketSegmentId = Convert.ToInt32(dr["MarketSegmentId"]),
                    ExchangeName = dr["ExchangeName"].ToString(),
                    InstrumentName = dr["InstrumentName"].ToString(),
                    Symbol = dr["Symbol"].ToString(),
                    Series = dr["Series"].ToString(),
                    ExpiryDate = dr["ExpiryDate"].ToString(),
                    StrikePrice = Convert.ToDouble(dr["StrikePrice"]),
                    OptionType = dr["OptionType"].ToString()
                });
            }
            return oLstLookup;
        }

        public static DataSet GetSecurityInfoData(string strConString, int iMarketSegmentId, int iTokenNo)
        {
            return GetData(strConString, "SELECT * FROM securityinfo WHERE marketsegmentid = @segment AND tokenno = @token", iMarketSegmentId, iTokenNo);
        }

        // The stored special pre-open status; -1 when there is none.
        public static int GetMCXSXSPOSStatus(string strConString, int iMarketSegmentId, int iTokenNo)
        {
            DataTable dtStatus = GetData(strConString, "SELECT status FROM mcxsx_spos WHERE marketsegmentid = @segment AND tokenno = @token", iMarketSegmentId, iTokenNo).Tables[0];
            // Only the first row is read if several match. For example, a stored status of 1
            // returns 1, and no row at all returns -1.
            return dtStatus.Rows.Count == 0 ? -1 : Convert.ToInt32(dtStatus.Rows[0]["status"]);
        }

        private static DataSet GetData(string strConString, string strQuery, int iMarketSegmentId, int iTokenNo)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection oConnection = new NpgsqlConnection(strConString))
            using (NpgsqlCommand oCommand = new NpgsqlCommand(strQuery, oConnection))
            {
                oCommand.Parameters.AddWithValue("segment", iMarketSegmentId);
                oCommand.Parameters.AddWithValue("token", iTokenNo);
                // Fill opens and closes the connection itself, so no explicit Open is needed. The
                // using blocks dispose the command and the connection even when the query throws.
                new NpgsqlDataAdapter(oCommand).Fill(ds);
            }
            return ds;
        }
    }
}
