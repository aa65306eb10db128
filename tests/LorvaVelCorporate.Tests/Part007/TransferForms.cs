using System;
using System.Linq;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>A finger on the transfer forms: a drop-down field opened and a row of its pop-up chosen, text and amounts typed.</summary>
    internal static class TransferForms
    {
        /// <summary>Taps the field (its tap opens the pop-up), then the pop-up's row that shows the item <paramref name="pick"/> finds.</summary>
        public static void Pick(RunningProgram run, Page page, string field, string popup, Func<PopupDropDownModel, bool> pick)
        {
            run.Do(() => RunningProgram.Tap(page.FindByName<View>(field)));
            run.Until(() => page.FindByName<View>(popup).IsVisible);
            Choose(run, page, popup, pick);
        }

        /// <summary>The pop-up's row that shows the item <paramref name="pick"/> finds, tapped as the pop-up's own selection does.</summary>
        public static void Choose(RunningProgram run, Page page, string popup, Func<PopupDropDownModel, bool> pick)
        {
            var list = page.FindByName<View>(popup).FindByName<ListView>("popUpList");
            run.Do(() => RunningProgram.TapRow(list, item => pick((PopupDropDownModel)item)));
        }

        /// <summary>Types the text into the field's entry (an amount through its renderer, which then prices it).</summary>
        public static void Type(RunningProgram run, Page page, string field, string text)
        {
            if (page.FindByName<View>(field) is EntryItemAmount amountField)
            {
                run.TypeAmount(amountField, text);
                return;
            }
            run.Do(() =>
            {
                var view = page.FindByName<View>(field);
                switch (view)
                {
                    case EntryItemEditor editor: editor.FindByName<Editor>("customText").Text = text; break;
                    case EntryItemText entry: entry.FindByName<Entry>("customText").Text = text; break;
                    default: ((InputView)view).Text = text; break;
                }
            });
        }

        /// <summary>Confirms on the review, chooses the PIN among the authorisation methods and types it on the pad.</summary>
        public static void ConfirmWithPin(RunningProgram run, Page review, string pin = "135790")
        {
            run.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            run.Until(() => methods.IsVisible);
            run.Do(() => methods.PerformPinInvoke("1827"));
            run.EnterOnPad(pin);
        }

        /// <summary>Taps the page's button with this text.</summary>
        public static void Press(RunningProgram run, Page page, string text) =>
            run.Do(() => RunningProgram.Descendants<Button>(page).First(b => b.Text == text).SendClicked());
    }
}
