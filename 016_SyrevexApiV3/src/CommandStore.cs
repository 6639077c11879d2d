/*
 * Wraps the command store returned by Database.instance().getCommandStore() in one lazily created
 * instance. It offers name-indexed get and set, existence checks and clearing, and turns the
 * store's "property_modified" events into PropertyChanged notifications.
 */
#region Namespaces

using System.ComponentModel;
using Syrevex.Api.V3;
#endregion

namespace Syrevex.Api.V3
{
    public class CommandStore : INotifyPropertyChanged
    {
        /// <summary>
        /// Set by GetInstance on its first call and returned unchanged afterwards.
        /// </summary>
        private static CommandStore _Inst;
        private static DynamicDataObject _InternalCommandStore;
        private static PropertyModifiedEventSubscriber _Subscriber;

        public static CommandStore GetInstance()
        {
            if (_Inst == null)
            {
                _Inst = new CommandStore();
            }
            return _Inst;
        }

        public object this[string Name]
        {
            get
            {
                return _InternalCommandStore[Name];
            }
            set
            {
                _InternalCommandStore[Name] = value;
            }
        }

        private CommandStore()
        {
            _InternalCommandStore = Database.instance().getCommandStore();
            _Subscriber = new PropertyModifiedEventSubscriber(this);
            // Registers the subscriber for the store's "property_modified" event, which routes
            // back to NotifyPropertyChanged.
            _InternalCommandStore.subscribeToEvent("property_modified", _Subscriber);
        }

        public bool Exists(string Name)
        {
            return _InternalCommandStore.hasProperty(Name);
        }

        public IProperty GetProperty(string Name)
        {
            return _InternalCommandStore.GetProperty(Name);
        }

        public T GetValue<T>(string Name)
        {
            // A direct cast: a stored value of another type throws InvalidCastException, and a
            // null stored value throws when T is a value type.
            return (T)this[Name];
        }

        public void SetValue<T>(string Name, T Value)
        {
            this[Name] = Value;
        }

        public void Clear()
        {
            _InternalCommandStore.removeAllProperties();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        internal void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        class PropertyModifiedEventSubscriber : DataEventSubscriber
        {
            CommandStore _CmdStore;
            public PropertyModifiedEventSubscriber(CommandStore CmdStore)
            {
                _CmdStore = CmdStore;
            }
            public override void update(DataEventSource sender, string eventName, DataEventArgs args)
            {
                // An empty property name tells binding listeners that every property may have
                // changed, since the event arguments are not inspected here.
                _CmdStore.NotifyPropertyChanged(string.Empty);
                base.update(sender, eventName, args);
            }
        }
    }
}
