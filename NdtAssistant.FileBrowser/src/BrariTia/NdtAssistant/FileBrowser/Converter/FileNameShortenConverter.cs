/*
 * Shortens strings for display: if one is at least three characters longer than DesiredLenght, the
 * excess just before its last PreservedCharacters is replaced by "...", and then a line break
 * follows the first CharactersPerRow characters. Non-strings become an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.FileBrowser.Converter
{
    public class FileNameShortenConverter : IValueConverter
    {
        public int CharactersPerRow { get; set; } = 10;
        public int DesiredLenght { get; set; } = 20;
        public int PreservedCharacters { get; set; } = 6;

        private const string Placeholder = "...";
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string path)
            {
                int difference = path.Length - DesiredLenght;
                // Example with the defaults and a 30-character path: difference is 10 and start is
                // 30-6-10 = 14, so characters 14–23 become "...". The result has 23 characters and
                // keeps the last 6. A difference of 0 to 2 leaves the string unchanged.
                if (difference >= Placeholder.Length)
                {
                    int start = path.Length - PreservedCharacters - difference;
                    path = path.Remove(start, difference).Insert(start, Placeholder);
                }

                if (path.Length > CharactersPerRow)
                {
                    path = path.Insert(CharactersPerRow, Environment.NewLine);
                }

                return path;
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
