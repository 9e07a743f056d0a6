/*
 * Pairs a content reader with an Execute call that turns a template name and optional model into a
 * string.
 */
namespace Valvilio.DNN.Modules.BillingMgr.TemplateEngineDemo
{
    public interface ITemplateEngine
    {
        ITemplateContentReader ContentReader { get; }

        string Execute(string templateName, object model = null);
    }
}
