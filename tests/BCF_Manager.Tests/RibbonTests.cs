using App.Configuration;
using Xunit;

namespace BCF_Manager.Tests
{
    // The ribbon's commands reach the handler: every command first checks the language files; the
    // plug-in's hidden strings (here neutral tokens) name their paths, so the check finds no default
    // language, says so (AppConfiguration.ValidateLanguage, id 84504) and the command stops there.
    public class RibbonTests
    {
        [Fact]
        public void CommandStopsAtTheLanguageCheckWithItsMessage()
        {
            var handler = new RibbonCommandHandler_BCF_Manager();
            var shown = Modal.Run(() => handler.ExecuteCommand("ID_Button_Settings"));
            Assert.Equal($"MessageBoxForm: {AppConfiguration.GetLocalizedString(16092)} OK | {AppConfiguration.GetLocalizedString(84504)}", shown[shown.Count - 1]);
        }
    }
}
