/*
 * Carries whether autosync was turned on or off to event handlers; the flag is set only at
 * construction.
 */
using System;
using System.Windows;
using BCF_Manager.Properties;

namespace BCF_Manager
{
    public class AutosyncChangedEventArgs : EventArgs
    {
        public bool Enabled { get; private set; }

        public AutosyncChangedEventArgs(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
