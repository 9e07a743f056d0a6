/*
 * Defines a source that returns a template's text given its name.
 */
namespace Valvilio.DNN.Modules.BillingMgr.TemplateEngineDemo
{
    public interface ITemplateContentReader
    {
        string Read(string templateName);
    }
}
