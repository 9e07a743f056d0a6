/*
 * Web API endpoints that save and load the Razor form template of the current tab module.
 * SaveFormBuilderTemplate stores the posted settings and replaces this module's files in the
 * portal's Templates folder with a hidden, read-only admin copy and a plain client copy. It then
 * writes a .resx of resource strings and clears the DNN cache. GetFormBuilderTemplate builds the
 * same file name and reads the saved admin copy or the shipped sample through GetAdminTemplate. It
 * then fills in the captcha keys and localized labels and returns the text. Both endpoints need
 * the anti-forgery token and one of the listed roles, and they log any exception and return it as
 * a 500.
 */
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Framework;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Web.Api;
using Valvilio.DNN.Modules.FormBuilder.API;
using Valvilio.DNN.Modules.FormBuilder.ModelDataContext;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.Script.Serialization;
using System.Xml;

namespace Valvilio.DNN.Modules.FormBuilder.Services
{
    public class FormBuilderController : ControllerBase
    {
        /// <summary>
        /// A new ModuleController is created for each controller instance and is used only to write
        /// tab module settings.
        /// </summary>
        private ModuleController objModules = new ModuleController();

        [DnnAuthorize(StaticRoles = "Administrators,SCAdmin,SCViewAdminMenu")]
        [ValidateAntiForgeryToken]
        [HttpPost]
        [AcceptVerbs("POST")]
        public HttpResponseMessage SaveFormBuilderTemplate(RazorHtmlTemplate objRazorHtmlTemplate)
        {
            try
            {
                // ModuleSettings must be a JSON object with string values, such as
                // {"RegName":"Spring"}. Each key is written as a setting of this tab module before
                // any file is touched.
                Dictionary<string, string> PairObjects = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(objRazorHtmlTemplate.ModuleSettings);
                foreach (string ModuleSettings in PairObjects.Keys)
                {
                    objModules.UpdateTabModuleSetting(ActiveModule.TabModuleID, ModuleSettings, PairObjects[ModuleSettings]);
                }

                // The Templates folder sits in a subfolder named after ModuleType under the portal
                // home directory, for example Portals/0/ValvilioRegPro/Templates/.
                string strReviewPageFile = HttpContext.Current.Server.MapPath(this.PortalSettings.HomeDirectory + objRazorHtmlTemplate.ModuleType + "/Templates/");
                string strTemplateFile = strReviewPageFile + ActiveModule.TabModuleID + "_";
                string strHiddenFile = string.Empty;
                string strCopyFile = string.Empty;
                string strResourcesFile = string.Empty;
                TemplateTypes templateTypes = TemplateTypes.ValvilioRegPro;
                // The parse ignores case; an unknown ModuleType throws here, which yields a 500
                // before any file is written, though the settings above stay saved.
                templateTypes = (TemplateTypes)(Enum.Parse(typeof(TemplateTypes), objRazorHtmlTemplate.ModuleType, true));
                // The file base is {TabModuleID}_{RegName}_ValvilioRegPro, or
                // {TabModuleID}_ValvilioRegPro when there is no RegName; module 57 with RegName
                // Spring gives 57_Spring_ValvilioRegPro.
                if (ActiveModule.TabModuleSettings["RegName"] != null)
                {
                    strTemplateFile = strTemplateFile + ActiveModule.TabModuleSettings["RegName"] + "_" + TemplateTypes.ValvilioRegPro;
                }
                else
                {
                    strTemplateFile = strTemplateFile + TemplateTypes.ValvilioRegPro;
                }
                // Continuing the example, the admin copy is
                // 57_Spring_ValvilioRegProTemplate.cshtml.sys and the client copy is
                // 57_Spring_ValvilioRegProTemplate.cshtml.
                strHiddenFile = strTemplateFile + "Template.cshtml.sys";
                strCopyFile = strTemplateFile + "Template.cshtml";
                // DirectoryInfo.Name takes the last path segment, so the resources go to
                // 57_Spring_ValvilioRegProTemplate.resx in the shared App_LocalResources folder,
                // the same name GetFormBuilderTemplate derives.
                strResourcesFile = HttpContext.Current.Server.MapPath("~/DesktopModules/TelneLio/App_LocalResources/" + new DirectoryInfo(strTemplateFile).Name + "Template.resx");

                //create folder or delete old templates files
                if (!System.IO.Directory.Exists(strReviewPageFile))
                {
                    System.IO.Directory.CreateDirectory(strReviewPageFile);
                }
                else
                {
                    // Deletes every file whose name starts with the module ID and contains
                    // ValvilioRegPro, so files saved under an earlier RegName go too. The
                    // read-only attribute is cleared first because File.Delete refuses read-only
                    // files.
                    foreach (string file in System.IO.Directory.GetFiles(strReviewPageFile))
                    {
                        string fileName = System.IO.Path.GetFileName(file);
                        if (fileName.StartsWith(ActiveModule.TabModuleID.ToString()) && fileName.Contains(TemplateTypes.ValvilioRegPro.ToString()))
                        {
                            System.IO.File.SetAttributes(file, System.IO.FileAttributes.Normal);
                            System.IO.File.Delete(file);
                        }
                    }
                }

                //Save template into valvilio form view folder
                System.IO.File.WriteAllText(strHiddenFile, objRazorHtmlTemplate.AdminTemplate);
                // The admin copy is left read-only and hidden; the next save can rewrite it only
                // because the cleanup loop deletes it first.
                System.IO.File.SetAttributes(strHiddenFile, System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden);
                System.IO.File.WriteAllText(strCopyFile, objRazorHtmlTemplate.ClientTemplate);
                System.IO.File.SetAttributes(strCopyFile, System.IO.FileAttributes.Normal);

                // save languaje change string in its resource language file
                Dictionary<string, string> ArrayResources = new JavaScriptSerializer()
                    .Deserialize<Dictionary<string, string>>(objRazorHtmlTemplate.ArrayResources);

                // Starts from the EmptyDoNotEditMe.resx skeleton, appends one data element per key
                // after the last child, then saves under the template's resource name, replacing
                // any earlier file.
                XmlDocument doc = new XmlDocument();
                doc.Load(HttpContext.Current.Server.MapPath("~/DesktopModules/TelneLio/App_LocalResources/EmptyDoNotEditMe.resx"));
                foreach (string key in ArrayResources.Keys)
                {
                    var xmlElement = doc.CreateElement("data");
                    xmlElement.SetAttribute("name", key);
                    xmlElement.SetAttribute("xml:space", "preserve");
                    // The value is escaped before it goes in because InnerXml parses markup; for
                    // example, a < b & c becomes a &lt; b &amp; c inside value.
                    xmlElement.InnerXml = string.Format("<value>{0}</value>", EscapeXMLValue(ArrayResources[key]));
                    doc.DocumentElement.InsertAfter(xmlElement, doc.DocumentElement.LastChild);
                }
                doc.Save(strResourcesFile);

                /*Clear cache for cached module container
                     * raster that module version will be updated and not
                     * the previous one
                     */
                DataCache.ClearCache();
                return Request.CreateResponse(HttpStatusCode.OK, true);
            }
            catch (Exception ex)
            {
                Exceptions.LogException(ex);
                // The logged exception keeps full detail, while the client receives only the
                // exception message.
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        [DnnAuthorize(StaticRoles = "Administrators,SCAdmin,SCViewAdminMenu")]
        [ValidateAntiForgeryToken]
        [HttpGet]
        [AcceptVerbs("GET")]
        public HttpResponseMessage GetFormBuilderTemplate(string ModuleType, int EditMode)
        {
            try
            {
                string strReviewPageFile = HttpContext.Current.Server.MapPath(PortalSettings.HomeDirectory + ModuleType + "/Templates/");
                string strTemplateFile = string.Empty;
                // Same naming as the save; with module 57 and RegName Spring, the Format below
                // gives 57_Spring_ValvilioRegProTemplate.cshtml.sys.
                string strTemplateFileFormat = ActiveModule.TabModuleID + "_{0}Template.cshtml.sys";
                string strFormSamplesPath = HttpContext.Current.Server.MapPath("~/DesktopModules/TelneLio/Views/ModulesTemplates/");
                string strOriginalTemplateFile = string.Empty;
                TemplateTypes templateTypes = TemplateTypes.ValvilioRegPro;
                // An unknown ModuleType throws here, and the catch turns it into a 500.
                templateTypes = (TemplateTypes)(Enum.Parse(typeof(TemplateTypes), ModuleType, true));
                if (ActiveModule.TabModuleSettings["RegName"] != null)
                {
                    strTemplateFileFormat = string.Format(strTemplateFileFormat, ActiveModule.TabModuleSettings["RegName"] + "_" + TemplateTypes.ValvilioRegPro);
                }
                else
                {
                    strTemplateFileFormat = string.Format(strTemplateFileFormat, TemplateTypes.ValvilioRegPro);
                }
                strTemplateFile = strReviewPageFile + strTemplateFileFormat;
                // The fallback is the sample ValvilioRegProTemplate.cshtml.sys shipped under
                // Views/ModulesTemplates.
                strOriginalTemplateFile = strFormSamplesPath + TemplateTypes.ValvilioRegPro +  "Template.cshtml.sys";
                var strTemplate = GetAdminTemplate(ModuleType, EditMode,
                                                    strReviewPageFile,
                                                    strTemplateFile,
                                                    strOriginalTemplateFile);

                //add captha key if it exists
                if (ActiveModule.TabModuleSettings["CaptchaPublicKey"] != null)
                {
                    // Each placeholder is replaced only when its setting exists; otherwise
                    // [PublicSiteKey] or [PrivateSecretKey] stays as literal text in the reply.
                    strTemplate = strTemplate.Replace("[PublicSiteKey]", ActiveModule.TabModuleSettings["CaptchaPublicKey"].ToString());
                }
                if (ActiveModule.TabModuleSettings["CaptchaPrivateKey"] != null)
                {
                    strTemplate = strTemplate.Replace("[PrivateSecretKey]", ActiveModule.TabModuleSettings["CaptchaPrivateKey"].ToString());
                }

                //read view resource language file and fill language keys
                //that the view uses with locale values
                string resxFileresources = "~/DesktopModules/TelneLio/App_LocalResources/" + strTemplateFileFormat.Replace(".cshtml.sys", ".resx");
                // This step runs only if the .resx written by the save exists, for example
                // 57_Spring_ValvilioRegProTemplate.resx.
                if (System.IO.File.Exists(HttpContext.Current.Server.MapPath(resxFileresources)))
                {
                    // The lazy pattern matches from lbl to the nearest .Text, such as
                    // lblName.Text. Matches come from the text before any replacement, and each
                    // one becomes its localized string from that file.
                    foreach (Match objMatch in Regex.Matches(strTemplate, @"lbl.*?\.Text"))
                    {
                        strTemplate = strTemplate.Replace(objMatch.Value, Localization.GetString(objMatch.Value, resxFileresources));
                    }
                }

                // The template is sent as an object whose data property holds the text.
                return Request.CreateResponse(HttpStatusCode.OK, new { data = strTemplate });
            }
            catch (Exception ex)
            {
                Exceptions.LogException(ex);
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        /// <summary>
        /// Ampersands are replaced first so the entities added after them are not escaped twice;
        /// null becomes an empty string.
        /// </summary>
        private string EscapeXMLValue(string xmlString)
        {
            if (xmlString == null) return string.Empty;
            return xmlString.Replace("&", "&amp;")
              .Replace("'", "&apos;")
              .Replace("\"", "&quot;")
              .Replace(">", "&gt;")
              .Replace("<", "&lt;");
        }

        /// <summary>
        /// Mode 2 (EDIT) returns the saved admin copy, or an empty string when it is missing. Mode
        /// 3 (BOTH) falls back to the sample when the saved copy is missing or empty. Any other
        /// value, including 1 (ADD), reads the sample, and a missing sample file throws.
        /// </summary>
        private string GetAdminTemplate(string ModuleType, int EditMode, string TemplateDirectory, string TemplateFile,
                                string OriginalTemplateFile)
        {
            var sCustTemplate = string.Empty;

            // Load existing modified template to be shown to FormBuilder Administrator

            /* EditMode screen, if something is already created, then show. Otherwise
                   Show empty, well formed template ready to be edited. Also up and conmming ready to use sample forms*/
            if (EditMode == 2 || EditMode == 3)
            {
                if (System.IO.File.Exists(TemplateFile))
                {
                    sCustTemplate = System.IO.File.ReadAllText(TemplateFile);
                }
                if (EditMode == 3 && string.IsNullOrEmpty(sCustTemplate))
                {
                    sCustTemplate = System.IO.File.ReadAllText(OriginalTemplateFile);
                }
            }//Add Mode
            else
            {
                sCustTemplate = System.IO.File.ReadAllText(OriginalTemplateFile);
            }
            return sCustTemplate;
        }
    }
}
