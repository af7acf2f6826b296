<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CalenderSelectBox.ascx.cs" Inherits="VelbeLio.CalenderSelectBox" %>

<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
    <asp:ListItem Text="Alle afdelinger" Value="" />
    <asp:ListItem Text="Administration" Value="Administration" />
    <asp:ListItem Text="Skole" Value="Skole" />
    <asp:ListItem Text="Fritid" Value="Fritid" />
</asp:DropDownList>
