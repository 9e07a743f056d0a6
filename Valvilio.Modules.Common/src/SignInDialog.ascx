<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.Modules.Common.SignInDialog, Valvilio.Modules.Common" %>
<asp:Panel ID="dlgSignIn" runat="server" CssClass="scSignInDialog">
<asp:LinkButton ID="btnLogin" runat="server" Text="Sign In" CausesValidation="false" OnClick="btnLogin_Click" />
<asp:LinkButton ID="btnRegister" runat="server" Text="Register" CausesValidation="false" OnClick="btnRegister_Click" />
</asp:Panel>
