using System;
using System.Collections.Generic;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Interactions.Internal;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// Defines a single key action.
    /// </summary>
    public class SingleKeyAction : KeyboardAction
    {
        /// <summary>
        /// Membership is by string equality with Selenium's special key strings, so any other key,
        /// including a plain letter, is rejected.
        /// </summary>
        private static readonly List<string> ModifierKeys = new List<string>() { Keys.Shift, Keys.Control, Keys.Alt };

        private string key;

        /// <summary>
        /// Initializes a new instance of the SingleKeyAction class.
        /// </summary>
        /// <param name="keyboard">The <see cref="IKeyboard"/> on which to perform the action.</param>
        /// <param name="mouse">The <see cref="IMouse"/> on which to perform the action.</param>
        /// <param name="actionTarget">The <see cref="ILocatable"/> who holds the
        /// X and Y location information for the action.</param>
        /// <param name="key">The key to perform the action on. Should be Keys.Shift,
        /// Keys.Control, or Keys.Alt.</param>
        protected SingleKeyAction(IKeyboard keyboard, IMouse mouse, ILocatable actionTarget, string key)
            : base(keyboard, mouse, actionTarget)
        {
            // A null key is not in the list either, so it also throws ArgumentException.
            if (!ModifierKeys.Contains(key))
            {
                throw new ArgumentException("key must be a modifier key (Keys.Shift, Keys.Control, or Keys.Alt)", "key");
            }

            // Only a validated modifier key is ever stored.
            this.key = key;
        }

        /// <summary>
        /// Gets the key to perform the action on.
        /// </summary>
        protected string Key
        {
            get { return this.key; }
        }
    }
}
