<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.MerchantConsole, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div class="dnnForm">
    <h3>Dashboard <asp:Label ID="lblChartTitle" runat="server" /></h3>
    <p>
        From <input type="text" id="txtFromDate" runat="server" />
        To <input type="text" id="txtToDate" runat="server" />
        <asp:LinkButton ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
        <asp:LinkButton ID="btnClearFilters" runat="server" Text="Clear Filters" OnClick="btnClearFilters_Click" />
    </p>
    <p>
        Total Sales: <asp:Label ID="lblTotal" runat="server" />
        Invoices: <asp:Label ID="lblTotalCount" runat="server" />
        Sent: <asp:Label ID="lblSent" runat="server" />
        Paid: <asp:Label ID="lblPaid" runat="server" />
        Unpaid: <asp:Label ID="lblUnpaid" runat="server" />
    </p>
    <table id="dashboardChart" class="dnnGrid"></table>
    <asp:PlaceHolder ID="PlaceHolder1" runat="server">
    <script type="text/javascript">
        function DrawChart() {
            var labels = <%= ChartLabels ?? "[]" %>, series = [<%= ChartData1 ?? "[]" %>, <%= ChartData2 ?? "[]" %>, <%= ChartData3 ?? "[]" %>, <%= ChartData4 ?? "[]" %>];
            var html = "<tr><th>Month</th><th>Invoices</th><th>Sent</th><th>Paid</th><th>Unpaid</th></tr>";
            for (var i = 0; i < labels.length; i++) {
                html += "<tr><td>" + labels[i] + "</td>";
                for (var s = 0; s < series.length; s++) html += "<td>" + series[s][i] + "</td>";
                html += "</tr>";
            }
            document.getElementById("dashboardChart").innerHTML = html;
        }
    </script>
    </asp:PlaceHolder>
</div>
