using System.Windows.Forms;
using Xunit;

// The program keeps its settings in statics, and the forms share one display.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

namespace DCDL.Tests
{
    static class TestSetup
    {
        /// <summary>Loads Properties.txt and the messages of the language, as the main window does.</summary>
        public static void LoadSettings(string language)
        {
            Settings.Item.LoadIfNotLoaded();
            Settings.Item.language = language;
            Settings.Msg.Load(language);
        }

        /// <summary>Presses a button of the next form that is shown, so that ShowDialog returns.</summary>
        public static void PressOnShown(Form form, Button button)
        {
            form.Shown += (s, e) => button.PerformClick();
        }
    }
}
