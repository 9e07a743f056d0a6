/*
 * Carries one product discount linked to a role and a user as plain get/set properties. It
 * computes nothing, so how DiscountPercent and DiscountAmount combine is left to the code that
 * reads it.
 */
using System;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Serializable includes the private fields, so their names are part of the serialized form.
    /// </summary>
    [Serializable]
    public class ProductDiscountRoleInfo
    {
        /// <summary>
        /// Numbers start at 0 and strings at null until set, so a zero DiscountPercent can mean
        /// either unset or no discount.
        /// </summary>
        private int _DiscountID;
        private int _ProductID;
        private int _RoleID;
        /// <summary>
        /// RoleName and UserName are stored as given, with no check against RoleID.
        /// </summary>
        private string _RoleName;
        private string _UserName;
        private decimal _DiscountPercent;
        private decimal _DiscountAmount;
        private string _DiscountName;

        /// <summary>
        /// A public parameterless constructor lets reflection-based fillers such as CBO create the
        /// object before setting properties.
        /// </summary>
        public ProductDiscountRoleInfo()
        {
        }

        public string DiscountName
        {
            get
            {
                return _DiscountName;
            }
            set
            {
                _DiscountName = value;
            }
        }

        public int DiscountID
        {
            get
            {
                return _DiscountID;
            }
            set
            {
                _DiscountID = value;
            }
        }

        public int ProductID
        {
            get
            {
                return _ProductID;
            }
            set
            {
                _ProductID = value;
            }
        }

        public int RoleID
        {
            get
            {
                return _RoleID;
            }
            set
            {
                _RoleID = value;
            }
        }

        public string RoleName
        {
            get
            {
                return _RoleName;
            }
            set
            {
                _RoleName = value;
            }
        }

        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        public decimal DiscountPercent
        {
            get
            {
                return _DiscountPercent;
            }
            set
            {
                _DiscountPercent = value;
            }
        }

        public decimal DiscountAmount
        {
            get
            {
                return _DiscountAmount;
            }
            set
            {
                _DiscountAmount = value;
            }
        }
    }
}
