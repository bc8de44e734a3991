/*
 * Holds one process-wide source Uri behind a lazily created singleton. The setter notifies through
 * ObservableBase only when the value really changes.
 */
using System;

namespace App
{
    public sealed class SourceSettings : ObservableBase
    {
        private SourceSettings() { }
        /// <summary>
        /// The backing Uri is static, so the value is shared no matter how instances are obtained.
        /// Its text and UriKind come from the embedded tables.
        /// </summary>
        private static System.Uri selectedSource = new System.Uri(EmbeddedStringReader.ReadString(3298), (System.UriKind)EmbeddedDataReader.ReadInt32(764));
        private static SourceSettings instance = null;
        public System.Uri SelectedSource
        {
            get { return selectedSource; }
            set
            {
                // Uri overloads != to compare by value, so assigning an equal Uri raises no event.
                if (selectedSource != value)
                {
                    selectedSource = value;
                    base.OnPropertyChanged(EmbeddedStringReader.ReadString(3269));
                }
            }
        }
        /// <summary>
        /// The first call creates the instance, and later calls return the same object.
        /// </summary>
        public static SourceSettings Instance()
        {
            if (instance == null)
            {
                instance = new SourceSettings();
            }
            return instance;
        }
    }
}
