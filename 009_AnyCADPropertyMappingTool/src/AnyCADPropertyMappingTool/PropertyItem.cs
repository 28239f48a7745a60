/*
 * One mapping row: an InventorProperty name, its display text InventorPropertyString, and an
 * ordered AnyCADProperty list whose joined form is AnyCADPropertyText. Each method that edits the
 * list calls Update, which rebuilds the joined text and raises PropertyChanged through its setter.
 * Editability depends on a semicolon-separated app setting that lists the properties that cannot
 * be edited.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using AnyCADPropertyMappingTool.Properties;

namespace AnyCADPropertyMappingTool
{
    public class PropertyItem : ICloneable, INotifyPropertyChanged
    {
        /// <summary>
        /// The setting is read and split on each call with no caching here; segments keep any
        /// surrounding spaces.
        /// </summary>
        private static List<string> GetInventorUnEditableProperty()
        {
            string propertyString = ConfigurationManager.AppSettings["InventorUnEditableProperty"];
            List<string> propertyList = new List<string>();
            propertyList.AddRange(propertyString.Split(new char[] { ';' }));
            return propertyList;
        }

        public static bool IsInventorEditableProperty(string property)
        {
            List<string> editableProperty = GetInventorUnEditableProperty();
            // The match is exact and case-sensitive, so a name is editable unless it appears
            // verbatim in the list.
            return !editableProperty.Contains(property);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        public PropertyItem()
        {
            AnyCADProperty = new ObservableCollection<string>();
            // Set through the field, so construction raises no change event.
            anyCADPropertyText = string.Empty;
        }
        public object Clone()
        {
            PropertyItem newPropertyItem = new PropertyItem();
            newPropertyItem.InventorProperty = this.InventorProperty;
            newPropertyItem.InventorPropertyString = this.InventorPropertyString;
            // A fresh collection, so adding to or removing from the clone's list leaves the
            // original's list untouched.
            newPropertyItem.AnyCADProperty = new ObservableCollection<string>();
            foreach (string property in this.AnyCADProperty)
            {
                newPropertyItem.AnyCADProperty.Add(property);
            }
            newPropertyItem.AnyCADPropertyText = this.AnyCADPropertyText;
            return newPropertyItem;
        }

        public void AddAnyCADProperty(string property)
        {
            if (property == null)
            {
                return;
            }

            // Blank or whitespace-only names and exact duplicates are dropped; an accepted name is
            // stored untrimmed.
            if (property.Trim().Equals(string.Empty))
            {
                return;
            }

            if (this.AnyCADProperty.Contains(property))
            {
                return;
            }

            this.AnyCADProperty.Add(property);
            Update();
        }

        public void RemoveAnyCADProperty(string property)
        {
            if (property == null)
            {
                return;
            }

            if (property.Trim().Equals(string.Empty))
            {
                return;
            }


            // Update runs even when the name was absent, so a change event is raised anyway.
            if (this.AnyCADProperty.Contains(property))
            {
                this.AnyCADProperty.Remove(property);
            }

            Update();
        }

        public void ClearAnyCADProperty()
        {
            this.AnyCADProperty.Clear();
            Update();
        }

        public void FillAnyCADProperty(List<string> propertyList)
        {
            // Entries must be non-null because each is trimmed before adding; "a" and " a "
            // therefore collapse to one. Update runs after each add and once more at the end.
            ClearAnyCADProperty();

            foreach (string property in propertyList)
            {
                AddAnyCADProperty(property.Trim());
            }
            Update();
        }

        public void Update()
        {
            string propertyText = string.Empty;

            // Entries are joined with SeparatorString: ["A","B","C"] gives "A"+sep+"B"+sep+"C",
            // with no separator after the last index.
            for (int i = 0; i < this.AnyCADProperty.Count; ++i)
            {
                string property = AnyCADProperty[i];
                if (!property.Trim().Equals(string.Empty))
                {
                    propertyText += property;
                    if (i != AnyCADProperty.Count - 1)
                    {
                        propertyText += Resources.SeparatorString;
                    }
                }
            }

            AnyCADPropertyText = propertyText;
        }

        public bool IsEditable
        {
            // Re-evaluated on every read, so it reflects the configuration at that moment.
            get
            {
                return IsInventorEditableProperty(this.InventorProperty);
            }
        }

        public string InventorProperty { get; set; }
        public string InventorPropertyString { get; set; }
        public ObservableCollection<string> AnyCADProperty { get; set; }

        private string anyCADPropertyText;
        public string AnyCADPropertyText
        {
            get
            {
                return anyCADPropertyText;
            }
            set
            {
                anyCADPropertyText = value;
                // Raised on every assignment, even when the text is unchanged.
                OnPropertyChanged("AnyCADPropertyText");
            }
        }
    }
}
