// Stand-in for FFImageLoading.Forms' CachedImage: a Xamarin.Forms Image (so it shows its Source as any Image does) holding the loading settings the pages give it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
	public class CachedImage : Image
	{
		/// <summary>
		/// Every setting below is only stored, and nothing in this stub reads it, so
		/// transformations, retries, downsampling, caching choices and the error placeholder have
		/// no effect; FFImageLoading's CachedImage applies them when it loads an image.
		/// </summary>
		public static readonly BindableProperty TransformationsProperty = BindableProperty.Create(nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage),
			defaultValueCreator: b => new List<ITransformation>());
		public static readonly BindableProperty CacheTypeProperty = BindableProperty.Create(nameof(CacheType), typeof(CacheType?), typeof(CachedImage));
		public static readonly BindableProperty CacheDurationProperty = BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan?), typeof(CachedImage));
		public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);
		public static readonly BindableProperty RetryCountProperty = BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 3);
		public static readonly BindableProperty RetryDelayProperty = BindableProperty.Create(nameof(RetryDelay), typeof(int), typeof(CachedImage), 250);
		public static readonly BindableProperty BitmapOptimizationsProperty = BindableProperty.Create(nameof(BitmapOptimizations), typeof(bool?), typeof(CachedImage));
		public static readonly BindableProperty FadeAnimationEnabledProperty = BindableProperty.Create(nameof(FadeAnimationEnabled), typeof(bool?), typeof(CachedImage));
		public static readonly BindableProperty LoadingPriorityProperty = BindableProperty.Create(nameof(LoadingPriority), typeof(LoadingPriority), typeof(CachedImage), LoadingPriority.Normal);
		public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

		/// <summary>Keys given to <see cref="InvalidateCache"/>, oldest first.</summary>
		public static List<string> InvalidatedKeys { get; } = new List<string>();

		public List<ITransformation> Transformations
		{
			get => (List<ITransformation>)GetValue(TransformationsProperty);
			set => SetValue(TransformationsProperty, value);
		}

		public CacheType? CacheType
		{
			get => (CacheType?)GetValue(CacheTypeProperty);
			set => SetValue(CacheTypeProperty, value);
		}

		public TimeSpan? CacheDuration
		{
			get => (TimeSpan?)GetValue(CacheDurationProperty);
			set => SetValue(CacheDurationProperty, value);
		}

		public bool DownsampleToViewSize
		{
			get => (bool)GetValue(DownsampleToViewSizeProperty);
			set => SetValue(DownsampleToViewSizeProperty, value);
		}

		public int RetryCount
		{
			get => (int)GetValue(RetryCountProperty);
			set => SetValue(RetryCountProperty, value);
		}

		public int RetryDelay
		{
			get => (int)GetValue(RetryDelayProperty);
			set => SetValue(RetryDelayProperty, value);
		}

		public bool? BitmapOptimizations
		{
			get => (bool?)GetValue(BitmapOptimizationsProperty);
			set => SetValue(BitmapOptimizationsProperty, value);
		}

		public bool? FadeAnimationEnabled
		{
			get => (bool?)GetValue(FadeAnimationEnabledProperty);
			set => SetValue(FadeAnimationEnabledProperty, value);
		}

		public LoadingPriority LoadingPriority
		{
			get => (LoadingPriority)GetValue(LoadingPriorityProperty);
			set => SetValue(LoadingPriorityProperty, value);
		}

		public ImageSource ErrorPlaceholder
		{
			get => (ImageSource)GetValue(ErrorPlaceholderProperty);
			set => SetValue(ErrorPlaceholderProperty, value);
		}

		/// <summary>Drops a cached image so that the next load fetches it again; nothing is cached here, so it records the key.</summary>
		public static Task InvalidateCache(string key, CacheType cacheType, bool removeSimilar = false)
		{
			// The cacheType and removeSimilar arguments are ignored; only the key is kept.
			lock (InvalidatedKeys)
				InvalidatedKeys.Add(key);
			return Task.CompletedTask;
		}
	}
}

namespace FFImageLoading.Forms.Platform
{
	/// <summary>The platform start-up the app calls; a CachedImage is drawn by the platform's Image renderer.</summary>
	public static class CachedImageRenderer
	{
		public static bool IsInitialized { get; private set; }

		public static void Init(bool? enableFastRenderer)
		{
			// This stub only sets the flag and ignores enableFastRenderer, while FFImageLoading's
			// Init registers its own renderer with the platform.
			IsInitialized = true;
		}
	}
}
