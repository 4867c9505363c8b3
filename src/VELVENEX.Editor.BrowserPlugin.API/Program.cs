/*
 * Starts the browser plugin host by hiding its console window, then building a Controller and a
 * BrowserMessage and passing both to a NativeMessageLoop before starting it. Main returns once
 * NativeLoopStart returns or anything throws, since every exception is caught.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

using VELVENEX.Editor.BrowserPlugin.API.Model;

using Infrastructure.Interfaces;
using Infrastructure.Models;

namespace VELVENEX.Editor.BrowserPlugin.API
{
    public class Program
    {
        /// <summary>
        /// nCmdShow values for ShowWindow.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        static void Main(string[] args)
        {
            try
            {
                try
                {
                    // GetConsoleWindow gives a zero handle when the process has no console.
                    var handle = GetConsoleWindow();

                    // Hide
                    ShowWindow(handle, SW_HIDE);
                }
                catch (Exception)
                {
                    // Where kernel32 and user32 are not there (Mono) the host has no console window to hide.
                }
                var controller = new Controller();
                IMessage messageModel = new BrowserMessage();

                // The loop receives the controller and message model at construction, so both must
                // exist before NativeLoopStart runs.
                INativeMessageLoop nativeMessageLoop = new NativeMessageLoop(controller, messageModel);
                nativeMessageLoop.NativeLoopStart();
            }
            catch (Exception)
            {
            }
        }

        private static void KillOlderProcesses()
        {
            try
            {
                var allProcesses = Process.GetProcessesByName("VELVENEX.Editor.BrowserPlugin.API");
                if (allProcesses.Count() > 1)
                {
                    // With start times t1 < t2 < t3, only the t3 process survives; any processes
                    // sharing the latest start time are all kept.
                    var latest = allProcesses.Max(record => record.StartTime);
                    foreach (var p in allProcesses.Where(p => p.StartTime != latest))
                    {
                        p.Kill();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
