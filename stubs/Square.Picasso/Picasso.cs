// Replacement for Square's Picasso (image loading, not served here): a request puts its URL on the image view (its image URI) so the screen shows it; nothing is downloaded, and a target is told the load failed.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Square.Picasso
{
	/// <summary>Something other than an image view that a load reports to.</summary>
	public interface ITarget
	{
		void OnBitmapFailed(Drawable errorDrawable);

		void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom from);

		void OnPrepareLoad(Drawable placeHolderDrawable);
	}

	public class Picasso
	{
		public enum LoadedFrom
		{
			Memory,
			Disk,
			Network,
		}

		static readonly Picasso instance = new Picasso();

		public static Picasso With(Context context) => instance;

		public RequestCreator Load(string path) => new RequestCreator(path);

		/// <summary>A load here ends as soon as it starts, so there is nothing left to cancel.</summary>
		public void CancelRequest(ITarget target)
		{
		}
	}

	public class RequestCreator
	{
		readonly string url;

		internal RequestCreator(string url)
		{
			this.url = url;
		}

		/// <summary>The request's group (an activity, as the app uses it).</summary>
		public object RequestTag { get; private set; }

		public RequestCreator Tag(object tag)
		{
			RequestTag = tag;
			return this;
		}

		/// <summary>The image view gets the URL as its image (an empty one clears it).</summary>
		public void Into(ImageView target)
		{
			if (target == null)
				throw new ArgumentNullException(nameof(target));
			target.SetImageURI(string.IsNullOrEmpty(url) ? null : Android.Net.Uri.Parse(url));
		}

		/// <summary>The target hears the load start, then fail: no image is fetched here.</summary>
		public void Into(ITarget target)
		{
			if (target == null)
				throw new ArgumentNullException(nameof(target));
			target.OnPrepareLoad(null);
			target.OnBitmapFailed(null);
		}
	}
}
