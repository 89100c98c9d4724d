using System.Linq;
using Xunit;

namespace BCF_Manager.Tests
{
    // The ribbon's commands reach the handler: every command first checks the language files; the
    // plug-in's hidden strings (here neutral tokens) name their paths, so the check refuses with
    // its message and the command stops there.
    public class RibbonTests
    {
        [Fact]
        public void CommandStopsAtTheLanguageCheckWithItsMessage()
        {
            var handler = new RibbonCommandHandler_BCF_Manager();
            var shown = Modal.Run(() => Assert.Equal(0, handler.ExecuteCommand("ID_Button_Settings")));
            Assert.Contains(shown, s => s.StartsWith("MessageBoxForm"));
            Assert.DoesNotContain(shown, s => s.StartsWith("SettingsForm"));
        }
    }
}
