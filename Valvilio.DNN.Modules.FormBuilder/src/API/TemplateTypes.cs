/*
 * Template kinds the form builder knows. FormBuilderController parses the request's ModuleType
 * into this enum without regard to case, so an unknown name throws and the request ends in a 500.
 */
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
        ValvilioProductDetail,
        /// <summary>
        /// The invoice templates of the Registration module
        /// </summary>
        Invoice,
        /// <summary>
        /// The form template editor of the Registration module
        /// </summary>
        TemplateEditor
    }
}
