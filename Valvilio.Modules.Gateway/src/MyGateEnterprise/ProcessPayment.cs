namespace Valvilio.Modules.Gateway.MyGateEnterprise {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void fProcessAndSettleCompletedEventHandler(object sender, fProcessAndSettleCompletedEventArgs e);
}
