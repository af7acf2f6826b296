<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="VelbeLio.Default" %>
<%@ Register Src="~/CalendarControl.ascx" TagPrefix="uc" TagName="CalendarControl" %>
<%@ Register Src="~/CalenderSelectBox.ascx" TagPrefix="uc" TagName="CalenderSelectBox" %>

<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta charset="utf-8" />
    <title>Kalender</title>
    <style type="text/css">
        .SelectedDayStyle { background-color: #f0ad4e; font-weight: bold; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CalenderSelectBox ID="mySelectBox" runat="server" />
        <uc:CalendarControl ID="myCalender" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Vis hele listen" OnClick="Button1_Click" />
        <asp:Label ID="lbl_Test1" runat="server" />
        <asp:Panel ID="ResultPanel" runat="server" />
    </form>
</body>
</html>
