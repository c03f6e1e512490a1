/*
 * Tests that drive the main window on the shared STA thread that Win sets up. Each test resets the
 * stored settings, shows the main window and creates a project from capteur.fdi. It then adds an
 * object through the ribbon's dialogs and reads or calls private members by reflection. The checks
 * cover GPS recording per timer tick, dropping an object, filling attributes from an RD8000 serial
 * frame, and keeping ticked date and time boxes.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using Ixtador.Tools;
using ObsaNex.file.agi;
using ObsaNex.Windows;
using ThinkGeo.MapSuite.Core;
using ThinkGeo.MapSuite.DesktopEdition;
using Xunit;

namespace ObsaNex.Tests.Windows
{
    // Behind the licence check: the project is created as the ribbon does once the check passes.
    [Collection("Windows")]
    public class RecordingTests
    {
        // The receiver's sample feed: quality 2, pdop 1.8, 10 satellites, MSL 172.4 m, HAE 222.0 m, 5 km/h.
        [Theory]
        [InlineData("mesure", 6, 2, 2)]
        [InlineData("mesure", 1, 2, 0)]
        [InlineData("trace", 6, 1, 0)]
        [InlineData("trace", 6, 2, 2)]
        [InlineData("zone", 6, 2, 0)]
        [InlineData("zone", 6, 3, 3)]
        public void Recording_takes_a_vertex_per_tick_from_a_fix_that_passes_and_keeps_enough(string cls, int pdopMax, int ticks, int kept)
        {
            using (var gps = new SerialFeed("gps.nmea"))
                Win.Sta(() =>
                {
                    // Settings clears the stored registry settings and points ProjectPath at a new
                    // folder, so no case sees an earlier case's project.
                    Win.Settings();
                    UserSettings.GpsActive = true;
                    UserSettings.GpsSerial = gps.Port;
                    UserSettings.HauteurAntenne = 1.5;
                    UserSettings.PDOPMax = pdopMax;
                    // Main disables timer1, so vertices are taken only by the ticks this test
                    // calls.
                    frmMain f = Win.Main();
                    var receiver = Win.Get<GpsControl>(f, "theGpsControl");
                    // This processes messages for up to 15 s until the receiver has parsed the
                    // sample feed, so the first tick already has a fix.
                    Assert.True(Win.Pump(() => receiver.NbSatUsed == 10 && receiver.pDop == 1.8 && receiver.Speed_kmh > 0));
                    Win.Call(f, "CreateProject", "releve", "", Win.Capteur);
                    Win.CreateObject(f, cls);
                    var magneto = Win.Get<frmMagneto>(f, "frm_Magneto");
                    var ae = Win.Get<agiEntity>(f, "m_ae");
                    Win.Get<CheckButton>(magneto, "cmStart").Checked = true;
                    // Setting Checked alone does not run the click logic, so OnClick is invoked as
                    // a click would invoke it.
                    Win.Call(Win.Get<CheckButton>(magneto, "cmStart"), "OnClick", EventArgs.Empty);
                    Assert.True(Win.Get<CheckButton>(magneto, "cmStart").Checked && magneto.magnetoStatus == MagnetoStatus.Start);
                    // After each tick, this records how many vertices the entity holds.
                    var counts = Enumerable.Range(0, ticks).Select(i => { Win.Click(f, "timer1_Tick"); return ae.objGeo.sommet.Count; }).ToArray();
                    // A fix passes only when pdop 1.8 is below pdopMax. With pdopMax 6 and 2 ticks
                    // the counts are {1, 2}. With pdopMax 1 they are {0, 0}.
                    Assert.Equal(Enumerable.Range(1, ticks).Select(i => pdopMax > 1.8 ? i : 0), counts);
                    Win.Get<CheckButton>(magneto, "cmStop").Checked = true;

                    // Stopping the recording clears the magneto form.
                    Assert.Null(Win.Get<frmMagneto>(f, "frm_Magneto"));
                    string file = Path.Combine(UserSettings.ProjectPath, "releve.agi");
                    // Going by the cases, a mesure is saved from one vertex, a trace from two and
                    // a zone from three. Below that, no file is written.
                    Assert.Equal(kept > 0, File.Exists(file));
                    if (kept > 0)
                    {
                        agiEntity saved = AgiDocument.Load(file, out _).entities.Single();
                        Assert.Equal((cls, kept), (saved.classe, saved.objGeo.sommet.Count));
                        // Both heights are lowered by the 1.5 m antenna: HAE 222.0 becomes 220.5
                        // and MSL 172.4 becomes 170.9.
                        Assert.All(saved.objGeo.sommet, p => Assert.Equal("4.842797 45.752057 220.5 170.9 1.8 1 10 5.0",
                            FormattableString.Invariant($"{p.x:F6} {p.y:F6} {p.z_hae:F1} {p.z_msl:F1} {p.pdop:F1} {p.dgps} {p.sat} {p.speed:F1}")));
                        var layer = (InMemoryFeatureLayer)Win.Get<LayerOverlay>(f, "m_ProjectOverlay").Layers[cls];
                        // A mesure layer holds one feature per vertex, and the other classes hold
                        // a single feature.
                        Assert.Equal(cls == "mesure" ? kept : 1, layer.InternalFeatures.Count);
                    }
                    // The document holds the entity only when it was kept.
                    Assert.Equal(kept > 0 ? 1 : 0, Win.Get<AgiDocument>(f, "m_Agi").entities.Count);
                });
        }

        // A new object cancelled at its class drops the one being recorded: its attributes do not open again.
        [Fact]
        public void Recording_dropped_by_a_new_object_cancelled_at_its_class()
        {
            Win.Sta(() =>
            {
                Win.Settings();
                frmMain f = Win.Main();
                Win.Call(f, "CreateProject", "releve", "", Win.Capteur);
                Win.CreateObject(f, "mesure");
                // The class dialog opens again and is closed unanswered, which Dialogs does by
                // default.
                Assert.Equal(new[] { "dlgCreateObject" }, Win.Dialogs(() => Win.Click(f, "cmCreateFeature_ItemClick")));
                Assert.Null(Win.Get<agiEntity>(f, "m_ae"));
                Assert.Null(Win.Get<frmMagneto>(f, "frm_Magneto"));
            });
        }

        [Fact]
        public void FillAttributes_takes_the_RD8000_frame_for_capteur_mesure()
        {
            using (var rd = new SerialFeed("rd8000.txt"))
                Win.Sta(() =>
                {
                    Win.Settings();
                    UserSettings.RD8000Active = true;
                    UserSettings.RD8000Serial = rd.Port;
                    frmMain f = Win.Main();
                    Win.Call(f, "CreateProject", "releve", "", Win.Capteur);
                    // The attribute dialog stays open until the grid's Trame cell holds a string,
                    // that is, until the RD8000 frame has arrived.
                    Win.CreateObject(f, "mesure", d => ((DataTable)Win.Get<VGridControl>(d, "theGrid").DataSource).Rows[0]["Trame"] is string);
                    var ae = Win.Get<agiEntity>(f, "m_ae");
                    // These are the attributes in a fixed order. The raw frame is kept in Trame,
                    // and the name is numbered after the class.
                    Assert.Equal("318|24|26|34|320Hz|$RD8K,2,1,B2C,0318,CD,320Hz,59,---,L,L,cm,34,mA,24,dB,26,dBuV,0|mesure 1",
                        string.Join("|", new[] { "ID", "Courant", "Gradient", "Profondeur", "Frequence", "Trame", "Name" }.Select(n => ae.Attrib[n])));
                });
        }

        // Ticking a date or time box, as a click on it does, keeps the date or time shown in the editor's mask format.
        [Fact]
        public void FillAttributes_keeps_the_ticked_date_and_time()
        {
            Win.Sta(() =>
            {
                Win.Settings();
                frmMain f = Win.Main();
                Win.Call(f, "CreateProject", "releve", "", Win.Capteur);
                DateTimePicker[] pickers = null;
                Win.CreateObject(f, "mesure", d =>
                {
                    // Ordering by TabIndex puts the date box first and the time box second, which
                    // the final assertion depends on.
                    pickers = Win.Get<VGridControl>(d, "theGrid").Controls.OfType<DateTimePicker>().OrderBy(p => p.TabIndex).ToArray();
                    foreach (DateTimePicker p in pickers)
                        Win.Call(p, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 8, p.Height / 2, 0));
                    // Returning true lets CreateObject press OK right away.
                    return true;
                });
                var ae = Win.Get<agiEntity>(f, "m_ae");
                // The stored strings must match the pickers' values in dd/MM/yyyy and HH:mm:ss
                // formats.
                Assert.Equal(new[] { pickers[0].Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), pickers[1].Value.ToString("HH:mm:ss", CultureInfo.InvariantCulture) },
                    new[] { ae.Attrib["Date"], ae.Attrib["Heure"] });
            });
        }
    }
}
