namespace Ixtador.Tools
{
    /// <summary>
    /// Longueur de la cle SN
    /// </summary>
    public enum SNKeyLength
    {
        /// <summary>
        /// Each value is the length of the serial key.
        /// </summary>
        SN15=15,
        SN20 = 20,
        SN25 = 25,
        SN30 = 30
    }
}
