using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;
using QuabeRa.Automation.Browser.Interfaces;
using QuabeRa.Automation.Browser;

namespace Brirera.Automation.Builder {
    public class BrireraAutomationRepository {

        /// <summary>
        /// Maps browser interfaces to their implementations; BrireraBrowser serves both the
        /// designer and the automation role.
        /// </summary>
        public static void MapClasses() {

            TypeRepository.Register<IDesignerBrowser>(typeof(BrireraBrowser));
            TypeRepository.Register<IHeadlessBrowser>(typeof(BrireraHeadlessDesignerBrowser));
            TypeRepository.Register<IAutomationBrowser>(typeof(BrireraBrowser));
        }
    }
}
