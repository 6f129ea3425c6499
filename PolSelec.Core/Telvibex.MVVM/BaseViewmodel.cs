/*
 * Base for view models. It raises PropertyChanged through SetField, through OnPropertyChanged, or
 * through an expression naming the property. It also exposes the UI language, taken from the user
 * setting or, when that is empty, from the current UI culture.
 */
namespace Telvibex.MVVM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using Telvibex.Common.App.Settings;

    public abstract class BaseViewmodel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sprache der Oberfläche als Zwei-Buchstaben-Code
        /// </summary>
        public string Language => GetUiLanguage();

        /// <summary>
        /// Sprache der Oberfläche: aus der Benutzereinstellung Language, sonst die aktuelle UI-Kultur
        /// </summary>
        public static string GetUiLanguage()
        {
            var language = UserSettingsProvider.GetLanguage();
            // "de-DE" or "DE" gives "de"; a setting shorter than two characters throws in
            // Substring.
            return string.IsNullOrWhiteSpace(language)
                ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
                : language.Substring(0, 2).ToLowerInvariant();
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // An equal value returns false and raises nothing, so callers can skip follow-up work.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChanged<T>(Expression<Func<object, T>> property)
        {
            // The lambda body must be a plain member access such as x => ((Vm)x).Name; any other
            // body fails the cast.
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
    }
}
