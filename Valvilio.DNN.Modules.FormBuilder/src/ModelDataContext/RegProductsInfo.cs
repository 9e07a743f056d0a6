/*
 * Row shape for the product dropdown, filled by property name from the rows the dropdown procedure
 * returns.
 */
namespace Valvilio.DNN.Modules.FormBuilder.ModelDataContext
{
    /// <summary>
    /// POCO Class for Registration Templates exposed for FormBuilder DDL
    /// </summary>
    public sealed class RegProductsInfo
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; }
    }
}
