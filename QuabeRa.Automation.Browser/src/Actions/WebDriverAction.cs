using OpenQA.Selenium;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Defines an action that relates to a specific location on the page.
    /// </summary>
    public abstract class WebDriverAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebDriverAction"/> class.
        /// </summary>
        /// <param name="actionLocation">The <see cref="ILocatable"/> object on which to perform the action.</param>
        protected WebDriverAction(ILocatable actionLocation)
        {
            this.where = actionLocation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebDriverAction"/> class with no target.
        /// </summary>
        protected WebDriverAction()
        {
        }

        /// <summary>
        /// Gets the target of the action providing coordinates of the action.
        /// </summary>
        protected ILocatable ActionTarget
        {
            get { return this.where; }
        }

        private ILocatable where;
    }
}
