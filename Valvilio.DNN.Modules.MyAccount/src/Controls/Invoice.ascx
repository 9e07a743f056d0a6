<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.Invoice, Valvilio.DNN.Modules.MyAccount" %>
