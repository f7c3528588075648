/*
 * UI tests drive the main window and the About dialog through their named controls and menu items,
 * then check what the controls show and, through reflection, the private TextImage the window
 * renders from. Forms are shown without a message loop of their own, except where Main or a modal
 * dialog blocks. In those tests a WinForms timer does the checks from inside the blocking loop and
 * then closes the window so that the call returns.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one display connection; one test at a time keeps their message loops apart.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TextImageGenerator.Tests
{
    public class FormMainTests
    {
        /// <summary>
        /// Searches all nested controls. Single throws if the name matches nothing or more than one
        /// control, and the cast throws if the control has another type.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Looks only at the items directly under each top-level menu, so an item inside a submenu
        /// is not found. Single throws on no match or a duplicate name.
        /// </summary>
        private static ToolStripItem MenuItem(Form form, string name)
        {
            return Find<MenuStrip>(form, "menuStrip1").Items.OfType<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).Single(item => item.Name == name);
        }

        /// <summary>The TextImage that Generate and Save render from.</summary>
        private static TextImage Settings(FormMain form)
        {
            // Reads the private field by name. If the field is renamed, GetField returns null and
            // this throws.
            return (TextImage)typeof(FormMain)
                .GetField("ti", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Showing the form creates its handle, so that events and layout run as they would for a
        /// user. The caller owns the form and disposes it.
        /// </summary>
        private static FormMain Shown()
        {
            var form = new FormMain();
            form.Show();
            return form;
        }

        [Fact]
        public void MainOpensTheWindowWithItsDefaults()
        {
            Form seen = null;
            string font = null, fontFill = null, background = null, imageType = null;
            bool secondColoursShown = true;
            // Application.Run blocks until the window closes, so the checks run in this tick, on
            // the loop that Main starts, 200 ms after it begins.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Stopped first so that the tick cannot run again while the window is closing.
                timer.Stop();
                seen = Application.OpenForms.OfType<FormMain>().Single();
                font = Find<Label>(seen, "lblFont").Text;
                fontFill = Find<ComboBox>(seen, "cmbFontFill").Text;
                background = Find<ComboBox>(seen, "cmbBGStyle").Text;
                imageType = Find<ComboBox>(seen, "cmbImageType").Text;
                secondColoursShown = Find<Button>(seen, "btnSetFontColor2").Visible
                    || Find<Label>(seen, "lblFontColor2").Visible
                    || Find<Button>(seen, "btnSetBackgroundColor2").Visible
                    || Find<Label>(seen, "lblBackgroundColor2").Visible;
                // Closing the only window ends Application.Run, so Invoke below returns.
                seen.Close();
            };
            timer.Start();

            // Main takes no parameters, hence the null argument array. If the tick never ran, seen
            // stays null and the first assert fails.
            typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);

            Assert.NotNull(seen);
            Assert.Equal("Arial, 10pt", font);
            Assert.Equal("Solid", fontFill);
            Assert.Equal("Solid", background);
            Assert.Equal("PNG", imageType);
            Assert.False(secondColoursShown);
        }

        [Fact]
        public void GenerateShowsTheTextWithTheChosenFills()
        {
            using (FormMain form = Shown())
            {
                // The padding tests that the stored text and the image size both use the trimmed
                // "Generated".
                Find<TextBox>(form, "txtText").Text = "  Generated  ";
                // A combo entry such as "Gradient-Vertical" is expected to set both the fill type
                // and its gradient mode or hatch style.
                Find<ComboBox>(form, "cmbFontFill").Text = "Gradient-Vertical";
                Find<ComboBox>(form, "cmbBGStyle").Text = "Hatch-Plaid";
                Find<ComboBox>(form, "cmbImageType").Text = "JPG";

                Find<Button>(form, "btnGenerate").PerformClick();

                var preview = Find<PictureBox>(form, "picArea");
                Assert.True(preview.Enabled);
                Assert.NotNull(preview.Image);
                // The preview must be exactly the measured text size, including the extra pixel
                // that MeasuredSize adds.
                Assert.Equal(TextImageTests.MeasuredSize("Generated", new Font("Arial", 10)), preview.Image.Size);
                // The preview is decoded from the generated bytes, so its raw format shows which
                // type was written.
                Assert.Equal(ImageFormat.Jpeg.Guid, preview.Image.RawFormat.Guid);
                TextImage ti = Settings(form);
                Assert.Equal("Generated", ti.Text);
                Assert.Equal(FontFillType.Gradient, ti.FontFill);
                Assert.Equal(LinearGradientMode.Vertical, ti.FontFillLinearGradientMode);
                Assert.Equal(BackgroundFillType.Hatch, ti.BackgroundFill);
                Assert.Equal(HatchStyle.Plaid, ti.BackgroundFillHatchStyle);
            }
        }

        [Fact]
        public void SecondColourPickersFollowTheFillCombos()
        {
            using (FormMain form = Shown())
            {
                // Each fill combo is paired with the label and button for its second colour.
                foreach (var pair in new[] {
                    new { Combo = "cmbFontFill", Label = "lblFontColor2", Button = "btnSetFontColor2" },
                    new { Combo = "cmbBGStyle", Label = "lblBackgroundColor2", Button = "btnSetBackgroundColor2" } })
                {
                    var combo = Find<ComboBox>(form, pair.Combo);
                    // Ending on "Solid" tests that the pickers hide again after being shown.
                    foreach (var choice in new[] { "Gradient-Horizontal", "Hatch-Cross", "Solid" })
                    {
                        combo.Text = choice;
                        bool shown = choice != "Solid";
                        Assert.Equal(shown, Find<Label>(form, pair.Label).Visible);
                        Assert.Equal(shown, Find<Button>(form, pair.Button).Visible);
                    }
                }
            }
        }

        [Fact]
        public void FileExitClosesTheMainWindow()
        {
            FormMain form = Shown();

            MenuItem(form, "exitToolStripMenuItem").PerformClick();

            // Closing a form that was shown modelessly disposes it, so no using block is needed
            // here.
            Assert.True(form.IsDisposed);
        }

        [Theory]
        [InlineData("BMP", new byte[] { 0x42, 0x4D })]
        [InlineData("JPG", new byte[] { 0xFF, 0xD8, 0xFF })]
        [InlineData("PNG", new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A })]
        public void SaveWritesTheChosenImageType(string type, byte[] signature)
        {
            using (FormMain form = Shown())
            {
                Find<ComboBox>(form, "cmbImageType").Text = type;
                Find<Button>(form, "btnGenerate").PerformClick();

                // What btnSave_Click writes to the chosen file.
                byte[] saved = Settings(form).Generate().ToArray();

                // Only the leading bytes are compared, since the rest depends on the image.
                Assert.Equal(signature, saved.Take(signature.Length).ToArray());
            }
        }

        [Fact]
        public void HelpAboutOpensTheDialogAndOkClosesIt()
        {
            using (FormMain form = Shown())
            {
                About about = null;
                string title = null, text = null;
                bool okLeftItOpen = false;
                var timer = new Timer { Interval = 200 };
                // PerformClick on the menu item is expected to block until the dialog closes, so
                // the dialog is inspected from these ticks while its modal loop runs.
                timer.Tick += (s, e) =>
                {
                    // Null until the dialog opens, so early ticks do nothing and the timer keeps
                    // running.
                    About open = Application.OpenForms.OfType<About>().SingleOrDefault();
                    if (open == null) return;
                    if (about != null)
                    {
                        // OK did not close it: close it here, so that the test ends.
                        okLeftItOpen = true;
                        open.Close();
                        return;
                    }
                    about = open;
                    title = about.Text;
                    text = Find<Label>(about, "lblProduct").Text;
                    Find<Button>(about, "btnOK").PerformClick();
                };
                timer.Start();

                MenuItem(form, "aboutToolStripMenuItem").PerformClick();
                // Stopped so that the timer does not tick on into later tests.
                timer.Stop();

                Assert.NotNull(about);
                Assert.False(okLeftItOpen);
                // A form closed after ShowDialog is hidden, not disposed, so this checks that the
                // main window disposes the dialog itself.
                Assert.True(about.IsDisposed);
                Assert.Equal(DialogResult.OK, about.DialogResult);
                Assert.Equal("About", title);
                // The label must contain the main window's title as the product name.
                Assert.Contains(form.Text, text);
                Assert.Contains("Version " + typeof(About).Assembly
                    .GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, text);
                Assert.False(form.IsDisposed);
                Assert.True(form.Visible);
            }
        }
    }
}
