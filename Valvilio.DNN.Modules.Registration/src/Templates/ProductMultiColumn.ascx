<%@ Control Language="C#" %>
<%-- Page template of the product list: one product a cell, several a row. --%>
<div class="product product-cell">
	<h4><%# Eval("ProductName") %></h4>
	<div class="description"><%# Eval("Description") %></div>
	<div class="price"><%# Eval("Price", "{0:0.00}") %></div>
</div>
