/*
 * Common base for the module's Web API controllers; through DnnApiController they get
 * ActiveModule, PortalSettings and DNN authorization.
 */
using System.Net.Http;
using System.Web.Http;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Framework;
using DotNetNuke.Web.Api;

namespace Valvilio.DNN.Modules.FormBuilder.Services
{
    public class ControllerBase : DnnApiController
    {
        // Base Class for building Custom DNN Services
    }
}
