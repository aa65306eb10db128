using System.Globalization;
using System.Resources;

namespace LorvaVel.Shared.Resources {
    /// <summary>
    /// The header piece of the generated resource class: the ResourceManager over
    /// BankFlexResx.resx and the culture the getters read with. DraraRiaResx reads the same table.
    /// </summary>
    public partial class BankFlexResx {

        private static ResourceManager resourceMan;

        internal BankFlexResx() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan is null) {
                    resourceMan = new ResourceManager("LorvaVel.Shared.Resources.BankFlexResx", typeof(BankFlexResx).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>Null means the thread's CurrentUICulture.</summary>
        public static CultureInfo Culture { get; set; }

        private static CultureInfo resourceCulture => Culture;
    }
}
