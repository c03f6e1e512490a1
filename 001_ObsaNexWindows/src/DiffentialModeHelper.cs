/*
 * Maps a display string back to a DiffentialMode by comparing it, case-sensitively, with each
 * member's ToName text, returning DiffentialMode.None when nothing matches.
 */
namespace ObsaNex.Windows
{
    public class DiffentialModeHelper
    {
        public static DiffentialMode getDifferentialModeFromDescription(string value)
        {
            foreach (DiffentialMode diffMode in System.Enum.GetValues(typeof(DiffentialMode)))
            {
                if (value == diffMode.ToName() )
                    return diffMode;
            }
            return DiffentialMode.None;
        }

    }
}
