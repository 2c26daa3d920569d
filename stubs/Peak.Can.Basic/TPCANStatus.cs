// Stand-in for PCAN-Basic's TPCANStatus (PEAK's CAN adapter API): the results the project reads.
namespace Peak.Can.Basic
{
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_QRCVEMPTY = 0x00020,
        PCAN_ERROR_INITIALIZE = 0x40000,
    }
}
