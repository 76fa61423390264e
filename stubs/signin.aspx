<%-- Stand-in for the terminal's sign-in service, which this project does not hold. It signs a user in by putting
     that user into the session, with the connection strings from the site's settings. start.sh serves it beside the pages. --%>
<%@ Page Language="C#" %>
<%@ Import Namespace="System.Configuration" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        FT.GenericBL.User oUser = new FT.GenericBL.User();
        oUser.UserInfo.OMConString = ConfigurationManager.ConnectionStrings["OM"].ConnectionString;
        oUser.UserInfo.OCTransactionDBConString = ConfigurationManager.ConnectionStrings["OCTransactionDB"].ConnectionString;
        Session["LoggedinUser"] = oUser;
        Response.Write("Signed in");
    }
</script>
