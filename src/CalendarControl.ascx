<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CalendarControl.ascx.cs" Inherits="VelbeLio.CalendarControl" %>

<asp:Calendar ID="Calendar1" runat="server" OnDayRender="OnCalendarDayRender" OnPreRender="Calendar1_PreRender" OnSelectionChanged="Calendar1_SelectionChanged" OnVisibleMonthChanged="MonthChange" />
<asp:Label ID="lbl_debug" runat="server" />
<asp:Label ID="lbl_clicked" runat="server" />
<asp:Label ID="lbl_ClickedDate" runat="server" />
<asp:Label ID="lbl_SelectedDate" runat="server" />
<asp:Label ID="lbl_SelectedYear" runat="server" />
<asp:Panel ID="ResultPanel" runat="server" />
