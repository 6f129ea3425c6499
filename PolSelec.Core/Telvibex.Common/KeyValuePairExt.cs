/*
 * Bindable key-value pair with a fixed key. Setting Value raises PropertyChanged every time, even
 * for an equal value, while the constructor raises nothing.
 */
namespace Telvibex.Common
{
    using System.ComponentModel;

    public class KeyValuePairExt<TKey, TValue> : INotifyPropertyChanged
    {
        private TValue _value;

        public KeyValuePairExt(TKey key, TValue value)
        {
            Key = key;
            _value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public TKey Key { get; }

        public TValue Value
        {
            get => _value;
            set
            {
                _value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }
}
