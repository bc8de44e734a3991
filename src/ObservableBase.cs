/*
 * Gives subclasses INotifyPropertyChanged. Subscribers live in one delegate field, which the event
 * accessors update without locks. OnPropertyChanged raises the event for a single property name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace App
{
    public class ObservableBase : System.ComponentModel.INotifyPropertyChanged
    {
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        public ObservableBase()
        {
        }
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // CompareExchange installs the combined delegate only if the field still holds the
                // snapshot. If another thread changed it first, the call returns that newer value
                // and the loop retries from it.
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange
                        <PropertyChangedEventHandler>(ref this.propertyChanged, (PropertyChangedEventHandler)System.Delegate.Combine(previous, value), current);
                } while (current != previous);
            }
            remove
            {
                // Removing a handler that was never added leaves the list as it is, and the loop
                // still ends after one pass.
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, (PropertyChangedEventHandler)System.Delegate.Remove(previous, value), current);
                } while (current != previous);
            }
        }
        /// <summary>
        /// When there are no subscribers this does nothing, and otherwise the sender is this
        /// instance.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
            {
                this.propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
