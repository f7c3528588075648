using System.Windows.Forms;

namespace TextImageGenerator
{
    /// <summary>
    /// This class contains methods that are used by all Text Image Generator
    /// form classes.
    /// </summary>
    public static class Common
    {

        /// <summary>
        /// Display a simple message box that indicates information or an error.
        /// </summary>
        /// <param name="msgBoxText">The text inside the message box.</param>
        /// <param name="isError">Indicate if the message box contains an error.</param>
        internal static void ShowMsgBox(string msgBoxText, bool isError)
        {
            // The caption and icon are the only differences between the two boxes; both block
            // until the user presses OK.
            if (isError)
            {
                MessageBox.Show(msgBoxText, "Error!",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                // Information boxes use the same single OK button, so callers cannot get a choice
                // back from either kind.
                MessageBox.Show(msgBoxText, "Information!",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    } // end class Common
}
