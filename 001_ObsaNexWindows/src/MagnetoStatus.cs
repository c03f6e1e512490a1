/*
 * Names three run states whose implicit values are 0, 1 and 2, in order.
 */
namespace ObsaNex.Windows
{
    public enum MagnetoStatus
    {
        Start,
        Stop,
        Pause,
    }
}
