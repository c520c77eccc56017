/*
 * Holds the texts that the forms show as settable string properties, each starting with an English
 * default. They are read through the shared Current instance that BaseConfig gives, as
 * WaitingState does with Waiting.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The texts that the working form and the settings dialog show.</summary>
    public class UiText : BaseConfig<UiText>
    {
        public string Category { get; set; } = "Category";
        public string LimitResults { get; set; } = "Limit results";
        public string Data { get; set; } = "Data";
        public string SaveToList { get; set; } = "Save to list";
        public string Options { get; set; } = "Options";
        public string IsDebug { get; set; } = "Debug";
        public string IsLoadImages { get; set; } = "Load images";
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Continue { get; set; } = "Continue";
        public string ExportToExcel { get; set; } = "Export to Excel";
        public string OtherOptions { get; set; } = "Other options";
        public string Actions { get; set; } = "Actions";
        public string ClearCache { get; set; } = "Clear cache";
        public string Test { get; set; } = "Test";
        public string Process { get; set; } = "Process";
        public string Results { get; set; } = "Results";
        public string Logs { get; set; } = "Logs";
        public string GetList { get; set; } = "Get list";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Get detail";
        /// <summary>
        /// This is a format text that gets one argument, the seconds to wait. A replacement that
        /// uses {1} or higher makes string.Format throw FormatException.
        /// </summary>
        public string Waiting { get; set; } = "Waiting {0} s";
        public string DetailDataNotFound { get; set; } = "Detail data not found";
        public string DuplicateData { get; set; } = "Duplicate data";
        /// <summary>
        /// This is a format text in which {0} stands for the first argument a caller passes.
        /// </summary>
        public string Completed { get; set; } = "{0}: completed.";
        /// <summary>
        /// This is a format text with two placeholders: {0} for the step and {1} for the error.
        /// </summary>
        public string UnknownException { get; set; } = "Error at step {0}: {1}";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads that have a phone";
        public string Interval { get; set; } = "Interval";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (separated by |)";
        public string ResetDefault { get; set; } = "Reset to default";
        public string PhoneInitial { get; set; } = "Phone initial";
    }
}
