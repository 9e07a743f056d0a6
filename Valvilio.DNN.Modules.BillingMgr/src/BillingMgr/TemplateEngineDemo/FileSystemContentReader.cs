/*
 * Reads template text from a directory: Read turns a template name into a path through BuildPath,
 * which subclasses can override, and returns the file's text, or an empty string when no file
 * exists at that path.
 */
using System.IO;

namespace Valvilio.DNN.Modules.BillingMgr.TemplateEngineDemo
{
    public class FileSystemContentReader : ITemplateContentReader
    {
        protected string TemplateDirectory { get; private set; }
        protected string FileExtension { get; private set; }

        public FileSystemContentReader(string templateDirectory, string fileExtension)
        {
            TemplateDirectory = templateDirectory;
            FileExtension = fileExtension;
        }

        public string Read(string templateName)
        {
            string contents = string.Empty;
            string templatePath = BuildPath(templateName);
            if (File.Exists(templatePath))
            {
                contents = File.ReadAllText(templatePath);
            }

            return contents;
        }

        protected virtual string BuildPath(string templateName)
        {
            var fileName = templateName;
            if (!string.IsNullOrEmpty(FileExtension))
            {
                // The extension is appended as given, so it must carry its own dot: "Home" with
                // ".cshtml" gives "Home.cshtml".
                fileName = fileName + FileExtension;
            }

            return Path.Combine(TemplateDirectory, fileName);
        }
    }
}
