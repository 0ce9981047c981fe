using System;
using System.ComponentModel;

namespace Wizard.UI
{
    [Flags]
    public enum WizardButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4
    }

    /// <summary>
    /// Setting Cancel keeps the wizard on the current page.
    /// </summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
    }

    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

    public static class ObjectExtensions
    {
        /// <summary>
        /// Casts an object, such as an event's sender, to the type given.
        /// </summary>
        public static T As<T>(this object value)
        {
            return (T)value;
        }
    }
}
