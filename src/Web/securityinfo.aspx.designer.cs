using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace FT
{
    public partial class SecurityInfo
    {
        protected PageMenuUC PageMenuUC1;
        protected HiddenField hdnConcatValues;
        protected Label lblErrMsg;
        protected Button btnSubmit;
        protected HtmlGenericControl divDetails;
        protected HtmlTableCell tdSecurityName, tdISIN, tdInstrumentType, tdMarketLot, tdPriceTick, tdIssuedCapital, tdFaceValue,
            tdQtyFreeze, tdMargin, tdExMultiplier, tdStartDate, tdEndDate, tdExDate, tdPurpose, tdAuction, tdPreOpen, tdSPreOpen, tdPCA,
            tdInstrumentCode, tdStatus, tdSettlementType, tdCreditRating, tdCouponFrequency, tdCouponRate, tdDaysInYear, tdDaysInMonth,
            tdMatchingType, tdValueMethod, tdLastIntPayDate, tdNextIntPayDate, tdMaturityDateCaption, tdMaturityDate;
        protected Literal litAuctionCaption, litInsCode, litStatus, litSettlementType, litCreditRating, litCouponFrequency, litCouponRate,
            litDaysInYear, litDaysInMonth, litMatchingType, litValueMethod, litLastIntPayDate, litNextIntPayDate, litMaturityDate;
    }
}
