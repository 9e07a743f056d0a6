<%@ Control Language="C#" AutoEventWireup="false" Inherits="Valvilio.DNN.Modules.Registration.TemplateEditor, Valvilio.DNN.Modules.Registration" %>
<asp:Panel ID="pnlAdminMenu" runat="server" Visible="false"><asp:Literal ID="ltAdminMenu" runat="server" /></asp:Panel>
