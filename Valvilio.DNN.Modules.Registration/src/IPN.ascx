<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.IPN, Valvilio.DNN.Modules.Registration" %>
