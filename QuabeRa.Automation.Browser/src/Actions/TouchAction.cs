using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Interactions.Internal;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Defines a basic touch action.
    /// </summary>
    public class TouchAction : WebDriverAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TouchAction"/> class.
        /// </summary>
        /// <param name="touchScreen">The <see cref="ITouchScreen"/> on which to perform the action.</param>
        /// <param name="actionTarget">The <see cref="ILocatable"/> who holds the
        /// X and Y location information for the action.</param>
        protected TouchAction(ITouchScreen touchScreen, ILocatable actionTarget)
            : base(actionTarget)
        {
            // The touch screen is not checked for null, so a null one fails only when a subclass
            // uses it.
            this.touchScreen = touchScreen;
        }

        /// <summary>
        /// Gets the <see cref="ITouchScreen"/> on which to perform touch actions.
        /// </summary>
        protected ITouchScreen TouchScreen
        {
            get { return this.touchScreen; }
        }

        /// <summary>
        /// Gets the <see cref="ICoordinates"/> representing the location
        /// of the target for the mouse and touch actions.
        /// </summary>
        protected ICoordinates ActionLocation
        {
            get
            {
                // A null target gives null coordinates. Subclasses that allow a missing target
                // must handle this.
                if (this.ActionTarget != null)
                {
                    return this.ActionTarget.Coordinates;
                }

                return null;
            }
        }

        private ITouchScreen touchScreen;
    }
}
