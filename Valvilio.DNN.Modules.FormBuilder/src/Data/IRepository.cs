/*
 * Data access contract for the form builder; its single query returns the products shown in the
 * template editor's dropdown.
 */
using System.Collections.Generic;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Framework;
using DotNetNuke.Data;
using Valvilio.DNN.Modules.FormBuilder.ModelDataContext;

namespace Valvilio.DNN.Modules.FormBuilder.Data
{
    public interface IRepository
    {
        IList<RegProductsInfo> ListRegProductsDropdown(int PortalId, int TabModuleId);
    }
}
