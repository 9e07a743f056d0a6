/*
 * Defines the shared API types for the form builder. CustomControl describes one Razor custom
 * control; TemplateEditorModel reads lists of them from each package's Description.xml under a
 * CustomControls root, and code sets DirectoryName and Enabled because they are not in the XML.
 * CustomBaseModel and CustomControlBase each look up localized strings in their own resource file.
 * CustomControlBase also asks subclasses to render a model, handle a submit and react to checkout.
 * ReCaptchaVerificationResult gives the shape of a reCAPTCHA verification reply.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valvilio.DNN.Modules.FormBuilder.API
{
    public sealed class CustomControlTypeInfo
    {
        public string TypeName { get; set; }

        public bool IsUIControl { get; set; }
    }

    public class CustomBaseModel
    {
        /// <summary>
        /// The path is kept as given and passed to DNN Localization.GetString as the resource file
        /// for every key lookup.
        /// </summary>
        public CustomBaseModel(string localResourceFile)
        {
            LocalResourceFile = localResourceFile;
        }
        public string LocalResourceFile { get; set; }

        public string GetLocalString(string key)
        {
            return DotNetNuke.Services.Localization.Localization.GetString(key, LocalResourceFile);
        }

    }
    /// <summary>
    /// T must derive from CustomBaseModel, so the model that RenderControl returns always carries
    /// its own resource file for localization.
    /// </summary>
    public abstract class CustomControlBase< T> where T : CustomBaseModel
    {

        /// <summary>
        /// Nothing in this base class sets this value, so a subclass or caller must set it before
        /// GetLocalString resolves any key.
        /// </summary>
        public string LocalResourceFile { get; set; }

        public string GetLocalString(string key)
        {
            return DotNetNuke.Services.Localization.Localization.GetString(key, LocalResourceFile);
        }
        public abstract T RenderControl();
        public abstract string SubmitControl();
        /// <summary>
        /// Called with the product, customer, payment history id and invoice number once a checkout
        /// finishes.
        /// </summary>
        public abstract void OnCheckoutComplete(int ProductID, int CustomerID, int PayHistID, string InvoiceNo);
    }

    /// <summary>
    /// The member names match the JSON keys "success" and "error-codes", so a data-contract
    /// serializer maps the reply straight onto these properties.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ReCaptchaVerificationResult
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "success")]
        public bool Success { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "error-codes")]
        public System.Collections.Generic.List<string> ErrorCodes { get; set; }
    }
    /// <summary>
    /// The root is named CustomControl for a single entry; TemplateEditorModel uses its own
    /// serializer to read whole lists under a CustomControls root.
    /// </summary>
    [XmlRoot("CustomControl")]
    public class CustomControl
    {
        /// <summary>
        /// True if custom control can be shown
        /// otherwise false
        /// </summary>
        [XmlElement("Active")]
        public bool Active { get; set; }
        [XmlElement("ControlTitle")]
        public string ControlTitle { get; set; }
        /// <summary>
        /// Path to razor file that will be rendered as HTML View
        /// </summary>
        [XmlElement("RazorFilePath")]
        public string RazorFilePath { get; set; }
        /// <summary>
        /// This value is not read from XML; it is filled with the name of the package folder in
        /// which the Description.xml was found.
        /// </summary>
        [XmlIgnore]
        public string DirectoryName { get; set; }
        /// <summary>
        /// This property is not being used. It is feature under development
        /// to implement custom controls in the form of class libraries DLLs to be instantiated in
        /// run time and painted as HTML as Razor files are painted. 
        /// </summary>
        [XmlElement("TypeName")]
        public string TypeName { get; set; }
        /// <summary>
        /// Not taken into account when readed from XML
        /// Enabled is flag for internal use only
        /// Can tell if custom control is allowed to be rendered in web server filesystem
        /// </summary>
        [XmlIgnore]
        public bool Enabled { get; set; }
    }
}
