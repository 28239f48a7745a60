// Stands in for WPF (PresentationFramework) under Mono: an application with its resources, resource dictionaries read
// from loose XAML files of strings beside the program, and a message box that writes to standard error.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Xml;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Resources = new ResourceDictionary();
            // A second Application replaces Current here, whereas WPF throws
            // InvalidOperationException when another Application is created in the same AppDomain.
            Current = this;
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; set; }

        public object FindResource(object resourceKey)
        {
            // Only this application's dictionaries and their merged ones are searched, whereas WPF
            // also falls back to theme and system resources before it throws.
            object value = Resources.Find(resourceKey);
            if (value == null)
            {
                throw new ResourceReferenceKeyNotFoundException("'" + resourceKey + "' resource not found.", resourceKey);
            }
            return value;
        }
    }

    public class ResourceDictionary
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private readonly Dictionary<object, object> entries = new Dictionary<object, object>();
        private Uri source;

        public ResourceDictionary()
        {
            MergedDictionaries = new Collection<ResourceDictionary>();
        }

        public Collection<ResourceDictionary> MergedDictionaries { get; private set; }

        /// <summary>
        /// A relative source names a XAML file beside the program, whose keyed elements hold strings.
        /// </summary>
        public Uri Source
        {
            get { return source; }
            set
            {
                XmlDocument document = new XmlDocument();
                document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value.OriginalString));
                entries.Clear();
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.HasAttribute("Key", XamlNamespace))
                    {
                        // Each value is kept as the element's inner text, whatever the element
                        // type, where WPF would build the object that the element describes.
                        entries[element.GetAttribute("Key", XamlNamespace)] = element.InnerText;
                    }
                }
                source = value;
            }
        }

        internal object Find(object key)
        {
            object value;
            if (entries.TryGetValue(key, out value))
            {
                return value;
            }
            for (int i = MergedDictionaries.Count - 1; i >= 0; --i)
            {
                value = MergedDictionaries[i].Find(key);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }
    }

    public class ResourceReferenceKeyNotFoundException : InvalidOperationException
    {
        public ResourceReferenceKeyNotFoundException(string message, object resourceKey) : base(message)
        {
            Key = resourceKey;
        }

        public object Key { get; private set; }
    }

    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum MessageBoxImage
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64
    }

    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    public static class MessageBox
    {
        /// <summary>
        /// No one can answer here: the box is written to standard error and the result is None.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Console.Error.WriteLine("[" + icon + "] " + caption + ": " + messageBoxText);
            return MessageBoxResult.None;
        }
    }
}
