using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Ixtador.Tools;
using ObsaNex.file.agi;
using ObsaNex.Windows;
using Xunit;

namespace ObsaNex.Tests.Windows
{
    // The dialogs that stay open on a bad entry, through their own OK button.
    [Collection("Windows")]
    public class DialogTests
    {
        // Shows dlg and runs the steps on it in turn, each once it is the only window waiting (a step is posted, so
        // that a message box it opens is answered with answer); the last step must close it. Returns ShowDialog's
        // result, the number of steps run and the windows seen.
        private static (DialogResult result, int steps, List<string> seen) Show(Form dlg, DialogResult answer, params Action<Form>[] steps)
        {
            int next = 0;
            DialogResult result = DialogResult.None;
            List<string> seen = Win.Dialogs(() => result = dlg.ShowDialog(), d =>
            {
                if (d != dlg)
                {
                    d.DialogResult = answer;
                    return true;
                }
                if (Application.OpenForms.Cast<Form>().Any(x => x != dlg && x.Modal && x.Visible))
                    return false;
                if (next < steps.Length)
                {
                    Action<Form> step = steps[next++];
                    d.BeginInvoke((Action)(() => step(d)));
                }
                return false;
            });
            return (result, next, seen);
        }

        private static void Ok(Form d) => Win.Get<SimpleButton>(d, "cmOk").PerformClick();

        [Fact]
        public void CreateProject_stays_open_without_a_name_and_gives_ok_with_one()
        {
            Win.Sta(() =>
            {
                Win.Settings();
                using (var dlg = new dlgCreateProject())
                {
                    var shown = Show(dlg, DialogResult.None, Ok, d => { Win.Get<TextEdit>(d, "eName").Text = " chantier "; Ok(d); });
                    Assert.Equal((DialogResult.OK, 2), (shown.result, shown.steps));
                    Assert.Equal(("chantier", Win.Capteur), (dlg.ProjectName, dlg.DicoPath));
                }
            });
        }

        [Fact]
        public void CreateObject_stays_open_without_a_class_and_gives_ok_with_one()
        {
            Win.Sta(() =>
            {
                var agi = new AgiDocument();
                agi.ListClass.AddRange(new[] { new agiClass("mesure", IxtadorShapeType.Point), new agiClass("trace", IxtadorShapeType.Line) });
                using (var dlg = new dlgCreateObject { AgiDoc = agi })
                {
                    var shown = Show(dlg, DialogResult.None,
                        d => { Win.Get<ComboBoxEdit>(d, "cbClass").SelectedIndex = -1; Ok(d); },
                        d => { Win.Get<ComboBoxEdit>(d, "cbClass").SelectedItem = "trace"; Ok(d); });
                    Assert.Equal((DialogResult.OK, 2), (shown.result, shown.steps));
                    Assert.Same(agi.ListClass[1], dlg.Class);
                }
            });
        }

        // A valid number (checksum 4) is in no file: the wrong one is retried, then the dialog cancelled.
        [Fact]
        public void Serial_wrong_number_then_retry_stays_open_and_stores_nothing()
        {
            Win.Sta(() =>
            {
                Win.Settings();
                using (var dlg = new dlgSerial())
                {
                    var shown = Show(dlg, DialogResult.Retry,
                        d => { Win.Get<TextEdit>(d, "eSerial1").Text = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"; Ok(d); },
                        d => Win.Get<SimpleButton>(d, "cmCancel").PerformClick());
                    Assert.Equal((DialogResult.Cancel, 2), (shown.result, shown.steps));
                    Assert.Equal(new[] { "dlgSerial", "Numéro de série invalide. Merci de vérifier votre saisie." }, shown.seen);
                    Assert.Equal("", UserSettings.SerialNum);
                }
            });
        }
    }
}
