/*
 * Checks Logger's rolling file and text box outputs, and the Associations classes that validate
 * icons and programs and list program names. Logger is configured only through the static Init, so
 * the test calls Init again to detach the text box before disposing of it. Temporary directories
 * come from ShapeHelperTests.NewDirectory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Associations;
using Ixtador.Tools;
using Xunit;

namespace ObsaNex.Tests.IxtadorTools
{
    public class LoggerTests
    {
        [Fact]
        public void Lines_reach_the_rolling_file_and_the_text_box_newest_first()
        {
            string dir = Path.Combine(ShapeHelperTests.NewDirectory(), "logs");
            // The log is read from outil-<today>.log beside the given outil.txt.
            Logger.Init(null, false, Path.Combine(dir, "outil.txt"), null, "ObsaNex");
            Logger.Info("GPS", "bonjour");
            // An error line holds the source, a newline, then the exception message.
            Logger.Error("GPS", new InvalidOperationException("panne"));
            string log = File.ReadAllText(Path.Combine(dir, "outil-" + DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Contains("INFO: GPS - bonjour", log);
            Assert.Contains("ERROR: GPS" + Environment.NewLine + "panne", log);
            Assert.Contains("WARNING: ", log);

            using (var box = new TextBox())
            {
                Logger.Init(box, false, null, null, "ObsaNex");
                Logger.Warning("un");
                Logger.Warning("deux");
                // Re-initialising without a box stops writes to the box before it is disposed.
                Logger.Init(null, false, null, null, "ObsaNex");
                string[] lines = box.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // Newest first: "deux", logged last, is the top line and starts with an hh:mm:ss
                // time.
                Assert.Matches(@"^\d\d:\d\d:\d\d WARNING: deux$", lines[0]);
                Assert.EndsWith("WARNING: un", lines[1]);
            }
            // With a null file path, the later Init calls keep writing to the earlier file.
            Assert.Contains("WARNING: deux", File.ReadAllText(Path.Combine(dir, "outil-" + DateTime.Now.ToString("yyyyMMdd") + ".log")));
            // A first argument that is not a text box must throw InvalidCastException.
            Assert.Throws<InvalidCastException>(() => Logger.Init(new object(), false, null, null, "ObsaNex"));
        }
    }

    public class AssociationsTests
    {
        [Fact]
        public void Icons_need_an_existing_ico_and_applications_an_existing_file()
        {
            string dir = ShapeHelperTests.NewDirectory();
            string ico = Path.Combine(dir, "app.ico"), upper = Path.Combine(dir, "app2.ICO");
            File.WriteAllText(ico, "");
            File.WriteAllText(upper, "");
            // Surrounding spaces are trimmed and .ICO in capitals is accepted; the files may be
            // empty.
            Assert.True(new ProgramIcon(" " + ico + " ").IsValid);
            Assert.True(new ProgramIcon(upper).IsValid);
            Assert.False(new ProgramIcon(Path.Combine(dir, "absent.ico")).IsValid);
            // Any existing file counts as an application, even an icon.
            Assert.True(new ExecApplication(upper).IsValid);
            Assert.False(new ExecApplication(Path.Combine(dir, "absent.exe")).IsValid);
        }

        [Fact]
        public void OpenWithList_keeps_the_file_names_in_order()
        {
            var list = new OpenWithList(new[] { Path.Combine("apps", "expert.exe"), Path.Combine("autre", "expert.exe"), "notes.exe" });
            // Only file names are kept, duplicates included, in the given order.
            Assert.Equal(new[] { "expert.exe", "expert.exe", "notes.exe" }, list.List);
        }
    }
}
