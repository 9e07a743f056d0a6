namespace Valvilio.DNN.Modules.Registration
{
    public partial class RegistrationMain
    {
        protected global::System.Web.UI.WebControls.PlaceHolder plhControl;
    }
}
