/*
 * Request body for saving a template: module type, admin and client Razor text, and settings and
 * resource strings as JSON.
 */
namespace Valvilio.DNN.Modules.FormBuilder.API
{
    public class RazorHtmlTemplate
    {
        public string ModuleType { get; set; }
        public string AdminTemplate { get; set; }
        public string ClientTemplate { get; set; }


        public string ModuleSettings { get; set; }

        public string ArrayResources { get; set; }
    }
}
