using System.IO;
using System.Media;
using System.Windows.Forms;

namespace ObsaNex.Windows
{
    /// <summary>
    /// Plays the wav files in the "sounds" folder next to the executable.
    /// </summary>
    public class SoundHelper
    {
        /// <summary>
        /// Les types de son
        /// </summary>
        public enum SoundType
        {
            BipEnregistrement,
            BoutonPause,
            FinLigne,
            FinPoint,
            FinSurface,
            GPSDifferentiel,
            PDOPTropHaut
        }

        /// <summary>
        /// Joue un son d'après son type
        /// </summary>
        /// <param name="soundType">Le type de son</param>
        public static void Play(SoundType soundType)
        {
            // The file name is the enum member name, e.g. FinLigne plays sounds\FinLigne.wav, so
            // renaming a member means renaming its file.
            using (SoundPlayer player = new SoundPlayer(Path.Combine(Application.StartupPath,"sounds", soundType+".wav")))
            {
                player.Play();
            }
        }
    }
 }
