<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageCoupons, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<h3><asp:Label ID="lblCouponTitle" runat="server" Text="Manage Coupons" /></h3>
<asp:Label ID="lblCouponName" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewCouponSetup" runat="server">
		<asp:Label ID="lblMessage" runat="server" Visible="false" Text="Coupon saved." />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Coupon" OnClick="btnShowAddScreen_Click" CausesValidation="false" />
		<asp:GridView ID="grdCoupons" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyNames="CouponID"
			OnRowDeleting="grdCoupons_RowDeleting" OnRowCreated="grdCoupons_RowCreated" OnSorting="grdCoupons_Sorting">
			<Columns>
				<asp:BoundField DataField="CouponCode" HeaderText="Code" SortExpression="CouponCode" />
				<asp:BoundField DataField="CouponName" HeaderText="Name" SortExpression="CouponName" />
				<asp:BoundField DataField="CouponAmount" HeaderText="Amount" DataFormatString="{0:0.00}" />
				<asp:BoundField DataField="DiscountPercent" HeaderText="Percent" />
				<asp:BoundField DataField="MaxUsage" HeaderText="Max Usage" />
				<asp:TemplateField>
					<ItemTemplate>
						<asp:LinkButton ID="lkUpdate" runat="server" Text="Edit" OnClick="lkUpdate_Edit" CausesValidation="false" />
						<asp:LinkButton ID="lkDelete" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" />
					</ItemTemplate>
				</asp:TemplateField>
			</Columns>
		</asp:GridView>
		<asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" CausesValidation="false" />
		<asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" CausesValidation="false" />
		<asp:Label ID="lblResult" runat="server" />
		<asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" CausesValidation="false" />
		<asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" CausesValidation="false" />
		<asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
			<asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem>
		</asp:DropDownList>
	</asp:View>
	<asp:View ID="viewAddCoupon" runat="server">
		<asp:Label ID="lblWarning" runat="server" Visible="false" />
		<table>
			<tr><td>Coupon Code</td><td><asp:TextBox ID="txtCouponCode" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtCouponCode" runat="server" ControlToValidate="txtCouponCode" ErrorMessage="Required" /></td></tr>
			<tr><td>Coupon Name</td><td><asp:TextBox ID="txtCouponName" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtCouponName" runat="server" ControlToValidate="txtCouponName" ErrorMessage="Required" /></td></tr>
			<tr><td>Amount</td><td><asp:TextBox ID="txtCouponAmount" runat="server" /><asp:RegularExpressionValidator ID="revtxtCouponAmount" runat="server" ControlToValidate="txtCouponAmount" ValidationExpression="^\d*(\.\d{1,2})?$" ErrorMessage="Enter an amount" /></td></tr>
			<tr><td>Discount Percent</td><td><asp:TextBox ID="txtDiscountPercent" runat="server" /><asp:CompareValidator ID="cvDiscountPercent" runat="server" ControlToValidate="txtDiscountPercent" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr>
			<tr><td>Valid From</td><td><asp:TextBox ID="txtValidFrom" runat="server" /><asp:CustomValidator ID="cvValidFrom" runat="server" OnServerValidate="cvValidFrom_CheckCouponDates" ErrorMessage="Enter the start date too" /></td></tr>
			<tr><td>Valid To</td><td><asp:TextBox ID="txtValidTo" runat="server" /><asp:CustomValidator ID="cvValidTo" runat="server" OnServerValidate="cvValidTo_CheckCouponDates" ErrorMessage="Enter the end date too" /></td></tr>
			<tr><td>Max Usage</td><td><asp:TextBox ID="txtMaxUsage" runat="server" /></td></tr>
			<tr id="trRecur" runat="server"><td>Discount first payment only</td><td><asp:CheckBox ID="chkDiscountFirstPaymentOnly" runat="server" /></td></tr>
		</table>
		<asp:LinkButton ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView>
