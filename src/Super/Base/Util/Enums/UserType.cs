/*
 * Holds the user-type text OWNER as a compile-time constant.
 */
namespace Super.Base.Util.Enums
{
    public static class UserType
    {
        public const string OWNER = "OWNER";
    }
}
