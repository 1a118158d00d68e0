/*
 * Shows an FAQ as two levels of list pages. The first constructor fetches sections from
 * HelpTopicsService and lists their subsections. Tapping a subsection that has entries opens a
 * second page, built by the other constructor, which lists that subsection's text entries. Tapping
 * an entry opens a DetailsWebPage showing an HTML fragment of the title in bold followed by the
 * detail. Both pages use themselves as the binding context, so the change-raising properties feed
 * the XAML, and both open new pages through FormsHelper instead of pushing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BELLERIA.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class FAQPage : ContentPage
    {
        #region ListView of FAQ

        #region Property Change Events
        private ObservableCollection<HelpTopicSubSection> helpItems;
        /// <summary>
        /// Assigning the same collection again raises no change notification; the other setters
        /// follow the same rule for their values.
        /// </summary>
        public ObservableCollection<HelpTopicSubSection> HelpItems
        {
            set
            {
                if (Equals(helpItems, value))
                    return;
                helpItems = value;
                OnPropertyChanged();
            }
            get { return helpItems; }
        }
        public bool IsSubItemList { get; }
        public bool IsShowingDetails { get; }
        private bool isBusy;
        public bool IsBusy
        {
            set
            {
                if (isBusy == value)
                    return;
                isBusy = value;
                OnPropertyChanged();
            }
            get { 
                return isBusy; 
            }
        }
        private bool isModal = false;
        public bool IsModal
        {
            set
            {
                if (isModal == value)
                    return;
                isModal = value;
                OnPropertyChanged();
            }
            get { return isModal; }
        }
        private Xamarin.Forms.Command closeCommand;
        public Xamarin.Forms.Command CloseCommand

        {
            set
            {
                if (Equals(closeCommand, value))
                    return;
                closeCommand = value;
                OnPropertyChanged();
            }
            get { return closeCommand; }
        }
        #endregion
        /// <summary>
        /// Returning true marks the hardware back press as handled, so it does not pop this page; a
        /// modal FAQ closes through CloseCommand instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        public FAQPage(bool IsModal = false)
        {
            if (IsModal)
            {
                this.IsModal = IsModal;
                // Only a modal page gets a close command; otherwise CloseCommand stays null.
                CloseCommand = new Xamarin.Forms.Command(() =>
                    {
                        Navigation.PopModalAsync();
                    });
            }
            this.Title = "FAQ";
            NavigationPage.SetBackButtonTitle(this, "");

            InitializeComponent();
            IsBusy = true;
            // PopulateFAQ assigns HelpItems before its first await, so the next line binds that
            // same collection. Rows added after the service call returns then reach the list
            // through the collection's change notifications.
            PopulateFAQ();

            FAQItemsList.ItemsSource = HelpItems;
            FAQItemsList.ItemTapped += (sender, e) => {
                if (e.Item == null)
                    return;
                if (!IsSubItemList)
                {
                    ((ListView)sender).SelectedItem = null;
                    var selected = (HelpTopicSubSection)e.Item;
                    // Subsections with no entries ignore the tap.
                    if (selected.Entries.Count > 0)
                    {
                        SharedForms.Interfaces.FormsHelperMethods.FormsHelper.LoadFormsPageAsFragment(new FAQPage(selected, false), null);
                        SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SetToolbarTitle("FAQ");
                    }
                }
            };
            IsBusy = false;
            BindingContext = this;
        }
        private async void PopulateFAQ()
        {
            HelpItems = new ObservableCollection<HelpTopicSubSection>();
            sections = await HelpTopicsService.Instance.GetFAQSectionInfo();
            // Each subsection and each of its entries is copied into a new object, so HelpItems
            // holds none of the service's instances.
            foreach (HelpTopicSubSection entry in sections.Entries)
            {
                var item = new HelpTopicSubSection();
                item.Title = entry.Title;
                item.Path = entry.Path;
                item.Entries = new List<HelpTopicText>();
                foreach (HelpTopicText i in entry.Entries)
                {
                    item.Entries.Add(new HelpTopicText()
                    {
                        Title = i.Title,
                        Path = i.Path,
                        Detail = i.Detail
                    });
                }
                HelpItems.Add(item);
            }
        }
        HelpTopicSection sections;
        #endregion

        #region ListView of SubTopic
        /// <summary>
        /// Builds the second-level page for one subsection; IsModal stays false here, so no close
        /// command is created.
        /// </summary>
        public FAQPage(HelpTopicSubSection item, bool IsSubItem)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");

            this.Title = item.Title;
            IsBusy = false;

            // Wraps the subsection's entries in a new collection, so the subsection's own Entries
            // list is not the one bound to the view.
            var data = new ObservableCollection<HelpTopicText>(item.Entries);
            FAQItemsList.ItemsSource = data;
            FAQItemsList.ItemTapped += (sender, e) => {
                if (e.Item == null)
                    return;

                ((ListView)sender).SelectedItem = null;
                HelpTopicText selectedSub = (HelpTopicText)e.Item;
                // For an entry titled Q with detail D this gives <b>Q</b>D, the bold title
                // followed directly by the detail markup.
                var sHtml = "<b>" + selectedSub.Title + "</b>" + selectedSub.Detail;
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.LoadFormsPageAsFragment(new DetailsWebPage(sHtml, true), null);
                SharedForms.Interfaces.FormsHelperMethods.FormsHelper.SetToolbarTitle("FAQ");
            };
            // Set after the list is configured, so bindings resolve against the finished page.
            BindingContext = this;
        }
        #endregion
    }
}
