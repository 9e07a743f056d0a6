<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.RegForm, Valvilio.DNN.Modules.Registration" %>
<%@ Register TagPrefix="recaptcha" Namespace="Recaptcha" Assembly="Recaptcha" %>
<div class="dnnForm">
<div id="trCustSectionTitle" runat="server" class="dnnFormItem">
<label>First Name</label> <asp:TextBox ID="txtParentFirstName" runat="server" />
<asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtParentFirstName" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
<label>Last Name</label> <asp:TextBox ID="txtParentLastName" runat="server" />
<asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtParentLastName" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
<label>Email</label> <asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
<asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.\x27]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Invalid" />
</div>
<div id="trWorkPhone" runat="server" class="dnnFormItem">
<label>Phone</label> <asp:TextBox ID="txtWorkPhone" runat="server" />
<asp:RequiredFieldValidator ID="rfvWorkPhone" runat="server" ControlToValidate="txtWorkPhone" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" Enabled="false" />
</div>
<div id="trCellPhone" runat="server" class="dnnFormItem" visible="false">
<label>Cell Phone</label> <asp:TextBox ID="txtCellPhone" runat="server" />
</div>
<div id="trHomePhone" runat="server" class="dnnFormItem" visible="false">
<label>Home Phone</label> <asp:TextBox ID="txtParentHomePhone" runat="server" />
</div>
<div id="trFax" runat="server" class="dnnFormItem" visible="false">
<label>Fax</label> <asp:TextBox ID="txtFax" runat="server" />
</div>
<div id="trCompanyName" runat="server" class="dnnFormItem" visible="false">
<label>Company Name</label> <asp:TextBox ID="txtCompanyName" runat="server" />
<asp:RequiredFieldValidator ID="rfvCompanyName" runat="server" ControlToValidate="txtCompanyName" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trTaxID" runat="server" class="dnnFormItem" visible="false">
<label>Tax ID</label> <asp:TextBox ID="txtTaxID" runat="server" />
<asp:RequiredFieldValidator ID="rfvTaxID" runat="server" ControlToValidate="txtTaxID" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trOwnerTypeDD" runat="server" class="dnnFormItem" visible="false">
<label>Owner Type</label> <asp:DropDownList ID="ddlOwnerType" runat="server" />
</div>
<div id="trSignerTitle" runat="server" class="dnnFormItem" visible="false">
</div>
<div id="trSignerFirstName" runat="server" class="dnnFormItem" visible="false">
<label>Signer First Name</label> <asp:TextBox ID="txtSignerFirstName" runat="server" />
</div>
<div id="trSignerLastName" runat="server" class="dnnFormItem" visible="false">
<label>Signer Last Name</label> <asp:TextBox ID="txtSignerLastName" runat="server" />
</div>
<div id="trAddressSectionTitle" runat="server" class="dnnFormItem">
</div>
<div id="trAddress1" runat="server" class="dnnFormItem">
<label>Address</label> <asp:TextBox ID="txtParentAddress" runat="server" />
<asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtParentAddress" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trAddress2" runat="server" class="dnnFormItem">
<label>Address 2</label> <asp:TextBox ID="txtAddress1" runat="server" />
</div>
<div id="trCity" runat="server" class="dnnFormItem">
<label>City</label> <asp:TextBox ID="txtParentCity" runat="server" />
<asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtParentCity" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trCountry" runat="server" class="dnnFormItem">
<label>Country</label> <asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddCountry_SelectedIndexChanged" />
<asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" InitialValue="0" />
</div>
<div id="trState" runat="server" class="dnnFormItem">
<label>State</label> <asp:DropDownList ID="ddlParentState" runat="server" />
<asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlParentState" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" InitialValue="0" />
<asp:TextBox ID="txtState" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtState" runat="server" ControlToValidate="txtState" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" Enabled="false" />
</div>
<div id="trZip" runat="server" class="dnnFormItem">
<label>Zip</label> <asp:TextBox ID="txtParentZip" runat="server" />
<asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtParentZip" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trAdditionalInfo" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblAdditionalInfo" runat="server" />
</div>
<div id="trUDF" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel" runat="server" />
<asp:DropDownList ID="ddlUDFValues" runat="server" />
</div>
<div id="trUDF2" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel2" runat="server" />
<asp:DropDownList ID="ddlUDFValues2" runat="server" />
</div>
<div id="trUDF3" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel3" runat="server" />
<asp:DropDownList ID="ddlUDFValues3" runat="server" />
</div>
<div id="trUDF4" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel4" runat="server" />
<asp:DropDownList ID="ddlUDFValues4" runat="server" />
</div>
<div id="trUDF5" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel5" runat="server" />
<asp:DropDownList ID="ddlUDFValues5" runat="server" />
</div>
<div id="trUDF6" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel6" runat="server" />
<asp:DropDownList ID="ddlUDFValues6" runat="server" />
</div>
<div id="trUDF7" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel7" runat="server" />
<asp:DropDownList ID="ddlUDFValues7" runat="server" />
</div>
<div id="trUDF8" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel8" runat="server" />
<asp:DropDownList ID="ddlUDFValues8" runat="server" />
</div>
<div id="trUDF9" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel9" runat="server" />
<asp:DropDownList ID="ddlUDFValues9" runat="server" />
</div>
<div id="trUDF10" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblUDFLabel10" runat="server" />
<asp:DropDownList ID="ddlUDFValues10" runat="server" />
</div>
<div id="trCBL1" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCBL1" runat="server" />
<asp:CheckBoxList ID="cblValues1" runat="server" />
<asp:Label ID="lblCheckboxListMsg1" runat="server" />
</div>
<div id="trCBL2" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCBL2" runat="server" />
<asp:CheckBoxList ID="cblValues2" runat="server" />
<asp:Label ID="lblCheckboxListMsg2" runat="server" />
</div>
<div id="trCBL2Textbox" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCBL2Textbox" runat="server" />
<label>CBL2</label> <asp:TextBox ID="txtCBL2" runat="server" />
<asp:Label ID="lblCBL2TextboxMsg" runat="server" />
</div>
<div id="trRBL1" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL1" runat="server" />
<asp:RadioButtonList ID="rblValues1" runat="server" />
</div>
<div id="trRBL2" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL2" runat="server" />
<asp:RadioButtonList ID="rblValues2" runat="server" />
</div>
<div id="trRBL3" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL3" runat="server" />
<asp:RadioButtonList ID="rblValues3" runat="server" />
</div>
<div id="trRBL4" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL4" runat="server" />
<asp:RadioButtonList ID="rblValues4" runat="server" />
</div>
<div id="trRBL5" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL5" runat="server" />
<asp:RadioButtonList ID="rblValues5" runat="server" />
</div>
<div id="trRBL6" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL6" runat="server" />
<asp:RadioButtonList ID="rblValues6" runat="server" />
</div>
<div id="trRBL7" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL7" runat="server" />
<asp:RadioButtonList ID="rblValues7" runat="server" />
</div>
<div id="trRBL8" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL8" runat="server" />
<asp:RadioButtonList ID="rblValues8" runat="server" />
</div>
<div id="trRBL9" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL9" runat="server" />
<asp:RadioButtonList ID="rblValues9" runat="server" />
</div>
<div id="trRBL10" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL10" runat="server" />
<asp:RadioButtonList ID="rblValues10" runat="server" />
</div>
<div id="trRBL11" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL11" runat="server" />
<asp:RadioButtonList ID="rblValues11" runat="server" />
</div>
<div id="trRBL12" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblRBL12" runat="server" />
<asp:RadioButtonList ID="rblValues12" runat="server" />
</div>
<div id="trPDTB" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTBLabel" runat="server" />
<label>PDTB</label> <asp:TextBox ID="txtPDTB" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB" runat="server" ControlToValidate="txtPDTB" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB2" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB2Label" runat="server" />
<label>PDTB2</label> <asp:TextBox ID="txtPDTB2" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB2" runat="server" ControlToValidate="txtPDTB2" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB3" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB3Label" runat="server" />
<label>PDTB3</label> <asp:TextBox ID="txtPDTB3" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB3" runat="server" ControlToValidate="txtPDTB3" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB4" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB4Label" runat="server" />
<label>PDTB4</label> <asp:TextBox ID="txtPDTB4" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB4" runat="server" ControlToValidate="txtPDTB4" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB5" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB5Label" runat="server" />
<label>PDTB5</label> <asp:TextBox ID="txtPDTB5" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB5" runat="server" ControlToValidate="txtPDTB5" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB6" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB6Label" runat="server" />
<label>PDTB6</label> <asp:TextBox ID="txtPDTB6" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB6" runat="server" ControlToValidate="txtPDTB6" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB7" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB7Label" runat="server" />
<label>PDTB7</label> <asp:TextBox ID="txtPDTB7" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB7" runat="server" ControlToValidate="txtPDTB7" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB8" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB8Label" runat="server" />
<label>PDTB8</label> <asp:TextBox ID="txtPDTB8" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB8" runat="server" ControlToValidate="txtPDTB8" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB9" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB9Label" runat="server" />
<label>PDTB9</label> <asp:TextBox ID="txtPDTB9" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB9" runat="server" ControlToValidate="txtPDTB9" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB10" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB10Label" runat="server" />
<label>PDTB10</label> <asp:TextBox ID="txtPDTB10" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB10" runat="server" ControlToValidate="txtPDTB10" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB11" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB11Label" runat="server" />
<label>PDTB11</label> <asp:TextBox ID="txtPDTB11" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB11" runat="server" ControlToValidate="txtPDTB11" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPDTB12" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDTB12Label" runat="server" />
<label>PDTB12</label> <asp:TextBox ID="txtPDTB12" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtPDTB12" runat="server" ControlToValidate="txtPDTB12" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trTB13" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblTB13Label" runat="server" />
<label>TB13</label> <asp:TextBox ID="txtTB13" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtTB13" runat="server" ControlToValidate="txtTB13" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trTB14" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblTB14Label" runat="server" />
<label>TB14</label> <asp:TextBox ID="txtTB14" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtTB14" runat="server" ControlToValidate="txtTB14" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trTB15" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblTB15Label" runat="server" />
<label>TB15</label> <asp:TextBox ID="txtTB15" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtTB15" runat="server" ControlToValidate="txtTB15" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trTB16" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblTB16Label" runat="server" />
<label>TB16</label> <asp:TextBox ID="txtTB16" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtTB16" runat="server" ControlToValidate="txtTB16" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trComments" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCommentsLabel" runat="server" />
<label>Comments</label> <asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvComments" runat="server" ControlToValidate="txtComments" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trComments2" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCommentsLabel2" runat="server" />
<label>Comments 2</label> <asp:TextBox ID="txtComments2" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvComments2" runat="server" ControlToValidate="txtComments2" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trComments3" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCommentsLabel3" runat="server" />
<label>Comments 3</label> <asp:TextBox ID="txtComments3" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvComments3" runat="server" ControlToValidate="txtComments3" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trComments4" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCommentsLabel4" runat="server" />
<label>Comments 4</label> <asp:TextBox ID="txtComments4" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvComments4" runat="server" ControlToValidate="txtComments4" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trComments5" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCommentsLabel5" runat="server" />
<label>Comments 5</label> <asp:TextBox ID="txtComments5" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvComments5" runat="server" ControlToValidate="txtComments5" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trComments6" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCommentsLabel6" runat="server" />
<label>Comments 6</label> <asp:TextBox ID="txtComments6" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvComments6" runat="server" ControlToValidate="txtComments6" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trFileUpload" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblFileUpload" runat="server" />
<asp:Label ID="Throbber" runat="server" />
</div>
<asp:Panel ID="pnlClub" runat="server" Visible="false">
<label>Club Code</label> <asp:TextBox ID="txtClubCode" runat="server" />
</asp:Panel>
<div id="trPasswordHeader" runat="server" class="dnnFormItem">
<asp:Label ID="lblPasswordTitle" runat="server" />
</div>
<div id="trUserName" runat="server" class="dnnFormItem">
<label>User Name</label> <asp:TextBox ID="txtUserName" runat="server" />
<asp:RequiredFieldValidator ID="rfvUserName" runat="server" ControlToValidate="txtUserName" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
</div>
<div id="trPassword" runat="server" class="dnnFormItem">
<label>Password</label> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvtxtPassword" runat="server" ControlToValidate="txtPassword" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
<asp:RegularExpressionValidator ID="revPassword" runat="server" ControlToValidate="txtPassword" ValidationExpression=".{7,}" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Invalid" />
</div>
<div id="trPasswordConfirm" runat="server" class="dnnFormItem">
<label>Confirm Password</label> <asp:TextBox ID="txtConfirmPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvtxtConfirmPassword" runat="server" ControlToValidate="txtConfirmPassword" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="Required" />
<asp:CompareValidator ID="cvCompPassword" runat="server" ControlToValidate="txtConfirmPassword" ControlToCompare="txtPassword" ValidationGroup="RegForm" Display="Dynamic" CssClass="dnnFormMessage dnnFormError" ErrorMessage="The passwords differ" />
</div>
<div id="trPDLBLabel" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblPDLBLabel" runat="server" />
</div>
<div id="trPDLB" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="txtPDLBText" runat="server" />
</div>
<div id="trCB" runat="server" class="dnnFormItem" visible="false">
<asp:Label ID="lblCBLabel" runat="server" />
<asp:CheckBox ID="chkContact" runat="server" />
<asp:Label ID="lblCheckboxMsg" runat="server" />
</div>
<div id="dvCaptcha" runat="server" visible="false"><recaptcha:RecaptchaControl ID="recaptcha" runat="server" /></div>
<asp:LinkButton ID="btnSubmit" runat="server" CssClass="dnnPrimaryAction" Text="Submit" ValidationGroup="RegForm" OnClick="btnSubmit_Click" />
<asp:Label ID="lblCaptchaMsg" runat="server" Visible="false" Text="The answer to the captcha is wrong." />
<asp:Label ID="lblStatus" runat="server" Visible="false" />
</div>
