/*
 * Passes category reads and writes straight to the DataProvider singleton with no caching or
 * checks. Only GetCategory turns its reader into a RegCategoryInfo; the list methods return the
 * provider's DataSet as is.
 */
using System.Data;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.Registration
{
    public class CategoryController
    {
        public RegCategoryInfo GetCategory(int categoryID)
        {
            // CBO.FillObject copies reader columns onto RegCategoryInfo properties of the same
            // name and returns null when the reader has no row, so callers must handle a missing
            // category.
            return (RegCategoryInfo)CBO.FillObject(DataProvider.Instance().GetCategory(categoryID), typeof(RegCategoryInfo));
        }

        public DataSet ListCategory(int tabModuleId, int portalId)
        {
            return DataProvider.Instance().ListCategory(tabModuleId, portalId);
        }

        public DataSet ListCategoryByPortal(int PortalId)
        {
            return DataProvider.Instance().ListCategoryByPortal(PortalId);
        }

        public DataSet ListCatSubCat(int tabModuleId, int portalId)
        {
            return DataProvider.Instance().ListCatSubCat(tabModuleId, portalId);
        }

        public int AddCategory(RegCategoryInfo objCategory)
        {
            return DataProvider.Instance().AddCategory(objCategory);
        }

        public void UpdateCategory(RegCategoryInfo objCategory)
        {
            DataProvider.Instance().UpdateCategory(objCategory);
        }

        public void DeleteCategory(int CategoryID)
        {
            DataProvider.Instance().DeleteCategory(CategoryID);
        }
    }
}
