/*
 * Shows a modal with a product's pair-it recommendations. OnCreateView wires the backdrop, close
 * and no-thanks views to CloseFragment, sets up a horizontal carousel and calls LoadData. LoadData
 * takes the heading and text from ProductService.GetPairIts and the first recommended product's
 * image, and shows them with shop and no-thanks buttons; tapping shop swaps those for the
 * carousel. The product list itself comes from the constructor, and when it is empty the fragment
 * removes itself. A shared boolean records whether the carousel was opened and is reset when the
 * view is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using EvdeRio;
using Square.Picasso;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace EvdeRio
{
    public class RecommendationFragment : Fragment
    {
        /// <summary>
        /// Supplies the ProdId for the pair-it request and the alcohol flag for the header.
        /// </summary>
        private Product product;
        private RecommendedProductsResponse recommendations;
        private TextView recommendTitle, recommendDescription, closeButton;
        private ImageView recommendImage;
        private RecyclerView productCarousel;
        private LinearLayout parentLayout;
        private LinearLayout action_button_container;
        /// <summary>
        /// Passed in by the caller and used for the shared flag and as the Picasso tag, rather than
        /// Activity.
        /// </summary>
        private AppCompatActivity context;
        private TextView button_nothanks;
        private TextView button_shop;
        private TextView header_title;
        private ProgressBar progress_bar;
        /// <summary>
        /// The products shown in the carousel and image; LoadData closes the fragment when this is
        /// null or empty.
        /// </summary>
        List<Product> recommendedProducts = null;
        public RecommendationFragment()
        {
        }

        public RecommendationFragment(List<Product> recommendedList = null, Product product = null, AppCompatActivity context = null)
        {
            this.product = product;
            this.context = context;
            recommendedProducts = recommendedList;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }


        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            Android.Views.View view = inflater.Inflate(Resource.Layout.item_modal_recommendations, container, false);

            parentLayout = view.FindViewById<LinearLayout>(Resource.Id.parent_layout);
            parentLayout.Click += CloseFragment;

            closeButton = view.FindViewById<TextView>(Resource.Id.closeButton);
            closeButton.Click += CloseFragment;

            recommendTitle = view.FindViewById<TextView>(Resource.Id.textRecommendationTitle);
            recommendDescription = view.FindViewById<TextView>(Resource.Id.textRecommendationDescription);

            recommendImage = view.FindViewById<ImageView>(Resource.Id.imageRecommendation);
            productCarousel = view.FindViewById<RecyclerView>(Resource.Id.carouselRecommendations);
            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
            layoutManager.Orientation = LinearLayoutManager.Horizontal;
            productCarousel.SetLayoutManager(layoutManager);

            action_button_container = view.FindViewById<LinearLayout>(Resource.Id.action_button_container);
            button_nothanks = view.FindViewById<TextView>(Resource.Id.button_nothanks);
            button_nothanks.Click += CloseFragment;

            button_shop = view.FindViewById<TextView>(Resource.Id.button_shop);
            button_shop.Click += ShowCarousel;

            progress_bar = view.FindViewById<ProgressBar>(Resource.Id.progress_bar);

            header_title = view.FindViewById<TextView>(Resource.Id.recommendationHeaderTitle);
            // Without a product the header keeps its layout text.
            if (product != null)
            {
                header_title.Text = product.IsAlcohol ? "EVDERIO WINES & SPIRITS" : "CALTARO";
            }

            LoadData();

            return view;
        }

        /// <summary>
        /// Resets the shared flag so later screens do not see this modal as having opened the
        /// carousel.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (parentLayout != null)
            {
                parentLayout.Click -= CloseFragment;
                parentLayout = null;
            }
            if (recommendImage != null)
            {
                recommendImage.Click -= ShowCarousel;
                recommendImage = null;
            }
            HelperMethods.PutSharedBooleanData("isFromRecommendationFragment", false, context);
        }

        /// <summary>
        /// Records in shared data that the user moved on to the carousel.
        /// </summary>
        void ShowCarousel(object sender = null, EventArgs e = null)
        {
            HelperMethods.PutSharedBooleanData("isFromRecommendationFragment", true, context);
            recommendImage.Visibility = ViewStates.Gone;
            action_button_container.Visibility = ViewStates.Gone;
            productCarousel.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Restores the first state: image and action buttons visible, carousel hidden.
        /// </summary>
        void HideCarousel(object sender = null, EventArgs e = null)
        {
            recommendImage.Visibility = ViewStates.Visible;
            action_button_container.Visibility = ViewStates.Visible;
            productCarousel.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Does nothing once detached. CommitAllowingStateLoss lets removal succeed even after the
        /// activity saved its state, and removal is skipped while the activity is finishing.
        /// </summary>
        void CloseFragment(object sender = null, EventArgs e = null)
        {
            if (Activity == null)
                return;
#pragma warning disable 0618
            var transaction = Activity.SupportFragmentManager.BeginTransaction();
#pragma warning restore 0618
            if (!Activity.IsFinishing)
                transaction.Remove(this).CommitAllowingStateLoss();
        }

        private async void LoadData()
        {
            progress_bar.Visibility = ViewStates.Visible;
            // Fetched only once per instance; a repeated LoadData reuses the stored response.
            if (recommendations == null)
            {
                recommendations = await ProductService.Instance.GetPairIts(product?.ProdId);
            }
            if (recommendedProducts != null && recommendedProducts.Count > 0)
            {
                System.Console.WriteLine("has recommendations: " + recommendations?.Heading + " --- " + recommendations?.PairItProductIds?.FirstOrDefault());
                recommendTitle.SetTypeface(FontHelper.PrimaryTypeface, TypefaceStyle.Bold);
                recommendTitle.Text = recommendations?.Heading;
                recommendDescription.Text = recommendations?.Text;
                HorizontalProductListAdapter adapter = new HorizontalProductListAdapter(recommendedProducts, (AppCompatActivity)Activity);
                productCarousel.SetAdapter(adapter);

                // Joins the image base URI with the first image path of the first product that
                // contains "_z.jpg".
                var recommendedProdImage = FdApiClientUrl.ImageBaseUri + recommendedProducts[0].ImagesArray.Where(x => x.Contains("_z.jpg")).FirstOrDefault();

                // Tagging the request with context lets Picasso group it with that context's other
                // requests.
                Picasso.With(context).Load(recommendedProdImage).Tag(context).Into(recommendImage);

                this.HideCarousel();
            }
            else
            {
                System.Console.WriteLine("no recommendations");
                CloseFragment(null, null);
            }
            progress_bar.Visibility = ViewStates.Gone;
        }
    }
}
