/*
 * Opens the test page and types two amounts into the inner entry of its amount field, expecting a
 * third decimal to be refused. It then navigates by route name to the image page and checks its
 * prompt.
 */
using LorvaVel.Corporate.Views.Login.TestPage;
using LorvaVel.Corporate.Views.OCR;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 15.1: the developer's test page (an amount entry with its decimal rule) and the read-from-image prompt, as far as their code goes.</summary>
    [Collection(nameof(StartCollection))]
    public class TestPageTests
    {
        [Fact]
        public void TheTestPageKeepsTwoDecimalsAndTheImagePageAsksForAPicture()
        {
            using var program = RunningProgram.LoggedOn();
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenTestPage());
            var page = program.WaitFor<TestPage>();
            var amount = page.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("txtDebitAmount").FindByName<Entry>("customAmount");
            program.Do(() => amount.Text = "12.34", 0.3);
            // After "12.345" the text still reads "12.34", so a third decimal is dropped or
            // refused by the amount field.
            program.Do(() => amount.Text = "12.345", 0.3);
            Assert.Equal("12.34", amount.Text);

            // Navigation uses the route string "ReadFromImage" rather than a push method.
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("ReadFromImage"));
            var image = program.WaitFor<ReadFromImage>();
            Assert.Contains("Click to take picture for scan!", global::Start.PagePrinter.Texts(image));
        }
    }
}
