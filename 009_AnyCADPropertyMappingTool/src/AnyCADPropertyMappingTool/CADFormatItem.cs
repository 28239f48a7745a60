/*
 * Pairs a property file's full path with the format name found for it; the change event fires only
 * through OnPropertyChanged.
 */
using System.ComponentModel;

namespace AnyCADPropertyMappingTool
{
    public class CADFormatItem : INotifyPropertyChanged
    {
        public string CADFormat { get; set; }
        public string CADFilePath { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
