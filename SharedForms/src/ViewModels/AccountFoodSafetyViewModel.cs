/*
 * Loads the food-safety help section from HelpTopicsService when constructed and exposes its
 * entries as a bindable collection of HelpItem objects, with IsBusy true during the load. The
 * constructor starts the async void load and returns at once, so views first see an empty
 * collection that fills afterward.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using BELLERIA.Data;

namespace SharedForms.ViewModels
{
    public class AccountFoodSafetyViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<HelpItem> _helpItems;
        public ObservableCollection<HelpItem> HelpItems
        {
            get => _helpItems;
            set
            {
                if (Equals(_helpItems, value))
                    return;

                _helpItems = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(HelpItems)));
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsBusy)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public AccountFoodSafetyViewModel()
        {
            LoadFoodSafetyData();
        }

        async void LoadFoodSafetyData()
        {
            IsBusy = true;

            // A fresh empty collection is assigned before the await, so bindings have a non-null
            // list at once and receive each add as a change event.
            HelpItems = new ObservableCollection<HelpItem>();

            HelpTopicSubSection foodSafetySection = await HelpTopicsService.Instance.GetFoodSafetySectionInfo();

            // Entries are added in the order the service returned them.
            foodSafetySection.Entries.ForEach(entry => {
                entry.Title = entry.Title;
                HelpItems.Add(new HelpItem(entry.Title, entry.Detail));
            });

            IsBusy = false;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
