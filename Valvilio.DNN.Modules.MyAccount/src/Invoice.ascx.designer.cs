namespace Valvilio.DNN.Modules.Registration {
    
    
    public partial class Invoice {
    }
}
