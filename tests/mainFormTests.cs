/*
 * Drives mainForm through its own controls, found by their designer names, against a fiscalBench
 * device: tests fill text and check boxes, click with PerformClick, then read the reply fields in
 * lstReply and the messages the bench collected.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MicroTool
{
    public class mainFormTests
    {
        static mainForm openForm(string port)
        {
            mainForm form = new mainForm();
            form.Show();
            // The port is typed, not picked, since the list holds only names from
            // SerialPort.GetPortNames and openPort reads cmbPort.Text.
            find<ComboBox>(form, "cmbPort").Text = port;
            return form;
        }

        static T find<T>(mainForm form, string name) where T : Control
        {
            // Child controls are searched too, so those inside the group boxes are found; a wrong
            // name throws at [0].
            return (T)form.Controls.Find(name, true)[0];
        }

        static string[] send(mainForm form, string command, bool silent)
        {
            find<TextBox>(form, "txtCommand").Text = command;
            find<CheckBox>(form, "chkSilent").Checked = silent;
            find<Button>(form, "btnSend").PerformClick();
            // btnSend_Click clears lstReply first, so this holds only this reply's fields, or none
            // when the reply had no line.
            return find<ListBox>(form, "lstReply").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void sentCommandListsTheReplyFields()
        {
            using (fiscalBench bench = new fiscalBench())
            using (mainForm form = openForm(bench.port))
            {
                // As a raw command, ABC is stored without the centering btnHeader adds.
                send(form, "H/1/0/ABC", false);
                Assert.Equal(new[] { "00", "00", "00", "0", "ABC" }, send(form, "h/1", false).Take(5));
                Assert.Empty(bench.messages);
            }
        }

        [Fact]
        public void silentSendShowsNoMessages()
        {
            using (fiscalBench bench = new fiscalBench("01", "00"))
            using (mainForm form = openForm(bench.port))
            {
                Assert.Equal(new[] { "01", "00", "0", "" }, send(form, "h/2", true).Skip(1).Take(4));
                Assert.Empty(bench.messages);
            }
        }

        [Fact]
        public void headerIsCenteredAndStopsAtTheFirstRefusedLine()
        {
            using (fiscalBench bench = new fiscalBench())
            using (mainForm form = openForm(bench.port))
            {
                find<TextBox>(form, "txtHeader1").Text = "ΚΑΦΕ";
                find<TextBox>(form, "txtHeader2").Text = "ABC";
                find<CheckBox>(form, "chkDouble2").Checked = true;
                find<TextBox>(form, "txtHeader3").Text = new string('X', 30);
                find<CheckBox>(form, "chkDouble3").Checked = true;
                find<TextBox>(form, "txtHeader4").Text = "X";
                find<Button>(form, "btnHeader").PerformClick();
                Assert.Equal(new[] { "Μέγεθος πεδίου μεγαλύτερο του επιτρεπτού." }, bench.messages);

                Assert.Equal(new[] { "0", new string(' ', 14) + "ΚΑΦΕ" + new string(' ', 14) }, send(form, "h/1", true).Skip(3).Take(2));
                Assert.Equal(new[] { "1", new string(' ', 11) + "ABC" + new string(' ', 10) }, send(form, "h/2", true).Skip(3).Take(2));
                Assert.Equal(new[] { "0", "" }, send(form, "h/4", true).Skip(3).Take(2));
            }
        }

        [Fact]
        public void portErrorsAndRefusedCommandsAreShown()
        {
            using (fiscalBench bench = new fiscalBench())
            using (mainForm form = openForm("/tmp/noSuchFiscalPort"))
            {
                // openPort catches the failure to open the missing port and shows it, so nothing
                // is sent.
                send(form, "h/1", false);
                Assert.Single(bench.messages);
                find<ComboBox>(form, "cmbPort").Text = bench.port;
                send(form, "", false);
                Assert.Equal("Bad request.", bench.messages[1]);
            }
        }
    }
}
