/*
 * Wraps VisualStateManager.GoToState so that any failure to change a control's visual state
 * surfaces as an InvalidOperationException naming the state and the control type.
 */
using System;
using System.Globalization;
using Windows.ApplicationModel.Core;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace C1.Xaml.SpreadSheet
{
    internal static class VisualStateHelper
    {
        public static void GoToState(Control control, string stateName, bool useTransitions)
        {
            try
            {
                VisualStateManager.GoToState(control, stateName, useTransitions);
            }
            catch (Exception innerException)
            {
                // The original exception is kept as InnerException; the message is formatted with
                // the current culture and the control's runtime type name.
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                    "Cannot go to state {0} in {1}.\n" +
                    "Please verify you have this state in the Style and all the storyboards reference existing elements in the template.", stateName, control.GetType().Name), innerException);
            }
        }
    }
}
