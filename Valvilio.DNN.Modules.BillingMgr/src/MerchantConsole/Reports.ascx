<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.Reports, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="placeHolderOutput" runat="server" />
