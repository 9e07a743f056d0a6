<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.Recurring, Valvilio.DNN.Modules.Registration" %>
