/*
 * Creates Authorize.Net recurring-billing subscriptions from one of three payment sources: a
 * stored customer profile, a raw credit card, or a bank account. Each public entry point maps its
 * flat string and number arguments onto SDK contract objects. All three share GetPayInterval to
 * turn an interval name into a length and unit. They then hand everything to the private Run,
 * which sets the process-wide TLS and SDK environment and credential state, sends one create
 * request, and folds the reply into an AuthCIMResponse. Each entry point leaves the members it
 * doesn't use null.
 */
using System;
using System.Linq;
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Gateway.Auth;

namespace Valvilio.Modules.Gateway.AuthARB
{
    public static class CreateSubscription
    {
        /// <summary>
        /// Uses ids of an existing customer profile, payment profile and address in place of card
        /// or bank details. It passes null for payment, customer and bill-to, so only the profile
        /// identifies who is charged.
        /// </summary>
        public static AuthCIMResponse CIM(string apiLoginID, string apiTransactionKey, bool testMode,
            string subName, string orderID, string orderDesc, string interval, DateTime startDate, short totalOccurrences, short trialOccurrences, decimal amount, decimal trialAmount,
            string customerProfileId, string customerPaymentProfileId, string customerAddressId)
        {
            // orderID becomes the invoice number on the gateway, and orderDesc becomes the order
            // description.
            var order = new orderType
            {
                invoiceNumber = orderID,
                description = orderDesc,
            };

            var paySchedule = new paymentScheduleType
            {
                interval = GetPayInterval(interval),
                startDate = startDate,
                totalOccurrences = totalOccurrences,
                trialOccurrences = trialOccurrences
            };

            var profile = new customerProfileIdType
            {
                customerProfileId = customerProfileId,
                customerPaymentProfileId = customerPaymentProfileId,
                customerAddressId = customerAddressId
            };
            return Run(apiLoginID, apiTransactionKey, testMode, subName,
                paySchedule, amount, trialAmount, order, null, profile, null, null);
        }

        /// <summary>
        /// Charges a card given as raw number, expiration and security code, and attaches the
        /// customer id, email and billing name and address. No profile is sent, so the profile
        /// argument to Run is null.
        /// </summary>
        public static AuthCIMResponse CreditCard(string apiLoginID, string apiTransactionKey, bool testMode,
            string subName, string orderID, string orderDesc, string interval, DateTime startDate, short totalOccurrences, short trialOccurrences, decimal amount, decimal trialAmount,
            string cardNumber, string expirationDate, string cardCode, string custID, string custEmail,
            string billFName, string billLName, string billAddress, string billCity, string billState, string billCountry, string billZip)
        {
            var order = new orderType
            {
                invoiceNumber = orderID,
                description = orderDesc,
            };


            var paySchedule = new paymentScheduleType
            {
                interval = GetPayInterval(interval),
                startDate = startDate,
                totalOccurrences = totalOccurrences,
                trialOccurrences = trialOccurrences
            };

            // The paymentType Item holds a creditCardType here; the bank variant below puts a
            // bankAccountType in the same slot.
            var card = new paymentType
            {
                Item = new creditCardType
                {
                    cardNumber = cardNumber,
                    expirationDate = expirationDate,
                    cardCode = cardCode
                }
            };

            var cust = new customerType
            {
                id = custID,
                email = custEmail
            };
            var bill = new nameAndAddressType
            {
                firstName = billFName,
                lastName = billLName,
                address = billAddress,
                city = billCity,
                state = billState,
                country = billCountry,
                zip = billZip
            };
            return Run(apiLoginID, apiTransactionKey, testMode, subName,
                paySchedule, amount, trialAmount, order, card, null, cust, bill);
        }

        /// <summary>
        /// Sets up an eCheck subscription from bank details plus customer and billing data. It has
        /// the same shape as CreditCard, but the payment Item is a bankAccountType.
        /// </summary>
        public static AuthCIMResponse BankAccount(string apiLoginID, string apiTransactionKey, bool testMode,
            string subName, string orderID, string orderDesc, string interval, DateTime startDate, short totalOccurrences, short trialOccurrences, decimal amount, decimal trialAmount,
            string nameOnAccount, string accountNumber, string routingNumber, string bankName, string accountType, string custID, string custEmail,
            string billFName, string billLName, string billAddress, string billCity, string billState, string billCountry, string billZip)
        {
            var order = new orderType
            {
                invoiceNumber = orderID,
                description = orderDesc,
            };


            var paySchedule = new paymentScheduleType
            {
                interval = GetPayInterval(interval),
                startDate = startDate,
                totalOccurrences = totalOccurrences,
                trialOccurrences = trialOccurrences
            };

            var bank = new paymentType
            {
                Item = new bankAccountType
                {
                    nameOnAccount = nameOnAccount,
                    accountNumber = accountNumber,
                    routingNumber = routingNumber,
                    bankName = bankName,
                    accountType = (accountType.IndexOf("checking", StringComparison.OrdinalIgnoreCase) > -1) ? bankAccountTypeEnum.checking : bankAccountTypeEnum.savings,
                    echeckType = echeckTypeEnum.WEB
                }
            };

            var cust = new customerType
            {
                id = custID,
                email = custEmail
            };
            var bill = new nameAndAddressType
            {
                firstName = billFName,
                lastName = billLName,
                address = billAddress,
                city = billCity,
                state = billState,
                country = billCountry,
                zip = billZip
            };
            return Run(apiLoginID, apiTransactionKey, testMode, subName,
                paySchedule, amount, trialAmount, order, bank, null, cust, bill);
        }

        /// <summary>
        /// Maps an interval name to a length and unit by exact, case-sensitive match; any other
        /// value, including null or "weekly" in lowercase, falls through to one month.
        /// </summary>
        private static paymentScheduleTypeInterval GetPayInterval(string interval)
        {
            switch (interval)
            {
                case "Daily":
                    return new paymentScheduleTypeInterval { length = 1, unit = ARBSubscriptionUnitEnum.days };
                case "Weekly":
                    // Week-based names are expressed in days (Weekly is 7, 2Weeks is 14) because
                    // the unit enum offers only days and months.
                    return new paymentScheduleTypeInterval { length = 7, unit = ARBSubscriptionUnitEnum.days };
                case "2Weeks":
                    return new paymentScheduleTypeInterval { length = 14, unit = ARBSubscriptionUnitEnum.days };
                case "Monthly":
                    return new paymentScheduleTypeInterval { length = (short)1, unit = ARBSubscriptionUnitEnum.months };
                case "2Months":
                    return new paymentScheduleTypeInterval { length = (short)2, unit = ARBSubscriptionUnitEnum.months };
                case "Quarterly":
                    return new paymentScheduleTypeInterval { length = (short)3, unit = ARBSubscriptionUnitEnum.months };
                case "Semiannual":
                    return new paymentScheduleTypeInterval { length = (short)6, unit = ARBSubscriptionUnitEnum.months };
                case "Yearly":
                    // Yearly is 12 months rather than a year unit, so it follows the calendar
                    // month of startDate.
                    return new paymentScheduleTypeInterval { length = (short)12, unit = ARBSubscriptionUnitEnum.months };
            }
            return new paymentScheduleTypeInterval { length = (short)1, unit = ARBSubscriptionUnitEnum.months };
        }

        /// <summary>
        /// Shared by all three entry points. Exactly one of payment or profile is non-null
        /// depending on the caller, and customer and billTo are null on the profile path.
        /// </summary>
        private static AuthCIMResponse Run(string apiLoginID, string apiTransactionKey, bool testMode,
            string subName, paymentScheduleType paymentSchedule, decimal amount, decimal trialAmount,
            orderType order, paymentType payment, customerProfileIdType profile,
            customerType customer, nameAndAddressType billTo)
        {
            // Same process-wide TLS and static SDK setup as the cancel call. It must happen before
            // the controller executes, because the controller reads the static environment and
            // credentials.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            if (testMode)
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            else
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            }
            // define the merchant information (authentication / transaction id)
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = apiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = apiTransactionKey,
            };

            //standard api call to retrieve response
            var paymentSubscription = new ARBSubscriptionType
            {
                name = subName,
                paymentSchedule = paymentSchedule,
                amount = amount,
                trialAmount = trialAmount,
                payment = payment,
                order = order,
                profile = profile,
                customer = customer,
                billTo = billTo
            };

            // The request carries only the subscription; authentication comes from the static
            // MerchantAuthentication set above.
            var request = new ARBCreateSubscriptionRequest { subscription = paymentSubscription };

            // instantiate the controller that will call the service
            var controller = new ARBCreateSubscriptionController(request);
            controller.Execute();

            // get the response from the service (errors contained if any)
            var response = controller.GetApiResponse();
            var output = new AuthCIMResponse();
            if (response != null)
            {
                // A non-null response with a result code other than Ok is a gateway rejection; its
                // first message gives the error code and text.
                if (response.messages.resultCode == messageTypeEnum.Ok)
                {
                    output.Success = true;
                    output.SuccessMessage = response.messages.message.FirstOrDefault()?.text ?? "Subscription Created Successfully.";
                    // SubscriptionID is filled only on success; on failure it keeps its default.
                    output.SubscriptionID = response.subscriptionId;
                }
                else
                {
                    output.ErrorCode = response.messages.message.FirstOrDefault()?.code;
                    output.ErrorMessage = response.messages.message.FirstOrDefault()?.text ?? "Unable to create Subscription.";
                }
            }
            else
            {
                // A null API response sends the code to the controller's error response, read with
                // null-conditional access; when that is missing too, ErrorCode is null and the
                // fixed text is used.
                var error = controller.GetErrorResponse();
                output.ErrorCode = error?.messages?.message?.FirstOrDefault()?.code;
                output.ErrorMessage = error?.messages?.message?.FirstOrDefault()?.text ?? "Unable to create Subscription.";
            }
            return output;
        }
    }
}
