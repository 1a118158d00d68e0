/*
 * Loads delivery timeslots for the current address and shows one date's slots split into groups by
 * the AM/PM designator of their start time. With no address set, it alerts and closes the page
 * instead. The spinner stays up while slots are fetched on a background thread. A spacer cell
 * template is also supplied.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Talvador.Core;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Views
{
  public partial class DeliveryTimePage : ContentPage
  {
    /// <summary>
    /// A forDate of DateTime.MinValue selects the first delivery date; any other value is used as
    /// given, even if it is not among DeliveryDates.
    /// </summary>
    async void TimeRange_Clicked(DateTime forDate)
    {
      if (AddressService.Instance.CurrentAddress == null)
      {
        var alert = AlertHelper.ShowAlert("No Timeslots available, please select an address.");
        var result = await alert.ClickedButtonTask;
        this.ClosePage();
        return;
      }
      if (Source != "Checkout")
      {
        bool isSlotPresent = TimeSlotService.Instance.CheckIfUnAvailableTimeSlotPresent();
        BELLERIA.Data.AnalyticsService.TrackUnavailableTimeslotEvent(isSlotPresent);
      }
      using (ProgressHelper.ShowGlobalProgressSpinner())
      {
        // A fresh fetch is also stored on the service, so later cached reads return these slots.
        if (ShouldRefreshTimeslots)
        {
          this.timeslots = await Task.Run(() => TimeSlotService.Instance.GetTimeslots(this.AddressId, Source));
          TimeSlotService.Instance.Timeslots = this.timeslots;
        }
        else
        {
          this.timeslots = await Task.Run(() => TimeSlotService.Instance.GetTimeslotsCached(false));
        }
        // A null result, a null slot list or an empty list all end in the no-timeslots alert.
        if (this.timeslots != null && this.timeslots.TimeSlots?.Count > 0)
        {
          DeliveryDates = timeslots.GetAllDeliveryDates();
          if (DeliveryDates != null && DeliveryDates.Any())
          {
            SelectedDeliveryDate = forDate == DateTime.MinValue ? this.DeliveryDates.FirstOrDefault() : forDate;
            var day = timeslots.TimeSlotsForDate(SelectedDeliveryDate);
            var firstDay = day?.FirstOrDefault();

            // False when the chosen day has no slots; otherwise it follows the first slot's flag.
            ShouldShowDPBar = firstDay != null ? firstDay != null && firstDay.MidWeekDlvPassApplicable : false;
            
            if (day != null && day.Count > 0)
            {
              if (Source == "Checkout")
              {
                // Only the slot whose Id matches the saved selection ends up selected; every other
                // slot is cleared.
                day.Each(t => t.Selected = (t.Id == this.timeslots.SelectedTimeslotId));
              }
              var grouped = day.GroupBy(timeslot => timeslot.StartDZ.ToString("tt"));
              TimeslotsGrouped = grouped.Select(grp => grp.ToList()).ToList();
            }
          }
          else
          {
            // Not awaited, so the spinner is disposed without waiting for the alert.
            ShowNoTimeslotsAlertAsync();
          }
        }
        else
        {
          ShowNoTimeslotsAlertAsync();
        }
      }
    }

    /// <summary>
    /// Builds a 20-unit-high cell with a light gray background.
    /// </summary>
    private static DataTemplate CreateSpacerTemplate()
    {
      return new DataTemplate(() => new ViewCell
      {
        Height = 20,
        View = new StackLayout
        {
          BackgroundColor = Color.FromRgb(244, 244, 243)
        }
      });
    }
  }
}
