/*
 * Builds the view model for the form template editor page, and does all of its work in the
 * constructor. The constructor with parameters needs a live request whose handler is a Page. It
 * registers the editor's stylesheets and scripts with the DNN client resource manager and turns on
 * Services Framework AJAX and anti-forgery support. It then scans the custom-controls folder for
 * each package's Description.xml and loads the product list for the dropdown. The parameterless
 * constructor does none of this and leaves both lists null.
 */
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Framework;
using DotNetNuke.Web.Client;
using DotNetNuke.Web.Client.ClientResourceManagement;
using Valvilio.DNN.Modules.FormBuilder.API;
using Valvilio.DNN.Modules.FormBuilder.Data;
using Valvilio.DNN.Modules.FormBuilder.ModelDataContext;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Xml.Serialization;

namespace Valvilio.DNN.Modules.FormBuilder.Models
{
    public class TemplateEditorModel
    {
        /// <summary>
        /// Custom control is a razor file to be rendered in HTML,
        /// this value means Custom Control are not coming from a DLL or assembly
        /// but rather informa about a razor file that may be rendered as a Custom Control in HTML
        /// </summary>
        public List<CustomControl> lstCustomControls { get; set; }
        /// <summary>
        /// After the constructor with parameters runs, index 0 always holds an All entry with
        /// ProductID 0, and the database rows follow it.
        /// </summary>
        public IList<RegProductsInfo> lstRegProducts { get; set; }

        /// <summary>
        /// A single static serializer is reused for every Description.xml. The explicit
        /// CustomControls root means each file must hold a CustomControls element with
        /// CustomControl children.
        /// </summary>
        private static readonly XmlSerializer customControlsSerializer = new XmlSerializer(
                                                typeof(List<CustomControl>),
                                                new XmlRootAttribute("CustomControls"));

        /// <summary>
        /// Registers no resources and leaves lstCustomControls and lstRegProducts null.
        /// </summary>
        public TemplateEditorModel()
        {
        }

        public TemplateEditorModel(int portalId, int tabModuleId)
        {
            // Every resource registration below, and the exception handler, targets this page; the
            // as-cast yields null when the handler is not a Page.
            Page p = HttpContext.Current.Handler as Page;
            string SuffixJS = string.Empty;
            // When composite files are off, ?ver=570 is appended to every CSS and JS path
            // registered below; when they are on, the suffix stays empty.
            if (!DotNetNuke.Entities.Host.Host.CrmEnableCompositeFiles) { SuffixJS = "?ver=570"; };

            // The value is fixed at 0, so only the bundled CSS and JS branches run; setting it to
            // 1 registers the separate files instead.
            int debug_mode = 0;   //debug = 1

            // Priorities are offsets from the DNN defaults, so the sheets load in numbered order:
            // font-awesome first, then summernote, then the rest.
            ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/font-awesome/css/font-awesome.min.css" + SuffixJS, FileOrder.Css.DefaultPriority + 1);
            ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/HtmlEditor/summernote.min.css" + SuffixJS, FileOrder.Css.DefaultPriority + 2);
            if (debug_mode != 0)
            {
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/alertify.css" + SuffixJS, FileOrder.Css.DefaultPriority + 3);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/default.css" + SuffixJS, FileOrder.Css.DefaultPriority + 4);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/tip-gray-arrows.css" + SuffixJS, FileOrder.Css.DefaultPriority + 5);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/jquery-editable.css" + SuffixJS, FileOrder.Css.DefaultPriority + 6);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/HtmlEditor/CodeMirror/codemirror.css" + SuffixJS, FileOrder.Css.DefaultPriority + 7);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/HtmlEditor/CodeMirror/mdn-like.css" + SuffixJS, FileOrder.Css.DefaultPriority + 8);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/HtmlEditor/CodeMirror/show-hint.css" + SuffixJS, FileOrder.Css.DefaultPriority + 9);
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/form-builder.css" + SuffixJS, FileOrder.Css.DefaultPriority + 10);
            }
            else
            {
                // The bundle takes offset 3 and so loads after the two sheets registered above in
                // both modes.
                ClientResourceManager.RegisterStyleSheet(p, "DesktopModules/TelneLio/css/bundle/form-builder-bundle.min.css" + SuffixJS, FileOrder.Css.DefaultPriority + 3);
            }

            if (debug_mode != 0)
            {
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/jquery.ui.touch-punch.min.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 1);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/alertify-isArray-fix.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 2);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/alertify.min.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 3);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/jquery.poshytip.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 4);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/jquery-editable-poshytip.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 5);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/beautify-html.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 6);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/notify.min.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 7);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/verify.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 8);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/HtmlEditor/CodeMirror/codemirror.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 9);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/HtmlEditor/CodeMirror/xml.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 10);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/HtmlEditor/CodeMirror/show-hint.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 11);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/HtmlEditor/CodeMirror/xml-hint.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 12);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/HtmlEditor/CodeMirror/html-hint.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 13);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/HtmlEditor/summernote.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 14);
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/form-builder.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 15);
            }
            else
            {
                ClientResourceManager.RegisterScript(p, "DesktopModules/TelneLio/js/bundle/form-builder-bundle.min.js" + SuffixJS, DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 1);
            }

            //our own implementations of Services framework. Required to enable client API anti-forgety protection and
            //looks up the service framework path when using different folder then the default
            try
            {
                // Any failure here is reported through ProcessModuleLoadException on the page, and
                // construction goes on to load the controls and products.
                ServicesFramework.Instance.RequestAjaxScriptSupport();
                ServicesFramework.Instance.RequestAjaxAntiForgerySupport();
            }
            catch (Exception exc)
            {
                DotNetNuke.Services.Exceptions.Exceptions.ProcessModuleLoadException(p, exc);
            }


            //read and deserialize custom controls to render
            lstCustomControls = new List<CustomControl>();
            // MapPath turns the app-relative folder into a physical path; if the folder does not
            // exist, lstCustomControls stays empty.
            string pathCustomControls = HttpContext.Current.Server.MapPath("~/Controls/ValvilioRegPro/CustomControls/");
            if (System.IO.Directory.Exists(pathCustomControls))
            {
                // Each subfolder is one control package, and its folder name becomes the
                // DirectoryName of every control it describes.
                foreach (var dir in System.IO.Directory.EnumerateDirectories(pathCustomControls))
                {
                    DirectoryInfo di = new DirectoryInfo(dir);
                    // The description is looked for at Xml\Description.xml inside the package
                    // folder, and folders without that file are skipped.
                    string xmlPathDescription = dir + @"\Xml\Description.xml";
                    if (System.IO.File.Exists(xmlPathDescription))
                    {
                        using (System.IO.FileStream reader = new System.IO.FileStream(xmlPathDescription,
                            System.IO.FileMode.Open,
                            System.IO.FileAccess.Read))
                        {
                            // A malformed file makes Deserialize throw InvalidOperationException;
                            // nothing here catches it, so the constructor fails.
                            var controlCustomControlPro = (List<CustomControl>)customControlsSerializer
                                .Deserialize(reader);
                            foreach (var custCtrl in controlCustomControlPro)
                            {
                                // Only active entries that name a Razor file are kept. For
                                // example, a file with three entries, one inactive and one with an
                                // empty RazorFilePath, adds one control.
                                if (custCtrl.Active && !string.IsNullOrEmpty(custCtrl.RazorFilePath))
                                {
                                    custCtrl.DirectoryName = di.Name;
                                    lstCustomControls.Add(custCtrl);
                                }
                            }
                        }
                    }
                }

            }
            lstRegProducts = ServiceLocator<IRepository, Repository>.Instance.ListRegProductsDropdown(portalId, tabModuleId);
            // Puts an All entry with ProductID 0 ahead of the database rows, so the dropdown
            // starts with it.
            lstRegProducts.Insert(0, new ModelDataContext.RegProductsInfo { ProductID = 0, ProductName = "All" });

        }
    }
}
