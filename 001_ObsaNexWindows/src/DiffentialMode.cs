/*
 * Lists differential positioning modes; Description attributes supply display labels for some
 * values, and numbering skips 3.
 */
using System.ComponentModel;

namespace ObsaNex.Windows
{
    public enum DiffentialMode
    {
        [Description("N'importe")]
        None = 0,
        Autonome = 1,
        Dgnss = 2,
        [Description("Rtk Fixe")]
        RtkFixe = 4,
        [Description("Rtk Flottant")]
        RtkFlottant = 5 
    }
}
