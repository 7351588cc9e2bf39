/*
 * One-way WPF converter that shows an IPhrase as its ToText result; any other value, null
 * included, becomes an empty string, and ConvertBack throws NotSupportedException.
 */
using System;
using sytevel.WV.Framework.VocabularyModel;
using System.Windows.Data;
using System.Windows;

namespace sytevel.WV.GUI.WVStandaloneApplication.Controls
{
    [ValueConversion(typeof(IPhrase), typeof(string))]
    public class PhraseBindingConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IPhrase phrase = value as IPhrase;
            if (phrase != null)
            {
                return phrase.ToText();
            }
            else
            {
                // An empty string rather than null leaves a bound text target blank.
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
