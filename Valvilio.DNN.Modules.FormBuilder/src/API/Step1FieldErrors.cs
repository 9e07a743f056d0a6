/*
 * Integer codes that tell a TEMPERED_FIELD error apart from a REQUIRED_FIELD error.
 */
namespace Valvilio.DNN.Modules.FormBuilder.API
{
    public static class Step1FieldErrors
    {
        public const int TEMPERED_FIELD = 1;

        public const int REQUIRED_FIELD = 2;
    }
}
