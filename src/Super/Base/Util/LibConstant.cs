/*
 * Names the empty string as a compile-time constant.
 */
namespace Super.Base.Util
{
    public static class LibConstant
    {
        public const string EMPTY = "";
    }
}
