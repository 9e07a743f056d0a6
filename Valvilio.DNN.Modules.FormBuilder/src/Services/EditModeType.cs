/*
 * Edit mode codes; GetAdminTemplate compares EditMode against these same numbers.
 */
namespace Valvilio.DNN.Modules.FormBuilder.Services
{
    public static class EditModeType
    {
        public const int ADD = 1;

        public const int EDIT = 2;

        public const int BOTH = 3;
    }
}
