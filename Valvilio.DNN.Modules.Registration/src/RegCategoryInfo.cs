/*
 * Holds one category row as plain get/set properties with no validation. CategoryController fills
 * it through CBO, which matches reader columns to these property names.
 */
using DotNetNuke.Entities.Modules;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.Registration
{

    /// <summary>
    /// Serializable covers the private fields, so renaming them changes the serialized form.
    /// </summary>
    [Serializable]
    public class RegCategoryInfo
    {

        private int _categoryID;
        /// <summary>
        /// Stays 0 when the reader has no ParentID column, since CBO leaves unmatched properties at
        /// their defaults.
        /// </summary>
        private int _parentID;
        /// <summary>
        /// Backs CategoryName. CBO maps by property name, so a column called CategoryName, not
        /// name, is what fills it.
        /// </summary>
        private string _name;
        private string _catDescription;
        private int _sortOrder;
        /// <summary>
        /// Unset dates stay DateTime.MinValue, and nothing here requires StartDate to precede
        /// EndDate.
        /// </summary>
        private DateTime _startDate;

        private DateTime _endDate;
        /// <summary>
        /// TabModuleId and PortalID hold the same scope keys that ListCategory takes as arguments.
        /// </summary>
        private int _tabModuleId;
        private int _portalID;

        /// <summary>
        /// CBO creates the object through this parameterless constructor before assigning
        /// properties.
        /// </summary>
        public RegCategoryInfo()
        {
        }

        public int CategoryID
        {
            get
            {
                return _categoryID;
            }
            set
            {
                _categoryID = value;
            }
        }

        public int ParentID
        {
            get
            {
                return _parentID;
            }
            set
            {
                _parentID = value;
            }
        }

        public string CategoryName
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string CatDescription
        {
            get
            {
                return _catDescription;
            }
            set
            {
                _catDescription = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
            }
        }

        public int TabModuleId
        {
            get
            {
                return _tabModuleId;
            }
            set
            {
                _tabModuleId = value;
            }
        }

        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
            }
        }

        public int PortalID
        {
            get
            {
                return _portalID;
            }
            set
            {
                _portalID = value;
            }
        }
    }
}
