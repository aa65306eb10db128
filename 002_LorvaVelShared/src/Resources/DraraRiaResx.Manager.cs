using System.Globalization;
using System.Resources;

namespace LorvaVel.Shared.Resources {
    /// <summary>
    /// The header piece of the generated resource class. DraraRiaResx is the same string table as
    /// BankFlexResx under the platform's name, so it reads BankFlexResx.resx and shares its culture.
    /// </summary>
    public partial class DraraRiaResx {

        internal DraraRiaResx() {
        }

        public static ResourceManager ResourceManager => BankFlexResx.ResourceManager;

        public static CultureInfo Culture {
            get => BankFlexResx.Culture;
            set => BankFlexResx.Culture = value;
        }

        private static CultureInfo resourceCulture => BankFlexResx.Culture;
    }
}
