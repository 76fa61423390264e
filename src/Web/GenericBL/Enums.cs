namespace FT.GenericBL
{
    // SegmentID and TOKENNO are the tags of a scrip's segment and token in SD; CASH, NORM and FAO are segments.
    public enum ENMKTREQUESTFIELDS
    {
        CASH = 1,
        NORM = 2,
        FAO = 3,
        SegmentID = 100,
        TOKENNO = 101
    }

    public enum ENMARKETSEGMENTID
    {
        /// <summary>
        /// The members after BSE_EQTYID count up from 4, so CBNRY is 21. Inserting a member
        /// renumbers all that follow.
        /// </summary>
        BSE_EQTYID = 4,
        MCX_COMFUT,
        MCXINDEX,
        NCDEXFUT,
        NCDEXINDEX,
        NSEL_SPTINDEX,
        NSEL_INDEX,
        MSE_FAO,
        MSE_CURR,
        NSE_CD_FAO,
        NSE_CD_CURR,
        SX_FAO,
        SX_CURR,
        MCX_COMEQTYID,
        NSECMEQUITY,
        BSECMEQUITY,
        NSECMETF,
        CBNRY
    }
}
