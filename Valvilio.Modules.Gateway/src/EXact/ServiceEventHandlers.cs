namespace Valvilio.Modules.Gateway.EXact {
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void SendAndCommitCompletedEventHandler(object sender, SendAndCommitCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void TransactionInfoCompletedEventHandler(object sender, TransactionInfoCompletedEventArgs e);
}
