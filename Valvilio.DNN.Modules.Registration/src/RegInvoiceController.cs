/*
 * Fetches one customer by id and integration type from the data provider, and maps the returned
 * reader onto a RegCustomerInfo with CBO.FillObject.
 */
using System.Web;
using DotNetNuke.Common.Utilities;

using DotNetNuke;
using DotNetNuke.Common;

namespace Valvilio.DNN.Modules.Registration
{
	public class RegInvoiceController
	{
		public RegCustomerInfo GetBillMgrCustomerByID(int customerID, string IntegrationType)
		{
			return ((RegCustomerInfo)CBO.FillObject(DataProvider.Instance().GetBillMgrCustomerByID(customerID, IntegrationType), typeof(RegCustomerInfo)));
		}

	}
}
