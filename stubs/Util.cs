// Stand-in for the maker's Util library, which is not to be had here: only the members that
// SimDb_BELTALOR calls, written from its callers.
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Util
{
    /// <summary>
    /// Base of every Param class: raises PropertyChanged for the bindings of the panel and dialogs.
    /// </summary>
    public class Entity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public enum InformationType
    {
        Alert,
        Error,
        Warning
    }

    public enum InformationDisplayMode
    {
        ShowDialog,
        WindowOnly,
        Popup,
        LogOnly
    }

    /// <summary>
    /// Writes the message to the trace; this stand-in shows no window, whatever the display mode.
    /// </summary>
    public static class LoggingService
    {
        public static void LogToShow(string message, InformationType type, InformationDisplayMode mode)
        {
            Trace.WriteLine(string.Format("[{0}] {1}", type, message));
        }
    }

    public static class RegexValidation
    {
        /// <summary>
        /// True only for a non-empty string of 0s and 1s, such as 10101010.
        /// </summary>
        public static bool IsBiValid(string value)
        {
            return value != null && Regex.IsMatch(value, "^[01]+$");
        }
    }
}
