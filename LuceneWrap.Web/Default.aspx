<%@ Page Language="C#" CodeBehind="Default.aspx.cs" Inherits="LuceneWrap.Web.Default" %>
<form id="form1" runat="server">
    <asp:Button ID="btnBuildIndex" runat="server" Text="Build Index" OnClick="btnBuildIndex_Click" />
    <asp:Button ID="btnDropIndex" runat="server" Text="Drop Index" OnClick="btnDropIndex_Click" />
</form>
