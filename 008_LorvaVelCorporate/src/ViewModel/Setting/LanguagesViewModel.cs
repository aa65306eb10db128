/*
 * Sets the language-preference header and navigation colour, and exposes a list of Language items
 * as LanguageListDataSource.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.ViewModel.Setting
{
    public class LanguagesViewModel : ViewModelBase
    {
        public LanguagesViewModel()
        {
            HeaderText = DraraRiaResx.label_LanguagePreference;
            NavigationBackgroundColor = "#0a3b7d";
        }

        IList<LorvaVel.Corporate.Models.Language> _Languages = new List<LorvaVel.Corporate.Models.Language>();

        /// <summary>
        /// The setter raises no change notification, so a view already bound here sees a new list
        /// only when it reads the property again.
        /// </summary>
        public IList<LorvaVel.Corporate.Models.Language> LanguageListDataSource
        {
            get { return _Languages; }
            set { _Languages = value; }
        }
    }

}
