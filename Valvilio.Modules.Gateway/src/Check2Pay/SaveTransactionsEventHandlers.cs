namespace Valvilio.Modules.Gateway.Check2Pay {
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void SendTransactionsActionCompletedEventHandler(object sender, SendTransactionsActionCompletedEventArgs e);
}
