/*
 * Builds, in code, the row view for one delivery time slot: a ViewCell holding a grey outer
 * StackLayout, and inside it a white horizontal row with a checkmark, date, saving, premium and
 * availability labels and three indicator icons. LoadDataTemplate creates every element, sets its
 * fixed properties, binds it to properties of the row's binding context, and returns the finished
 * cell. Styles and converters come from GetStaticResource, which searches parentValues before the
 * application resources. The alcohol icon's tap command comes from an element named
 * "DeliveryTimes", found by FindReference in the same parentValues. Both lookups loop over
 * parentValues, so it must be assigned before LoadDataTemplate is called; a null array makes the
 * foreach throw NullReferenceException.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using SharedForms.Converters;
using SharedForms.ViewModels;
using SharedForms.Views;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class DeliveryTimePage : ContentPage
    {
        private sealed partial class DeliveryTimeCellTemplate
        {
            // The elements around the cell whose resources and names it may use, nearest first.
            internal object[] parentValues;

            /// <summary>
            /// Each call builds a new element tree, so rows never share view instances. Resource
            /// and name lookups run while the tree is built, so a missing style key, a missing
            /// converter key or a missing "DeliveryTimes" element throws KeyNotFoundException at
            /// that point, not later when the row is displayed.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var setter = new global::Xamarin.Forms.Setter();
                var dataTrigger = new DataTrigger(typeof(global::Xamarin.Forms.StackLayout));
                var image_Image = new global::Xamarin.Forms.Image();
                var date_label_Label = new global::Xamarin.Forms.Label();
                var saving_label_Label = new global::Xamarin.Forms.Label();
                var premium_label_Label = new global::Xamarin.Forms.Label();
                var availability_label_Label = new global::Xamarin.Forms.Label();
                var restrictedImage_FFImageLoading_Forms_CachedImage = new FFImageLoading.Forms.CachedImage();
                var tapGestureRecognizer = new global::Xamarin.Forms.TapGestureRecognizer();
                var temperatureImage_FFImageLoading_Forms_CachedImage = new FFImageLoading.Forms.CachedImage();
                var earlyImage_FFImageLoading_Forms_CachedImage = new FFImageLoading.Forms.CachedImage();
                var stackLayout = new global::Xamarin.Forms.StackLayout();
                var stackLayout1 = new global::Xamarin.Forms.StackLayout();
                var viewCell = new global::Xamarin.Forms.ViewCell();
                var nameScope = new global::Xamarin.Forms.Internals.NameScope();
                // Gives the cell its own name scope, separate from the page that hosts it.
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(viewCell, nameScope);
                // The outer layout has no margin, padding or spacing, and its grey background
                // shows only where the inner row leaves a gap. That gap is the inner row's 2.5
                // bottom margin, which draws a thin grey line under each row.
                stackLayout1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0));
                stackLayout1.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
                stackLayout1.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, Color.FromHex("#F4F4F3"));
                stackLayout1.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 0D);
                // The inner row carries all the visible content; its children are added left to
                // right in the order they are created below.
                stackLayout.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 2.5D));
                stackLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(20, 10));
                stackLayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, Color.White);
                stackLayout.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                stackLayout.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                stackLayout.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                // While the row's Selected value matches the trigger value, the setter below
                // replaces the white background with green; when the match ends, the trigger
                // restores the white set above.
                dataTrigger.Binding = new Binding("Selected");
                dataTrigger.Value = "true";

                setter.Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty;
                setter.Value = Color.FromHex("#408245");
                dataTrigger.Setters.Add(setter);
                ((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.TriggerBase>)stackLayout.GetValue(VisualElement.TriggersProperty)).Add(dataTrigger);
                image_Image.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                image_Image.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 12D);
                image_Image.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                // The checkmark's visibility binds directly to Selected, so it appears in step
                // with the green background. That binding needs Selected to resolve to a bool.
                image_Image.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("Selected"));

                // PlatformImage picks the image name for the current platform, and the returned
                // string is implicitly converted to an ImageSource. On Android the name has no
                // folder or extension; on iOS it is a file path.
                image_Image.Source = PlatformImage("checkmark_white", "CheckmarkIcon.png");
                image_Image.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 15D);
                stackLayout.Children.Add(image_Image);
                // The font, size, colour and decoration values set directly on this label override
                // any setters for the same properties in the timeslotTextStyle applied below. A
                // locally set value takes precedence over a style setter.
                date_label_Label.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                date_label_Label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("15"));
                date_label_Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                date_label_Label.SetValue(global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.NoWrap);
                date_label_Label.Style = (global::Xamarin.Forms.Style)GetStaticResource("timeslotTextStyle");
                // The displayed date text comes entirely from FormattedDeliveryProperty; the cell
                // does no formatting of its own.
                date_label_Label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new Binding("FormattedDeliveryProperty"));
                date_label_Label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, Color.FromHex("#2D3238"));
                date_label_Label.SetValue(global::Xamarin.Forms.Label.TextDecorationsProperty, new global::Xamarin.Forms.TextDecorationConverter().ConvertFromInvariantString("None"));
                date_label_Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                stackLayout.Children.Add(date_label_Label);
                saving_label_Label.SetValue(global::Xamarin.Forms.Label.FontAttributesProperty, new global::Xamarin.Forms.FontAttributesConverter().ConvertFromInvariantString("Bold"));
                saving_label_Label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("14"));
                saving_label_Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                saving_label_Label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Start"));
                // Visibility runs SteeringDiscount through the decimalToBoolConverter resource,
                // while the text formats the same value. For example, a discount of 3 renders as "
                // SAVE $3", with the leading spaces separating it from the date.
                saving_label_Label.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("SteeringDiscount", converter: (global::Xamarin.Forms.IValueConverter)GetStaticResource("decimalToBoolConverter")));
                saving_label_Label.Style = (global::Xamarin.Forms.Style)GetStaticResource("steeringDiscountStyle");
                saving_label_Label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new Binding("SteeringDiscount", stringFormat: "   SAVE ${0}"));
                saving_label_Label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, Color.FromHex("#408245"));
                saving_label_Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                stackLayout.Children.Add(saving_label_Label);
                premium_label_Label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12"));
                premium_label_Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                premium_label_Label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("End"));
                // Visibility and text use different properties: PremiumSlot decides whether the
                // label shows, and PremiumAmount fills it. For an amount of 5 the text is "+ $5".
                premium_label_Label.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("PremiumSlot"));
                premium_label_Label.Style = (global::Xamarin.Forms.Style)GetStaticResource("premiumSlotStyle");
                premium_label_Label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new Binding("PremiumAmount", stringFormat: "+ ${0}"));
                premium_label_Label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, Color.FromHex("#408245"));
                premium_label_Label.SetValue(global::Xamarin.Forms.Label.TextDecorationsProperty, new global::Xamarin.Forms.TextDecorationConverter().ConvertFromInvariantString("None"));
                premium_label_Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                stackLayout.Children.Add(premium_label_Label);
                availability_label_Label.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("12"));
                availability_label_Label.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                availability_label_Label.SetValue(global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("End"));
                // The availability label is hidden from the start and gets no text or binding
                // here, so as built it takes no visible part in the row.
                availability_label_Label.SetValue(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("false"));
                availability_label_Label.Style = (global::Xamarin.Forms.Style)GetStaticResource("timeslotAvailabilityStyle");
                availability_label_Label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, Color.FromHex("#91939D"));
                availability_label_Label.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                stackLayout.Children.Add(availability_label_Label);
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                // The AutomationId lets UI tests locate the icon. The accessible name gives screen
                // readers a spoken label, since the image has no text of its own.
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.Element.AutomationIdProperty, "AlcoholRestricted");
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.AutomationProperties.IsInAccessibleTreeProperty, true);
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.AutomationProperties.NameProperty, "No Alcohol Delivery");
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                // Keeping the image hit-testable lets the tap gesture recognizer added below
                // receive touches.
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.VisualElement.InputTransparentProperty, false);
                // The icon shows only when the row's AlcoholRestricted value is true.
                restrictedImage_FFImageLoading_Forms_CachedImage.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("AlcoholRestricted"));

                restrictedImage_FFImageLoading_Forms_CachedImage.Source = PlatformImage("AlcoholUnavailable", "Icons/alcoholUnavailable.png");
                restrictedImage_FFImageLoading_Forms_CachedImage.Style = (global::Xamarin.Forms.Style)GetStaticResource("deliveryIndicationStyle");
                restrictedImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20D);
                // The command is bound through the element named "DeliveryTimes", not the row's
                // own context, so the tap reaches AlcoholRestrictedCommand on that element's
                // BindingContext. No CommandParameter is set, so the command is not told which row
                // was tapped.
                tapGestureRecognizer.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty, new Binding("BindingContext.AlcoholRestrictedCommand", source: FindReference("DeliveryTimes")));

                restrictedImage_FFImageLoading_Forms_CachedImage.GestureRecognizers.Add(tapGestureRecognizer);
                stackLayout.Children.Add(restrictedImage_FFImageLoading_Forms_CachedImage);
                // The eco icon repeats the alcohol icon's pattern: fit aspect, automation id,
                // accessible name, visibility bound to a row flag, a platform image, the shared
                // deliveryIndicationStyle and width 20. It has no tap handling.
                temperatureImage_FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                temperatureImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.Element.AutomationIdProperty, "EcoFriendly");
                temperatureImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.AutomationProperties.IsInAccessibleTreeProperty, true);
                temperatureImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.AutomationProperties.NameProperty, "Eco Friendly");
                temperatureImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                temperatureImage_FFImageLoading_Forms_CachedImage.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("EcoFriendly"));

                temperatureImage_FFImageLoading_Forms_CachedImage.Source = PlatformImage("DeliveryEco", "Icons/DeliveryEco.png");
                temperatureImage_FFImageLoading_Forms_CachedImage.Style = (global::Xamarin.Forms.Style)GetStaticResource("deliveryIndicationStyle");
                temperatureImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20D);
                stackLayout.Children.Add(temperatureImage_FFImageLoading_Forms_CachedImage);
                // The early-morning icon follows the same pattern, with visibility bound to
                // IsEarlyAM.
                earlyImage_FFImageLoading_Forms_CachedImage.SetValue(global::FFImageLoading.Forms.CachedImage.AspectProperty, global::Xamarin.Forms.Aspect.AspectFit);
                earlyImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.Element.AutomationIdProperty, "IsEarlyAM");
                earlyImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.AutomationProperties.IsInAccessibleTreeProperty, true);
                earlyImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.AutomationProperties.NameProperty, "Early Unattended");
                earlyImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                earlyImage_FFImageLoading_Forms_CachedImage.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new Binding("IsEarlyAM"));

                earlyImage_FFImageLoading_Forms_CachedImage.Source = PlatformImage("EarlyMorning", "Icons/EarlyMorning.png");
                earlyImage_FFImageLoading_Forms_CachedImage.Style = (global::Xamarin.Forms.Style)GetStaticResource("deliveryIndicationStyle");
                earlyImage_FFImageLoading_Forms_CachedImage.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20D);
                stackLayout.Children.Add(earlyImage_FFImageLoading_Forms_CachedImage);
                // The white row is nested inside the grey layout, and the grey layout becomes the
                // cell's view; that nesting is what produces the separator gap.
                stackLayout1.Children.Add(stackLayout);
                viewCell.View = stackLayout1;
                return viewCell;
            }

            /// <summary>
            /// The method maps the running platform to one of two image names. Any platform other
            /// than Android or iOS gets null, so the image is left without a source.
            /// </summary>
            private static global::Xamarin.Forms.ImageSource PlatformImage(string android, string iOS)
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return android;
                    case Device.iOS:
                        return iOS;
                    default:
                        return null;
                }
            }

            /// <summary>
            /// The method walks parentValues in order and returns the first match, so a key defined
            /// on a nearer element hides the same key further out. Entries that are not
            /// VisualElements are skipped, and so are elements with a null Resources. If no element
            /// has the key, it falls back to the application's resources, then throws.
            /// </summary>
            private object GetStaticResource(string key)
            {
                foreach (var value in parentValues)
                {
                    if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                    {
                        return resource;
                    }
                }

                // Application.Current or its Resources can be null, for example before the
                // application object exists; either case skips straight to the exception.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationResource))
                {
                    return applicationResource;
                }

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            /// <summary>
            /// The method asks each Element in parentValues, nearest first, to find the name, and
            /// returns the first non-null result. Non-Element entries are skipped, and the method
            /// throws if none of them resolves the name.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (var value in parentValues)
                {
                    if (value is Element element)
                    {
                        var found = element.FindByName<object>(name);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }

                throw new KeyNotFoundException($"Can not find the object referenced by {name}");
            }
        }
    }
}
