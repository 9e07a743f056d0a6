<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.RegistrationMain, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="plhControl" runat="server" />
