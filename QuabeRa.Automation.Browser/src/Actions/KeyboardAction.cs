using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Interactions.Internal;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Defines a basic keyboard action.
    /// </summary>
    public class KeyboardAction : WebDriverAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardAction"/> class.
        /// </summary>
        /// <param name="keyboard">The keyboard which performs the action.</param>
        /// <param name="mouse">The mouse which performs the action.</param>
        /// <param name="actionTarget">The target of the keyboard action.</param>
        protected KeyboardAction(IKeyboard keyboard, IMouse mouse, ILocatable actionTarget)
            : base(actionTarget)
        {
            // The mouse is kept only so FocusOnElement can click the target before keys are sent.
            this.keyboard = keyboard;
            this.mouse = mouse;
        }

        /// <summary>
        /// Gets the <see cref="IKeyboard"/> to be used when performing keyboard actions.
        /// </summary>
        protected IKeyboard Keyboard
        {
            get { return this.keyboard; }
        }

        /// <summary>
        /// Focuses on the element who is the target of this keyboard action.
        /// </summary>
        protected void FocusOnElement()
        {
            // With no target nothing is clicked, so keys go to whatever already has focus.
            if (this.ActionTarget != null)
            {
                this.mouse.Click(this.ActionTarget.Coordinates);
            }
        }

        private IKeyboard keyboard;
        private IMouse mouse;
    }
}
