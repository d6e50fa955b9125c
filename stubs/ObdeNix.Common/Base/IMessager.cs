// Stand-in for the maker's shared library (ObdeNix.Common).
namespace ObdeNix.Common.Base
{
    public interface IMessager
    {
        void ShowMessage(string msg);
        void ShowError(string msg);
    }
}
