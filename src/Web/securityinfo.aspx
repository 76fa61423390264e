<%@ Page Language="C#" AutoEventWireup="true" Inherits="FT.SecurityInfo" %>
<%@ Register Src="~/PageMenuUC.ascx" TagPrefix="uc1" TagName="PageMenuUC" %>
<!DOCTYPE html>
<html>
<head id="hdSecurityInfo" runat="server">
    <title><%: strPageTitle %></title>
    <%= strCSS %>
</head>
<body>
    <form id="frmSecurityInfo" runat="server">
        <uc1:PageMenuUC ID="PageMenuUC1" runat="server" />
        <asp:HiddenField ID="hdnConcatValues" runat="server" />
        <asp:Label ID="lblErrMsg" runat="server" CssClass="ErrMsg" />
        <div id="divDetails" runat="server" class="Details"></div>
        <table class="Info">
            <tr><td>Security Name</td><td id="tdSecurityName" runat="server"></td></tr>
            <tr><td>ISIN</td><td id="tdISIN" runat="server"></td></tr>
            <tr><td>Instrument Type</td><td id="tdInstrumentType" runat="server"></td></tr>
            <tr><td>Market Lot</td><td id="tdMarketLot" runat="server"></td></tr>
            <tr><td>Price Tick</td><td id="tdPriceTick" runat="server"></td></tr>
            <tr><td>Issued Capital</td><td id="tdIssuedCapital" runat="server"></td></tr>
            <tr><td>Face Value</td><td id="tdFaceValue" runat="server"></td></tr>
            <tr><td>Qty Freeze</td><td id="tdQtyFreeze" runat="server"></td></tr>
            <tr><td>Margin</td><td id="tdMargin" runat="server"></td></tr>
            <tr><td>Exercise Multiplier</td><td id="tdExMultiplier" runat="server"></td></tr>
            <tr><td>Book Closure Start Date</td><td id="tdStartDate" runat="server"></td></tr>
            <tr><td>Book Closure End Date</td><td id="tdEndDate" runat="server"></td></tr>
            <tr><td>Ex Date</td><td id="tdExDate" runat="server"></td></tr>
            <tr><td>Purpose</td><td id="tdPurpose" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litAuctionCaption" runat="server" Text="Auction" Visible="false" /></td><td id="tdAuction" runat="server"></td></tr>
            <tr><td>Pre Open</td><td id="tdPreOpen" runat="server"></td></tr>
            <tr><td>Special Pre Open</td><td id="tdSPreOpen" runat="server"></td></tr>
            <tr><td>PCA</td><td id="tdPCA" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litInsCode" runat="server" Text="Instrument Code" /></td><td id="tdInstrumentCode" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litStatus" runat="server" Text="Status" /></td><td id="tdStatus" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litSettlementType" runat="server" Text="Settlement Type" /></td><td id="tdSettlementType" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litCreditRating" runat="server" Text="Credit Rating" /></td><td id="tdCreditRating" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litCouponFrequency" runat="server" Text="Coupon Frequency" /></td><td id="tdCouponFrequency" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litCouponRate" runat="server" Text="Coupon Rate" /></td><td id="tdCouponRate" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litDaysInYear" runat="server" Text="Days In Year" /></td><td id="tdDaysInYear" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litDaysInMonth" runat="server" Text="Days In Month" /></td><td id="tdDaysInMonth" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litMatchingType" runat="server" Text="Matching Type" /></td><td id="tdMatchingType" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litValueMethod" runat="server" Text="Value Method" /></td><td id="tdValueMethod" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litLastIntPayDate" runat="server" Text="Last Interest Payment Date" /></td><td id="tdLastIntPayDate" runat="server"></td></tr>
            <tr><td><asp:Literal ID="litNextIntPayDate" runat="server" Text="Next Interest Payment Date" /></td><td id="tdNextIntPayDate" runat="server"></td></tr>
            <tr><td id="tdMaturityDateCaption" runat="server"><asp:Literal ID="litMaturityDate" runat="server" Text="Maturity Date" /></td><td id="tdMaturityDate" runat="server"></td></tr>
        </table>
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
