<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.Invoice, Valvilio.DNN.Modules.BillingMgr" %>
