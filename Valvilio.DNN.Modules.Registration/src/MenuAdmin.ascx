<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.RegAdminMenu, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="PlaceHolder1" runat="server" />
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div>
	From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" />
	<asp:LinkButton ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
	<asp:LinkButton ID="btnClearFilters" runat="server" Text="Clear Filters" OnClick="btnClearFilters_Click" />
</div>
<h3>Sales <asp:Label ID="lblChartTitle" runat="server" />: <asp:Label ID="lblTotal" runat="server" /></h3>
<canvas id="salesChart" width="600" height="200"></canvas>
<h3>Top products</h3>
<canvas id="productChart" width="200" height="200"></canvas>
<ol class="top-products">
	<li><%= Server.HtmlEncode(Product1Legend) %></li>
	<li><%= Server.HtmlEncode(Product2Legend) %></li>
	<li><%= Server.HtmlEncode(Product3Legend) %></li>
	<li><%= Server.HtmlEncode(Product4Legend) %></li>
	<li><%= Server.HtmlEncode(Product5Legend) %></li>
</ol>
<script type="text/javascript">
	function DrawChart() {
		var labels = <%= ChartLabels %>, data = <%= ChartData1 %>.map(Number);
		var canvas = document.getElementById('salesChart'), ctx = canvas.getContext('2d');
		var max = Math.max.apply(null, data.concat([1])), width = canvas.width / Math.max(data.length, 1);
		data.forEach(function (value, i) {
			var height = (canvas.height - 20) * value / max;
			ctx.fillRect(i * width + 2, canvas.height - 20 - height, width - 4, height);
			ctx.fillText(labels[i], i * width + 2, canvas.height - 5);
		});
	}
	function DrawPieChart() {
		var totals = [<%= Total1 ?? "0" %>, <%= Total2 %>, <%= Total3 %>, <%= Total4 %>, <%= Total5 %>];
		var colors = ['#36a2eb', '#ff6384', '#ffce56', '#4bc0c0', '#9966ff'];
		var canvas = document.getElementById('productChart'), ctx = canvas.getContext('2d');
		var sum = totals.reduce(function (a, b) { return a + b; }, 0) || 1, start = 0;
		totals.forEach(function (value, i) {
			var angle = 2 * Math.PI * value / sum;
			ctx.beginPath();
			ctx.moveTo(100, 100);
			ctx.arc(100, 100, 90, start, start + angle);
			ctx.fillStyle = colors[i];
			ctx.fill();
			start += angle;
		});
	}
</script>
