namespace Valvilio.DNN.Modules.FormBuilder.API
{
    public enum TemplateTypes
    {
        /// <summary>
        /// The sample project named ValvilioRegPro
        /// </summary>
        ValvilioRegPro,
        /// <summary>
        /// The sample project named ValvilioProductDetail
        /// </summary>
        ValvilioProductDetail
    }
}
