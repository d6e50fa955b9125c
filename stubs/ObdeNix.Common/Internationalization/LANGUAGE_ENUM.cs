// Stand-in for the maker's shared library (ObdeNix.Common).
namespace ObdeNix.Common.Internationalization
{
    public enum LANGUAGE_ENUM
    {
        English,
        Japanese,
        Vietnamese
    }
}
