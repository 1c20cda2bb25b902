// Stand-in for the CAD control's COM interop type. The control is a host program that is not
// rebuilt here; on Windows the control's own interop assembly takes the place of this one.
namespace MxDrawXLib
{
    public interface MxDrawApplication
    {
        /// <summary>
        /// Initialises the control; the last argument is the licence key.
        /// </summary>
        void InitMxDrawOcx(string arg1, string arg2, string arg3, string arg4, string key);
    }
}
