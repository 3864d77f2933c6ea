// Stand-in for the contract of the host program that loads filters, which can't be had: only the members that are called.
using System.Drawing;

namespace TSInterfaces
{
    public interface IFilterCalculateObjectFromBitmap
    {
        IFilterCalculateObjectFromBitmapHost Host { get; set; }
        object Apply(Bitmap source);
    }

    public interface IFilterCalculateObjectFromBitmapHost
    {
        void Register(IFilterCalculateObjectFromBitmap filter);
    }
}
