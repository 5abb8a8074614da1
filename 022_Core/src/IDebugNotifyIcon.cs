/*
 * Debug switches and notification methods for a debug tray icon. Callers can add menu tools with a
 * caption and click handler, and remove them by id.
 */
using System;

namespace Core
{
    public interface IDebugNotifyIcon
    {
        bool Enabled
        {
            get; set;
        }

        bool ReplaceAssignmentDataFlag
        {
            get; set;
        }

        bool ExportAssignmentDataOnException
        {
            get; set;
        }

        bool ExecuteGcWithDebugFlag
        {
            get; set;
        }

        bool ExecuteNewDelfEngineInstancesWithVerboseLogging
        {
            get; set;
        }

        bool IsDorbenorFlag
        {
            get; set;
        }

        void ShowInfo(string value);
        void ShowError(string value);

        /// <summary>
        /// This overload returns a string, while the other takes the id from the caller;
        /// UnregisterDebugTool removes a tool by such an id.
        /// </summary>
        string RegisterDebugTool(string caption, EventHandler handler);

        void RegisterDebugTool(string caption, EventHandler handler, string id);

        void UnregisterDebugTool(string id);
    }
}
