<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageProducts, Valvilio.DNN.Modules.Registration" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<script type="text/javascript">function RemoveConditionalRole(img) { var row = img.parentNode.parentNode; row.parentNode.removeChild(row); }</script>
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditProduct" runat="server">
		<asp:Label ID="lblMessage" runat="server" Visible="false" />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Product" OnClick="btnShowAddScreen_Click" CausesValidation="false" />
		<asp:GridView ID="grdProducts" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductID" OnRowDeleting="grdProducts_RowDeleting">
			<Columns>
				<asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblProductID" runat="server" Text='<%# Eval("ProductID") %>' /></ItemTemplate></asp:TemplateField>
				<asp:BoundField DataField="ProductName" HeaderText="Product" />
				<asp:BoundField DataField="Price" HeaderText="Price" DataFormatString="{0:0.00}" />
				<asp:TemplateField>
					<ItemTemplate>
						<asp:LinkButton ID="lkEditProduct" runat="server" Text="Edit" OnClick="lkEditProduct_Click" CausesValidation="false" />
						<asp:LinkButton ID="lkDeleteProduct" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" />
					</ItemTemplate>
				</asp:TemplateField>
			</Columns>
		</asp:GridView>
	</asp:View>
	<asp:View ID="viewAddProduct" runat="server">
		<h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Product" /></h3>
		<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
		<table>
<tr><td><dnn:LabelControl ID="lblStartDate" runat="server" ResourceKey="lblStartDate" /></td><td><input type="text" id="txtStartDate" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblEndDate" runat="server" ResourceKey="lblEndDate" /></td><td><input type="text" id="txtEndDate" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblSrtOrder" runat="server" ResourceKey="lblSrtOrder" /></td><td><asp:TextBox ID="txtSortOrder" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblCategory" runat="server" ResourceKey="lblCategory" /></td><td><asp:DropDownList ID="ddlCategory" runat="server"></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblProdName" runat="server" ResourceKey="lblProdName" /></td><td><asp:TextBox ID="txtProductName" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtProductName" runat="server" ControlToValidate="txtProductName" ErrorMessage="Required" /></td></tr>
<tr><td><dnn:LabelControl ID="lblProductSku" runat="server" ResourceKey="lblProductSku" /></td><td><asp:TextBox ID="txtProductSku" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblThumbImage" runat="server" ResourceKey="lblThumbImage" /></td><td><asp:FileUpload ID="fuThumbImage" runat="server" /><asp:Image ID="imgProductThumb" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblPrice" runat="server" ResourceKey="lblPrice" /></td><td><asp:TextBox ID="txtPrice" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtPrice" runat="server" ControlToValidate="txtPrice" ErrorMessage="Required" /><asp:CompareValidator ID="CVtxtPrice" runat="server" ControlToValidate="txtPrice" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr>
<tr><td><dnn:LabelControl ID="lblPriceUnit" runat="server" ResourceKey="lblPriceUnit" /></td><td><asp:TextBox ID="txtPriceUnits" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblSalePrice" runat="server" ResourceKey="lblSalePrice" /></td><td><asp:TextBox ID="txtSalePrice" runat="server" /><asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="txtSalePrice" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr>
<tr><td><dnn:LabelControl ID="lblSaleLabel" runat="server" ResourceKey="lblSaleLabel" /></td><td><asp:TextBox ID="txtSaleLabel" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblSaleStartDate" runat="server" ResourceKey="lblSaleStartDate" /></td><td><input type="text" id="txtSaleStartDate" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblSaleEndDate" runat="server" ResourceKey="lblSaleEndDate" /></td><td><input type="text" id="txtSaleEndDate" runat="server" /></td></tr>
<tr id="trMemberPrice" runat="server"><td><dnn:LabelControl ID="lblMemberPrc" runat="server" ResourceKey="lblMemberPrc" /></td><td><asp:TextBox ID="txtMemberPrice" runat="server" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtMemberPrice" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr>
<tr><td><dnn:LabelControl ID="lblQtyonHand" runat="server" ResourceKey="lblQtyonHand" /></td><td><asp:TextBox ID="txtQuantityOnHand" runat="server" /><asp:CompareValidator ID="cvtxtQuantityOnHand" runat="server" ControlToValidate="txtQuantityOnHand" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><dnn:LabelControl ID="lblShwQty" runat="server" ResourceKey="lblShwQty" /></td><td><asp:CheckBox ID="chkShowQuantity" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblUserEnterdAmt" runat="server" ResourceKey="lblUserEnterdAmt" /></td><td><asp:CheckBox ID="chkUserEnteredAmount" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTaxExmpt" runat="server" ResourceKey="lblTaxExmpt" /></td><td><asp:CheckBox ID="chkTaxExempt" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblExcldCoup" runat="server" ResourceKey="lblExcldCoup" /></td><td><asp:CheckBox ID="chkExcludeCoupon" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblProdDescrip" runat="server" ResourceKey="lblProdDescrip" /></td><td><dnn:TextEditor ID="teDescription" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblRoleAfterPaymnt" runat="server" ResourceKey="lblRoleAfterPaymnt" /></td><td><asp:GridView ID="gvRoles" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateField HeaderText="Role"><ItemTemplate><asp:CheckBox ID="chkRoles1" runat="server" /><asp:Label ID="lblRoleID" runat="server" Visible="false" Text='<%# Eval("RoleID") %>' /> <%# Eval("RoleName") %></ItemTemplate></asp:TemplateField>
		<asp:TemplateField HeaderText="Expires after (days)"><ItemTemplate><asp:TextBox ID="txtRoleExpire" runat="server" Columns="5" /></ItemTemplate></asp:TemplateField>
		<asp:TemplateField HeaderText="Effective after (days)"><ItemTemplate><asp:TextBox ID="txtRoleEffective" runat="server" Columns="5" /></ItemTemplate></asp:TemplateField>
	</Columns>
</asp:GridView></td></tr>
<tr><td><dnn:LabelControl ID="lblRoleRemoveAftrPymnt" runat="server" ResourceKey="lblRoleRemoveAftrPymnt" /></td><td><asp:CheckBoxList ID="chkRemoveRoles" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td>Conditional roles</td><td><asp:LinkButton ID="btnAddConditionalDNNRole" runat="server" Text="Add Conditional Role" OnClick="btnAddConditionalDNNRole_Click" CausesValidation="false" /><table id="tblCondDNNRoles" runat="server"></table></td></tr>
<tr><td><dnn:LabelControl ID="lblHideProductRoles" runat="server" ResourceKey="lblHideProductRoles" /></td><td><asp:CheckBoxList ID="chkHideProductRoles" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td>Role discounts</td><td><asp:MultiView ID="mvRoleDiscounts" runat="server">
	<asp:View ID="viewManageMemberPricing" runat="server">
		<asp:LinkButton ID="btnShowAddDiscountScreen" runat="server" Text="Add Discount" OnClick="btnShowAddDiscountScreen_Click" CausesValidation="false" />
		<asp:GridView ID="grdMemberPricing" runat="server" AutoGenerateColumns="false" OnRowEditing="grdMemberPricing_RowEditing" OnRowCancelingEdit="grdMemberPricing_RowCancelingEdit"
			OnRowUpdating="grdMemberPricing_RowUpdating" OnRowDataBound="grdMemberPricing_RowDataBound" OnRowDeleting="grdMemberPricing_RowDeleting">
			<Columns>
				<asp:TemplateField HeaderText="Name">
					<ItemTemplate><asp:Label ID="lblDiscountID" runat="server" Visible="false" Text='<%# Eval("DiscountID") %>' /><%# Eval("DiscountName") %></ItemTemplate>
					<EditItemTemplate><asp:Label ID="lblDiscountID" runat="server" Visible="false" Text='<%# Eval("DiscountID") %>' /><asp:TextBox ID="txtDiscountNameGrid" runat="server" Text='<%# Eval("DiscountName") %>' /></EditItemTemplate>
				</asp:TemplateField>
				<asp:TemplateField HeaderText="Role">
					<ItemTemplate><%# Eval("RoleName") %></ItemTemplate>
					<EditItemTemplate><asp:DropDownList ID="ddlMemberRole" runat="server" DataSource='<%# PopulateList() %>' DataTextField="RoleName" DataValueField="RoleID" /></EditItemTemplate>
				</asp:TemplateField>
				<asp:TemplateField HeaderText="User">
					<ItemTemplate><%# Eval("UserName") %></ItemTemplate>
					<EditItemTemplate><asp:TextBox ID="txtUserNameGrid" runat="server" Text='<%# Eval("UserName") %>' /></EditItemTemplate>
				</asp:TemplateField>
				<asp:TemplateField HeaderText="Percent">
					<ItemTemplate><%# Eval("DiscountPercent") %></ItemTemplate>
					<EditItemTemplate><asp:TextBox ID="txtDiscountPercent" runat="server" Text='<%# Eval("DiscountPercent") %>' /></EditItemTemplate>
				</asp:TemplateField>
				<asp:TemplateField HeaderText="Amount">
					<ItemTemplate><%# Eval("DiscountAmount") %></ItemTemplate>
					<EditItemTemplate><asp:TextBox ID="txtDiscountAmount" runat="server" Text='<%# Eval("DiscountAmount") %>' /></EditItemTemplate>
				</asp:TemplateField>
				<asp:CommandField ShowEditButton="true" ShowDeleteButton="true" CausesValidation="false" />
			</Columns>
		</asp:GridView>
		<table><tr><td><dnn:LabelControl ID="lblAccumulateDiscount" runat="server" ResourceKey="lblAccumulateDiscount" /></td><td><asp:CheckBox ID="chkAccumulateDiscount" runat="server" /></td></tr></table>
	</asp:View>
	<asp:View ID="viewAddMemberPricing" runat="server">
		<table><tr><td><dnn:LabelControl ID="lblDiscountName" runat="server" ResourceKey="lblDiscountName" /></td><td><asp:TextBox ID="txtDiscountName" runat="server" /></td></tr><tr><td><dnn:LabelControl ID="lblProdRoleDiscMemberRole" runat="server" ResourceKey="lblProdRoleDiscMemberRole" /></td><td><asp:DropDownList ID="ddlMemberRole" runat="server"></asp:DropDownList></td></tr><tr><td><dnn:LabelControl ID="lblUserName" runat="server" ResourceKey="lblUserName" /></td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr><tr><td><dnn:LabelControl ID="lblProdRoleDiscPercent" runat="server" ResourceKey="lblProdRoleDiscPercent" /></td><td><asp:TextBox ID="txtDiscountPercent" runat="server" /><asp:CompareValidator ID="CVtxtDiscountPercent" runat="server" ControlToValidate="txtDiscountPercent" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr><tr><td><dnn:LabelControl ID="lblProdRoleDiscAmount" runat="server" ResourceKey="lblProdRoleDiscAmount" /></td><td><asp:TextBox ID="txtDiscountAmount" runat="server" /><asp:CompareValidator ID="cvPrice2" runat="server" ControlToValidate="txtDiscountAmount" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr></table>
		<asp:LinkButton ID="btnAddMemberPricing" runat="server" Text="Add Discount" OnClick="btnAddMemberPricing_Click" CausesValidation="false" />
		<asp:LinkButton ID="btnCancelDiscount" runat="server" Text="Cancel" OnClick="btnCancelDiscount_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView></td></tr>
<tr><td><dnn:LabelControl ID="lblEnblRecurring" runat="server" ResourceKey="lblEnblRecurring" /></td><td><asp:CheckBox ID="chkRecurring" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblSubscrpIntrvl" runat="server" ResourceKey="lblSubscrpIntrvl" /></td><td><asp:DropDownList ID="ddlSubscriptionInterval" runat="server"><asp:ListItem>Daily</asp:ListItem><asp:ListItem>Weekly</asp:ListItem><asp:ListItem>2Weeks</asp:ListItem><asp:ListItem>Monthly</asp:ListItem><asp:ListItem>2Months</asp:ListItem><asp:ListItem>Quarterly</asp:ListItem><asp:ListItem>Semiannual</asp:ListItem><asp:ListItem>Yearly</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblTotalOccrances" runat="server" ResourceKey="lblTotalOccrances" /></td><td><asp:TextBox ID="txtTotalOccurences" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblStrtRurringDate" runat="server" ResourceKey="lblStrtRurringDate" /></td><td><asp:RadioButtonList ID="rblRecurStartDateSetup" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rblRecurStartDateSetup_SelectedIndexChanged"><asp:ListItem ID="optStartNow" runat="server" Value="StartNow" Text="Start now" Selected="true" /><asp:ListItem ID="optPromptUser" runat="server" Value="PromptUser" Text="Ask the buyer" /><asp:ListItem ID="optPreDefined" runat="server" Value="PreDefined" Text="On a date" /><asp:ListItem ID="optStartXDays" runat="server" Value="StartXDays" Text="After some days" /></asp:RadioButtonList></td></tr>
<tr id="trRecurStartDate" runat="server"><td><dnn:LabelControl ID="lblRecurrStrtDate" runat="server" ResourceKey="lblRecurrStrtDate" /></td><td><asp:DropDownList ID="ddlRecurringStartMonth" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList><asp:DropDownList ID="ddlRecurringStartDay" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>26</asp:ListItem><asp:ListItem>27</asp:ListItem><asp:ListItem>28</asp:ListItem><asp:ListItem>29</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>31</asp:ListItem></asp:DropDownList><asp:DropDownList ID="ddlRecurStartYear" runat="server"></asp:DropDownList></td></tr>
<tr id="trStartXDays" runat="server"><td><dnn:LabelControl ID="lblStartXDays" runat="server" ResourceKey="lblStartXDays" /></td><td><asp:TextBox ID="txtStartXDays" runat="server" /><asp:RequiredFieldValidator ID="rfvStartXDays" runat="server" ControlToValidate="txtStartXDays" ErrorMessage="Required" /><asp:CompareValidator ID="cvStartXDays" runat="server" ControlToValidate="txtStartXDays" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a number" /></td></tr>
<tr><td><dnn:LabelControl ID="lblUseFxdRecurringAmt" runat="server" ResourceKey="lblUseFxdRecurringAmt" /></td><td><asp:CheckBox ID="chkEnableRecurAmount" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkEnableRecurAmount_CheckedChanged" /></td></tr>
<tr id="trRecurringAmount" runat="server"><td><dnn:LabelControl ID="lblRecurringAmount" runat="server" ResourceKey="lblRecurringAmount" /></td><td><asp:TextBox ID="txtRecurAmount" runat="server" /></td></tr>
<tr id="trRecurDepositAmount" runat="server"><td><dnn:LabelControl ID="lblRecurDepositAmount" runat="server" ResourceKey="lblRecurDepositAmount" /></td><td><asp:TextBox ID="txtRecurDepositAmount" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblShowRecurMsg" runat="server" ResourceKey="lblShowRecurMsg" /></td><td><asp:CheckBox ID="chkShowRecurMsg" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblRecurringMsg" runat="server" ResourceKey="lblRecurringMsg" /></td><td><asp:TextBox ID="txtRecurMsg" runat="server" /></td></tr>
<tr id="trRecurCostUpFront" runat="server"><td><dnn:LabelControl ID="lblChrgRurringUpFront" runat="server" ResourceKey="lblChrgRurringUpFront" /></td><td><asp:CheckBox ID="chkRecurCostUpFront" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblEnableTrial" runat="server" ResourceKey="lblEnableTrial" /></td><td><asp:CheckBox ID="chkEnableTrial" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTrialIntrvl" runat="server" ResourceKey="lblTrialIntrvl" /></td><td><asp:DropDownList ID="ddlTrialInterval" runat="server"><asp:ListItem>Daily</asp:ListItem><asp:ListItem>Weekly</asp:ListItem><asp:ListItem>2Weeks</asp:ListItem><asp:ListItem>Monthly</asp:ListItem><asp:ListItem>2Months</asp:ListItem><asp:ListItem>Quarterly</asp:ListItem><asp:ListItem>Semiannual</asp:ListItem><asp:ListItem>Yearly</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblTrialOccurances" runat="server" ResourceKey="lblTrialOccurances" /></td><td><asp:TextBox ID="txtTrialOccurences" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTrialAmnt" runat="server" ResourceKey="lblTrialAmnt" /></td><td><asp:TextBox ID="txtTrialAmount" runat="server" /></td></tr>
<tr id="trTrialUpFront" runat="server"><td><dnn:LabelControl ID="lblChrgTrialUpFront" runat="server" ResourceKey="lblChrgTrialUpFront" /></td><td><asp:CheckBox ID="chkTrialCostUpFront" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblCreateTicket" runat="server" ResourceKey="lblCreateTicket" /></td><td><asp:CheckBox ID="chkCreateTicket" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketType" runat="server" ResourceKey="lblTicketType" /></td><td><asp:DropDownList ID="ddlTicketType" runat="server"><asp:ListItem>question</asp:ListItem><asp:ListItem>incident</asp:ListItem><asp:ListItem>problem</asp:ListItem><asp:ListItem>task</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketPriority" runat="server" ResourceKey="lblTicketPriority" /></td><td><asp:DropDownList ID="ddlTicketPriority" runat="server"><asp:ListItem>low</asp:ListItem><asp:ListItem>normal</asp:ListItem><asp:ListItem>high</asp:ListItem><asp:ListItem>urgent</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketStatus" runat="server" ResourceKey="lblTicketStatus" /></td><td><asp:DropDownList ID="ddlTicketStatus" runat="server"><asp:ListItem>new</asp:ListItem><asp:ListItem>open</asp:ListItem><asp:ListItem>pending</asp:ListItem><asp:ListItem>hold</asp:ListItem><asp:ListItem>solved</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketCategory" runat="server" ResourceKey="lblTicketCategory" /></td><td><asp:DropDownList ID="ddlTicketCategory" runat="server"></asp:DropDownList></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketSubject" runat="server" ResourceKey="lblTicketSubject" /></td><td><asp:TextBox ID="txtTicketSubject" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketComment" runat="server" ResourceKey="lblTicketComment" /></td><td><asp:TextBox ID="txtTicketComment" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketTags" runat="server" ResourceKey="lblTicketTags" /></td><td><asp:TextBox ID="txtTicketTags" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketAddOrgTags" runat="server" ResourceKey="lblTicketAddOrgTags" /></td><td><asp:TextBox ID="txtTicketAddOrgTags" runat="server" /></td></tr>
<tr><td><dnn:LabelControl ID="lblTicketRemoveOrgTags" runat="server" ResourceKey="lblTicketRemoveOrgTags" /></td><td><asp:TextBox ID="txtTicketRemoveOrgTags" runat="server" /></td></tr>
		</table>
		<asp:LinkButton ID="btnAddProduct" runat="server" Text="Add Product" OnClick="btnAddProduct_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView>
